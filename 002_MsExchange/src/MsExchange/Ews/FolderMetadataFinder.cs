/*
 * Looks up a single folder through EWS and turns it into FolderMetadata. The lookup is either the
 * mailbox root or a child of a chosen parent, matched by display name. Both public lookups go
 * through a private finder that returns false unless exactly one non-null folder comes back. In
 * that case they return an empty FolderMetadata instead of throwing. The parent is fixed at
 * construction: the one-argument constructor uses the root id, and the other converts a given EWS
 * id.
 */
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class FolderMetadataFinder
    {
        private readonly ExchangeService Service;
        /// <summary>
        /// Parent searched by FindFolder only; GetRootFolderMetadata always asks for the root id,
        /// whatever this holds.
        /// </summary>
        private readonly BaseFolderIdType ParentFolderId;

        public FolderMetadataFinder(ExchangeService service) { Service = service; ParentFolderId = Utils.ToFolderId(Service.Root.GetRootFolderId()); }
        public FolderMetadataFinder(string parentFolderEwsId, ExchangeService service) { Service = service; ParentFolderId = Utils.ToFolderId(parentFolderEwsId); }

        public FolderMetadata GetRootFolderMetadata()
        {
            BaseFolderType folder;
            // An empty FolderMetadata is the not-found signal for callers.
            if (!FindRootFolder(out folder)) { return new FolderMetadata(); }
            return Utils.ExtractMetadata(folder, Service);
        }

        public FolderMetadata FindMetadata(string folderName)
        {
            BaseFolderType folder;
            if (!FindFolder(folderName, out folder)) { return new FolderMetadata(); }
            return Utils.ExtractMetadata(folder, Service);
        }
        private bool FindRootFolder(out BaseFolderType folder)
        {
            folder = null;
            BaseFolderType[] folders = ExchangeConnectionEngine.GetFolders(Service.Service, new BaseFolderIdType[] { Utils.ToFolderId(Service.Root.GetRootFolderId()) }, Utils.GetDataRequestForFolderMeta());
            // A null array, no folder, several folders or a null entry all count as not found.
            if(folders == null || folders.Length != 1 || folders[0] == null) { return false; }
            folder = folders[0];
            return true;
        }

        private bool FindFolder(string folderName, out BaseFolderType folder)
        {
            folder = null;
            // The filter is a case-insensitive full-string match on display name, and Shallow
            // traversal limits it to direct children of ParentFolderId. Two children with the same
            // name give two results, so the lookup fails.
            FindFolderParentType result = ExchangeConnectionEngine.ListFolders(Service.Service, ParentFolderId, Utils.GetDataRequestForFolderMeta(), QueryFiltersProvider.ByUnindexedFieldFilter(UnindexedFieldURIType.folderDisplayName, folderName), null, FolderQueryTraversalType.Shallow);
            if (result.Folders == null || result.Folders.Length != 1 || result.Folders[0] == null) { return false; }
            folder = result.Folders[0];
            return true;
        }
    }
}
