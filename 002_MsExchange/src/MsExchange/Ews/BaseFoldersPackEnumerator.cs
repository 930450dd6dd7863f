using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    /// <summary>
    /// What the folder pack enumerators share: the connection, the folder whose subfolders they
    /// list, and whether the server has more to send.
    /// </summary>
    internal abstract class BaseFoldersPackEnumerator
    {
        public static readonly int PackSize = 50;

        protected readonly ExchangeService Service;
        protected readonly BaseFolderIdType ParentFolderId;
        protected bool MoreDataAvailable = true;

        protected BaseFoldersPackEnumerator(BaseFolderIdType parentFolderId, ExchangeService service)
        {
            ParentFolderId = parentFolderId;
            Service = service;
        }
    }
}
