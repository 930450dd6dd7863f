/*
 * Walks a folder-hierarchy sync in packs. Each update sends one SyncFolderHierarchy request from
 * the stored sync state, keeps the returned changes as the current pack and stores the new state
 * for the next request. The first pack is fetched in the constructor. MoreDataAvailable, kept in
 * the base class, stops further requests once the server reports the last folder in range.
 */
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class FoldersPackSyncEnumerator : BaseFoldersPackEnumerator, IFoldersPackEnumerator
    {
        private SyncFolderHierarchyChangesType CurrentPack;
        private string SyncState = "";

        public FoldersPackSyncEnumerator(BaseFolderIdType parentFolderId, ExchangeService service, string syncState) : base(parentFolderId, service)
        {
            SyncState = syncState; CurrentPack = null; UpdateCurrentPack();
        }

        /// <summary>
        /// A pack with no items reads as invalid, so an empty response ends a loop driven by
        /// IsValid.
        /// </summary>
        public bool IsValid() 
        { return CurrentPack != null && CurrentPack.Items != null && CurrentPack.Items.Length != 0; }

        public FolderMetadata[] GetValue() 
        { return Utils.ExtractMetadata(CurrentPack, Service); }

        public string GetSyncState() { return SyncState; }

        public void Next() { UpdateCurrentPack(); }

        private void UpdateCurrentPack()
        {
            if (!MoreDataAvailable)
            {
                // Clearing the pack makes IsValid false after the last pack.
                CurrentPack = null;
                return;
            }

            SyncFolderHierarchyResponseMessageType response = ExchangeConnectionEngine.SyncFolders(Service.Service, ParentFolderId, Utils.GetDataRequestForFolderMeta(), SyncState);
            SyncState = response.SyncState;
            // When the server omits the flag, the sync is treated as complete.
            MoreDataAvailable = response.IncludesLastFolderInRangeSpecified ? !response.IncludesLastFolderInRange : false;
            CurrentPack = response.Changes;
        }
    }
}
