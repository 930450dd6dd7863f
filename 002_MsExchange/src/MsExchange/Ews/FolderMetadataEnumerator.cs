/*
 * Hands out folder metadata one entry at a time from packs supplied by an IFoldersPackEnumerator.
 * It keeps the current pack and a position in it. When Next steps past the end of the pack, it
 * advances the pack enumerator and loads the pack that follows. An invalid pack enumerator gives
 * an empty pack, and an empty pack ends the walk.
 */
using System;

namespace MsExchange.Ews
{
    /// <summary>
    /// Flattens the packs of an IFoldersPackEnumerator into single folders: the subfolders of a
    /// parent or of the root, or the root's folder changes since a sync state.
    /// </summary>
    internal sealed class FolderMetadataEnumerator : IFolderMetadataEnumerator
    {
        private IFoldersPackEnumerator PackEnumerator;
        private FolderMetadata[] CurrentPack;
        private int CurrentValuePosition;

        public FolderMetadataEnumerator(string parentFolderEwsId, ExchangeService service)
            : this(new FoldersPackEnumerator(Utils.ToFolderId(parentFolderEwsId), service))
        { }

        public FolderMetadataEnumerator(ExchangeService service)
            : this(new FoldersPackEnumerator(Utils.ToFolderId(service.Root.GetRootFolderId()), service))
        { }

        public FolderMetadataEnumerator(ExchangeService service, string syncState)
            : this(new FoldersPackSyncEnumerator(Utils.ToFolderId(service.Root.GetRootFolderId()), service, syncState))
        { }

        private FolderMetadataEnumerator(IFoldersPackEnumerator packEnumerator)
        {
            PackEnumerator = packEnumerator;
            // The first pack is loaded here, so IsValid and GetValue work before any call to Next.
            UpdateCurrentPack();
        }

        public IError IsValid(out bool result)
        {
            result = IsValidImpl();
            return ErrorException.Success();
        }

        public IError GetValue(out FolderMetadata value)
        {
            value = new FolderMetadata();
            try
            {
                if (!IsValidImpl()) { throw new Exception("Trying to get invalid folder metadata enumerator value"); }
                value = CurrentPack[CurrentValuePosition];
                return ErrorException.Success();
            }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        public IError Next()
        {
            try
            {
                // On an enumerator that is already invalid, Next does nothing and still reports
                // success. With a pack of 3 at position 2, the increment gives 3, which equals
                // Length, so the next pack is fetched and the position goes back to 0. A valid
                // pack that holds no folders also ends the walk.
                if (IsValidImpl() && ++CurrentValuePosition == CurrentPack.Length)
                {
                    PackEnumerator.Next();
                    UpdateCurrentPack();
                }
                return ErrorException.Success();
            }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        /// <summary>
        /// Unlike the other methods here, GetSyncState has no catch, so an exception from the pack
        /// enumerator propagates instead of becoming an IError.
        /// </summary>
        public IError GetSyncState(out string value)
        {
            value = PackEnumerator.GetSyncState();
            return ErrorException.Success();
        }

        /// <summary>
        /// An empty pack is never valid, since 0 &lt; 0 is false.
        /// </summary>
        private bool IsValidImpl() { return CurrentValuePosition < CurrentPack.Length; }

        private void UpdateCurrentPack()
        {
            CurrentValuePosition = 0;
            CurrentPack = PackEnumerator.IsValid() ? PackEnumerator.GetValue() : new FolderMetadata[0];
        }
    }
}
