/*
 * Presents a mail sync as a cursor over single entries, reading packets from
 * MailsPackSyncEnumerator. UpdateCurrentPacket takes the finished packet, resets the position and
 * at once starts the next download. NextImpl advances within the packet and pulls a new one at its
 * end. Next also skips consecutive entries with the same Key and logs each skipped one. Public
 * methods report exceptions as IError values through Utils.HandleException instead of throwing.
 */
using System;
using System.Diagnostics;

namespace MsExchange.Ews
{
    internal sealed class MailMetadataEnumerator : IMailMetadataEnumerator, IDisposable
    {
        private MailsPackSyncEnumerator PacketEnumerator;
        private MailMetadata[] CurrentPacket;
        private int CurrentValuePosition;
        private string SyncState;

        public MailMetadataEnumerator(string parentFolderEwsId, ExchangeService service, string syncState)
        {
            var parentFolderId = Utils.ToFolderId(parentFolderEwsId);
            PacketEnumerator = new MailsPackSyncEnumerator(parentFolderId, service, syncState);
            // Taking the first packet waits for the download that the packet enumerator's
            // constructor started.
            UpdateCurrentPacket();
        }

        public MailMetadataEnumerator(string parentFolderEwsId, ExchangeService service) : this(parentFolderEwsId, service, string.Empty)
        { }

        public IError IsValid(out bool result)
        {
            result = IsValidImpl();
            return ErrorException.Success();
        }

        public IError GetValue(out MailMetadata value)
        {
            value = new MailMetadata();
            try
            {
                // Past the end, the caller gets an error and value stays an empty MailMetadata.
                if (!IsValidImpl()) { throw new Exception("Trying to get invalid mail metadata enumerator value"); }
                value = CurrentPacket[CurrentValuePosition];
                return ErrorException.Success();
            }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        public IError GetSyncState(out string value)
        {
            // The sync state belongs to the packet currently being read, not the one downloading.
            value = SyncState;
            return ErrorException.Success();
        }

        public IError Next()
        {
            try
            {
                // Example with keys A, A, B: NextImpl returns A and the new current key is A, so
                // the duplicate is logged and the loop repeats. Then NextImpl returns A, the
                // current key is B, and the loop stops. At the end of data newValue stays empty,
                // which ends the loop.
                while (IsValidImpl())
                {
                    string previousKey = NextImpl();
                    string newValue = "";
                    if (IsValidImpl()) { newValue = CurrentPacket[CurrentValuePosition].Key; }
                    if (newValue != previousKey) { break; }
                    Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "Duplicate key detected " + newValue);
                }
                return ErrorException.Success();
            }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        private string NextImpl()
        {
            string value = CurrentPacket[CurrentValuePosition].Key;
            // Reaching the packet's length swaps in the next packet, which may block until its
            // download finishes.
            if (++CurrentValuePosition == CurrentPacket.Length) { UpdateCurrentPacket(); }
            return value;
        }

        /// <summary>
        /// This is true while entries remain or the server said more is coming.
        /// </summary>
        private bool IsValidImpl()
        { return CurrentValuePosition < CurrentPacket.Length || PacketEnumerator.IsMoreDataAvailable(); }

        /// <summary>
        /// The next packet is requested right after this one arrives, so SyncState matches the
        /// packet just taken, not the one being downloaded. An empty packet with more data to come
        /// is passed over, so a valid position always has an entry.
        /// </summary>
        private void UpdateCurrentPacket()
        {
            CurrentValuePosition = 0;
            CurrentPacket = PacketEnumerator.GetValue(out SyncState);
            PacketEnumerator.Next();
            if (CurrentPacket.Length == 0 && PacketEnumerator.IsMoreDataAvailable()) { UpdateCurrentPacket(); }
        }

        ~MailMetadataEnumerator() { Dispose(false); }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private void Dispose(bool managed)
        {
            // The finalizer path does nothing; only an explicit Dispose reaches the packet
            // enumerator and its pending download.
            if (managed) { PacketEnumerator.Dispose(); }
        }
    }
}
