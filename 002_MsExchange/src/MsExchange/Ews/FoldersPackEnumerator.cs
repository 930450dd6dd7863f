using System;
using ExchangeWebService = ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews 
{
	/// <summary>
	/// This class is responsible for enumerating all folders in a particular
	/// hierarchy belonging to a target mailbox.
	/// </summary>
	internal sealed class FoldersPackEnumerator : BaseFoldersPackEnumerator, IFoldersPackEnumerator
	{
		private ExchangeWebService.BaseFolderType[] CurrentPack;
		private int NextPackOffset;

		/// <summary>
		/// Creates a FoldersPackEnumerator for a particular folder and EWS Endpoint
		/// </summary>
		/// <param name="parentFolderId">ID of the folder for which the hierarchy needs to be enumerated.</param>
		/// <param name="service">The Exchange Web Service.</param>
		public FoldersPackEnumerator(ExchangeWebService.BaseFolderIdType parentFolderId, ExchangeService service) : base(parentFolderId, service)
		{
			this.CurrentPack = null;
			this.NextPackOffset = 0;
			// The first pack is fetched here, so IsValid and GetValue work right after
			// construction and a request is made as soon as the object is created.
			this.UpdateCurrentPack();
		}

		/// <summary>
		/// Returns a boolean indicating whether the current pack is valid.
		/// </summary>
		/// <returns>true if the pack is valid, false otherwise.</returns>
		public bool IsValid()
		{
			return (this.CurrentPack != null && this.CurrentPack.Length > 0);
		}

		/// <summary>
		/// Returns the folder metadata for the current pack.
		/// </summary>
		/// <returns>Folder metadata for the current pack.</returns>
		public FolderMetadata[] GetValue()
		{
			// GetValue must only be called while IsValid is true, because CurrentPack is null
			// after the last pack.
			return Array.ConvertAll<ExchangeWebService.BaseFolderType, FolderMetadata>(this.CurrentPack, delegate (ExchangeWebService.BaseFolderType folder)
																										  { return Utils.ExtractMetadata(folder, this.Service); });
		}
		
		/// <summary>
		/// Returns the DirSync Cookie for the mailbox.
		/// </summary>
		/// <returns>DirSync Cookie value.</returns>
		public string GetSyncState()
		{
			return "";
		}

		/// <summary>
		/// Updates the pack to the next PackSize number of folders.
		/// </summary>
		public void Next()
		{
			this.UpdateCurrentPack();
		}
		
		/// <summary>
		/// Creates an Offset Setting for the Next pack.
		/// </summary>
		/// <returns>Offset object.</returns>
		private ExchangeWebService.IndexedPageViewType GetNextPackSetting()
		{
			return new ExchangeWebService.IndexedPageViewType{
						BasePoint = ExchangeWebService.IndexBasePointType.Beginning, 
						MaxEntriesReturned = BaseFoldersPackEnumerator.PackSize,
						MaxEntriesReturnedSpecified = true, 
						Offset = this.NextPackOffset
						};
		}
		
		/// <summary>
		/// Updates the current pack by retrieving data from the endpoint.
		/// </summary>
		private void UpdateCurrentPack()
		{
			// MoreDataAvailable comes from the base class; it must start true, or the constructor
			// yields no pack at all.
			if (! this.MoreDataAvailable)
			{
				this.CurrentPack = null;
				return;
			}
			
			var Response = ExchangeConnectionEngine.ListFolders(this.Service.Service, this.ParentFolderId, Utils.GetDataRequestForFolderMeta(), null, this.GetNextPackSetting(), ExchangeWebService.FolderQueryTraversalType.Shallow);
									
			//Update the Enumerator State.
			this.CurrentPack = Response.Folders;
			// The server reports where the next page starts, so its value is used rather than
			// adding PackSize locally; a short page still lines up with the following request.
			this.NextPackOffset = Response.IndexedPagingOffset;
			// Once the server says the last folder is included, the next call to Next sets
			// CurrentPack to null without another request, which makes IsValid return false.
			this.MoreDataAvailable = ! Response.IncludesLastItemInRange;
		}
	}
}
