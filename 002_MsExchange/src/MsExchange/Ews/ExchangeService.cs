namespace MsExchange.Ews
{
    using System;
    using System.Collections.Generic;
    using ComEwsAdapter.ExchangeWebService;

    /// <summary>
    /// What one connection works through: the service point that sends its requests, the root
    /// object it reads, and the ids of that root's well-known folders.
    /// </summary>
    public sealed class ExchangeService : IDisposable
    {
        public readonly IExchangeServicePoint Service;

        public readonly RootObjectServicesProvider Root;

        private readonly IDictionary<string, DistinguishedFolderIdNameType> DistinguishedFolderIds;

        public ExchangeService(IExchangeServicePoint service, RootObjectServicesProvider root, IDictionary<string, DistinguishedFolderIdNameType> distinguishedFolderIds)
        {
            this.Service = service;
            this.Root = root;
            this.DistinguishedFolderIds = distinguishedFolderIds;
        }

        public FolderContainerType GetFolderContainerType(FolderIdType folderId)
        {
            return Utils.GetFolderContainerType(this.DistinguishedFolderIds, folderId);
        }

        public void Dispose()
        {
            this.Service.Dispose();
        }
    }
}
