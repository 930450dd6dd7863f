/*
 * Runs a folder-items sync in packets, downloading the next packet in the background while the
 * caller handles the current one. StartUpdateCurrentPacket launches a MailsSyncJob built from the
 * current SyncState. GetValue waits for that job, stores the returned sync state and more-data
 * flag, and converts the changes to MailMetadata. Next starts the following job. Calls must
 * alternate GetValue then Next, because each request reads the SyncState left by the previous
 * finished job. Dispose cancels a job still pending.
 */
using ComEwsAdapter.ExchangeWebService;
using System;

namespace MsExchange.Ews
{
    internal sealed class MailsPackSyncEnumerator : IDisposable
    {
        /// <summary>
        /// Both sizes are sent as MaxChangesReturned, 50 items per request here.
        /// </summary>
        private static readonly int FirstPacketSize = 50;
        private static readonly int PacketSize = 50;
        /// <summary>
        /// Milliseconds to wait for one packet: 900000 ms is 15 minutes.
        /// </summary>
        private static readonly int PacketRequestTimeout = 900000;

        private readonly ExchangeService Service;
        private readonly BaseFolderIdType ParentFolderId;

        private MailsSyncJob PacketUpdateJob;
        private SyncFolderItemsChangesType CurrentPack;
        private string SyncState;
        /// <summary>
        /// Starts true so the constructor's first request is sent.
        /// </summary>
        private bool MoreDataAvailable = true;

        public MailsPackSyncEnumerator(BaseFolderIdType parentFolderId, ExchangeService service, string syncState)
        {
            Service = service; ParentFolderId = parentFolderId; CurrentPack = null; SyncState = syncState;
            StartUpdateCurrentPacket(FirstPacketSize);
        }

        public bool IsMoreDataAvailable() { return MoreDataAvailable; }

        public MailMetadata[] GetValue(out string syncState)
        {
            FinishUpdateCurrentPacket();
            syncState = SyncState;
            // With no pending job, for example after the last packet, this returns an empty array
            // and the unchanged sync state.
            if (CurrentPack == null) { return new MailMetadata[] {}; }
            return Utils.ExtractMetadata(CurrentPack, Service);
        }

        public void Next() { StartUpdateCurrentPacket(PacketSize); }

        private void StartUpdateCurrentPacket(int packetSize)
        {
            if (!MoreDataAvailable) { return; }
            PacketUpdateJob = new MailsSyncJob(Service.Service, GetPacketRequest(packetSize));
            PacketUpdateJob.Run();
        }

        private void FinishUpdateCurrentPacket()
        {
            CurrentPack = null;
            if (PacketUpdateJob == null) { return; }
            // A response of the Error or Warning class is thrown as well, so the stored sync state
            // is kept.
            var e = PacketUpdateJob.WaitForFinish(PacketRequestTimeout) ?? Utils.GetResponseError(PacketUpdateJob.GetResult());
            // The job is cleared before throwing, so a later GetValue finds no job and returns an
            // empty array instead of waiting again.
            if (e != null) { DisposeUpdateJob(); throw e; }
            SyncFolderItemsResponseMessageType packetResult = PacketUpdateJob.GetResult();
            SyncState = packetResult.SyncState;
            // A missing flag is treated as the end of the sync, so later Next calls send nothing.
            MoreDataAvailable = packetResult.IncludesLastItemInRangeSpecified ? !packetResult.IncludesLastItemInRange : false;
            CurrentPack = packetResult.Changes;
            DisposeUpdateJob();
        }

        private SyncFolderItemsType GetPacketRequest(int packetSize)
        {
            SyncFolderItemsType request = new SyncFolderItemsType();
            request.SyncFolderId = new TargetFolderIdType(); request.SyncFolderId.Item = ParentFolderId;
            // Only normal items are synced, not folder-associated ones.
            request.SyncScopeSpecified = true; request.SyncScope = SyncFolderItemsScopeType.NormalItems;
            request.ItemShape = Utils.GetDataRequestForMailMetadata();
            request.MaxChangesReturned = packetSize;
            request.SyncState = SyncState;
            request.Ignore = new ItemIdType[] { };
            return request;
        }

        ~MailsPackSyncEnumerator() { Dispose(false); }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private void Dispose(bool managed)
        {
            if (!managed) { return; }
            // Only a pending job needs cancelling; after the last GetValue none is left.
            if (PacketUpdateJob != null) { PacketUpdateJob.Cancel(); DisposeUpdateJob(); }
        }

        private void DisposeUpdateJob() { PacketUpdateJob.Dispose(); PacketUpdateJob = null; }
    }
}
