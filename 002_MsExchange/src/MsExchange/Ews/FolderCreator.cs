using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    /// <summary>
    /// Creates a folder path level by level below its nearest cached ancestor. A level that already
    /// exists is used as it is, and every level found or created is cached under its full path.
    /// </summary>
    internal sealed class FolderCreator
    {
        private readonly ExchangeService Service;

        public FolderCreator(ExchangeService service) { Service = service; }

        public EwsId Create(IFolder folderToCreate, ref Utils.LeastRecentlyUsedCache<string, EwsId> cache)
        {
            FolderDescriptor[] folders = folderToCreate.GetPath();
            string cachedPath = string.Empty;
            BaseFolderIdType parentFolderId = Utils.GetNearestParentFolderId(ref folders, cache, ref cachedPath, Service);
            string[] path = Utils.FoldersToPath(folders);

            for (int i = 0; i < folders.Length; i++)
            {
                FolderIdType folderId = Utils.FindFolder(Service.Service, parentFolderId, folders[i].Name)
                    ?? ExchangeConnectionEngine.CreateFolder(Service.Service, parentFolderId, folders[i]);
                cache.Set(cachedPath + Utils.GetFullPath(Utils.Slice(path, 0, i + 1)), Utils.ToEwsId(folderId));
                parentFolderId = folderId;
            }

            // An empty path leaves the root, which is no folder to create.
            FolderIdType createdFolderId = parentFolderId as FolderIdType;
            if (createdFolderId == null) { throw new ErrorException(ErrorCode.CANT_CREATE_FOLDER); }
            return Utils.ToEwsId(createdFolderId);
        }
    }
}
