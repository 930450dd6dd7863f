namespace MsExchange.Ews {
	using System;
	using System.Collections.Generic;
	using ComEwsAdapter.ExchangeWebService;

	/// <summary>
	/// Exchange Connection Engine
	/// </summary>
	internal static class ExchangeConnectionEngine {
		/// <summary>
		/// Check Exchange connection - if the service object is
		/// invalid, GetFolder() will return some error code
		/// </summary>
		/// <param name="service">Exchange Service</param>
		/// <param name="root">Root object</param>
		public static void CheckConnection(IExchangeServicePoint service, RootObjectServicesProvider root) {
			GetFolderType request = new GetFolderType();
			request.FolderIds = new BaseFolderIdType[] { Utils.ToFolderId(root.GetRootFolderId()) };
			request.FolderShape = new FolderResponseShapeType {
				BaseShape = DefaultShapeNamesType.IdOnly
			};

			GetFolderResponseType response = service.GetFolder(request);
			ResponseMessageType[] responses = response.ResponseMessages.Items;

			// Only one folder ID is requested, so the first response message is the only one to
			// check. IdOnly keeps the reply as small as possible, since only success matters.
			Utils.ThrowIfResponseError(responses[0]);
		}

		/// <summary>
		/// Convert Item Ids (!) into EWS IDs (both are strings)
		/// </summary>
		/// <param name="service">Exchange service</param>
		/// <param name="mails">Mails data array</param>
		/// <returns>EWS IDs as a hash map, with reference to Item ID as a key</returns>
		public static IDictionary<string, string> RetrieveEwsIds(ExchangeService service, Mail[] mails) {
			return ConvertIds(service, mails, IdFormatType.EwsId, new MailIdTraits());
		}

		/// <summary>
		/// Convert EWS IDs into Entry IDs (both are strings)
		/// </summary>
		/// <param name="service">Exchange service</param>
		/// <param name="mails">Mails data array</param>
		/// <returns>Entry IDs as a hash map, with reference to EWS ID as a key</returns>
		public static IDictionary<string, string> RetrieveEntryIds(ExchangeService service, ItemType[] mails) {
			return ConvertIds(service, mails, IdFormatType.HexEntryId, new ItemTypeIdTraits());
		}

		/// <summary>
		/// Convert EWS IDs into Entry IDs (both are strings)
		/// </summary>
		/// <param name="service">Exchange service</param>
		/// <param name="itemIds">ItemId Holder array</param>
		/// <returns>Entry IDs as a hash map, with reference to EWS ID as a key</returns>
		public static IDictionary<string, string> RetrieveEntryIds(ExchangeService service, ItemIdHolder[] itemIds) {
			return ConvertIds(service, itemIds, IdFormatType.HexEntryId, new ItemIdHolderTraits());
		}

		/// <summary>
		/// Convert EWS IDs into Entry IDs (both are strings)
		/// </summary>
		/// <param name="service">Exchange service</param>
		/// <param name="folders">Folders data array</param>
		/// <returns>Entry IDs as a hash map, with reference to EWS ID as a key</returns>
		public static IDictionary<string, string> RetrieveEntryIds(ExchangeService service, BaseFolderType[] folders) {
			return ConvertIds(service, folders, IdFormatType.HexEntryId, new BaseFolderTypeIdTraits());
		}

		/// <summary>
		/// Convert EWS IDs into Entry IDs (both are strings)
		/// </summary>
		/// <param name="service">Exchange service</param>
		/// <param name="folderIds">Folders data array</param>
		/// <returns>Entry IDs as a hash map, with reference to EWS ID as a key</returns>
		public static IDictionary<string, string> RetrieveEntryIds(ExchangeService service, FolderIdType[] folderIds) {
			return ConvertIds(service, folderIds, IdFormatType.HexEntryId, new FolderIdTraits());
		}

		/// <summary>
		/// Create subfolder at given parent folder
		/// </summary>
		/// <param name="service">Service reference</param>
		/// <param name="parentFolderId">Parent folder Id</param>
		/// <param name="folderToCreate">Folder descriptor</param>
		/// <returns>Folder Id of the created folder</returns>
		public static FolderIdType CreateFolder(IExchangeServicePoint service, BaseFolderIdType parentFolderId, FolderDescriptor folderToCreate) {
			CreateFolderType request = new CreateFolderType();
			request.ParentFolderId = new TargetFolderIdType {
				Item = parentFolderId
			};
			request.Folders = new BaseFolderType[] { Utils.ToFolderType(folderToCreate) };

			CreateFolderResponseType response = service.CreateFolder(request);
			// One folder is sent in the request, so the reply holds a single message with a single
			// folder.
			ResponseMessageType responseMessage = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(responseMessage);

			FolderInfoResponseMessageType folderInfo = responseMessage as FolderInfoResponseMessageType;

			return folderInfo.Folders[0].FolderId;
		}

		/// <summary>
		/// List folders according to specified filter
		/// </summary>
		/// <param name="service">Service provider</param>
		/// <param name="parentFolderId">Parent folder Id</param>
		/// <param name="dataToRequest">... data to request</param>
		/// <param name="filter">Filter conditions</param>
		/// <param name="paging">Paging info</param>
		/// <param name="traversalType">... traversal mode</param>
		/// <returns>FindFolderResult</returns>
		public static FindFolderParentType ListFolders(IExchangeServicePoint service, BaseFolderIdType parentFolderId,
			FolderResponseShapeType dataToRequest, RestrictionType filter, IndexedPageViewType paging,
			FolderQueryTraversalType traversalType = FolderQueryTraversalType.Shallow)
		{
			FindFolderType request = new FindFolderType();
			// Shallow, the default, returns only direct children of the parent. Deep returns the
			// whole subtree.
			request.Traversal = traversalType;
			request.ParentFolderIds = new BaseFolderIdType[] { parentFolderId };
			request.FolderShape = dataToRequest;
			request.Restriction = filter;
			// Item carries the paging choice of the FindFolder request. Null paging requests no
			// page limit.
			request.Item = paging;

			FindFolderResponseType response = service.FindFolder(request);
			ResponseMessageType responseMessage = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(responseMessage);

			FindFolderResponseMessageType folderInfo = responseMessage as FindFolderResponseMessageType;
			return folderInfo.RootFolder;
		}

		/// <summary>
		/// List items according to specified filter
		/// </summary>
		/// <param name="service">Service provider</param>
		/// <param name="parentFolderId">Parent folder Id</param>
		/// <param name="dataToRequest">... data to request</param>
		/// <param name="filter">Filter conditions</param>
		/// <param name="paging">Paging info</param>
		/// <returns>FindItemResult</returns>
		public static FindItemParentType ListItems(IExchangeServicePoint service, BaseFolderIdType parentFolderId,
			ItemResponseShapeType dataToRequest, RestrictionType filter, IndexedPageViewType paging)
		{
			FindItemType request = new FindItemType();
			// Items are always searched in the given folder only, never in its subfolders.
			request.Traversal = ItemQueryTraversalType.Shallow;
			request.ParentFolderIds = new BaseFolderIdType[] { parentFolderId };
			request.ItemShape = dataToRequest;
			request.Restriction = filter;
			request.Item = paging;

			FindItemResponseType response = service.FindItem(request);
			ResponseMessageType responseMessage = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(responseMessage);

			FindItemResponseMessageType folderInfo = responseMessage as FindItemResponseMessageType;
			return folderInfo.RootFolder;
		}

		/// <summary>
		/// Sync items according to specified filter
		/// </summary>
		/// <param name="service">Service provider</param>
		/// <param name="parentFolderId">Parent folder Id</param>
		/// <param name="dataToRequest">... data to request</param>
		/// <param name="packSize">Pack size to request</param>
		/// <param name="syncState">Current sync state</param>
		/// <returns>SyncItemsResult</returns>
		public static SyncFolderItemsResponseMessageType SyncItems(IExchangeServicePoint service, BaseFolderIdType parentFolderId,
			ItemResponseShapeType dataToRequest, int packSize, string syncState)
		{
			SyncFolderItemsType request = new SyncFolderItemsType();
			request.SyncFolderId = new TargetFolderIdType();
			request.SyncFolderId.Item = parentFolderId;
			// XmlSerializer writes the optional SyncScope element only when this flag is true.
			// Setting SyncScope alone would leave it out of the request.
			request.SyncScopeSpecified = true;	// weird stuff; we just need it
			request.SyncScope = SyncFolderItemsScopeType.NormalItems; // and whatever value to make flag IsSpecifiedSpecified.
			request.ItemShape = dataToRequest;
			// Caps how many changes one call returns. The caller repeats the call with the new
			// SyncState to fetch the rest.
			request.MaxChangesReturned = packSize;
			// The SyncState from the previous response continues the sync from that point. A null
			// state starts it from the beginning.
			request.SyncState = syncState;
			// An empty array means no items are excluded from the sync.
			request.Ignore = new ItemIdType[0];

			SyncFolderItemsResponseType response = service.SyncFolderItems(request);
			ResponseMessageType responseMessage = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(responseMessage);

			return responseMessage as SyncFolderItemsResponseMessageType;
		}

		/// <summary>
		/// Sync folders starting from specified parent
		/// </summary>
		/// <param name="service">Service provider</param>
		/// <param name="parentFolderId">Parent folder Id</param>
		/// <param name="dataToRequest">... data to request</param>
		/// <param name="syncState">Current sync state</param>
		/// <returns>Response</returns>
		public static SyncFolderHierarchyResponseMessageType SyncFolders(IExchangeServicePoint service, BaseFolderIdType parentFolderId,
			FolderResponseShapeType dataToRequest, string syncState)
		{
			SyncFolderHierarchyType request = new SyncFolderHierarchyType();
			request.SyncFolderId = new TargetFolderIdType();
			request.SyncFolderId.Item = parentFolderId;
			request.FolderShape = dataToRequest;
			request.SyncState = syncState;

			SyncFolderHierarchyResponseType response = service.SyncFolderHierarchy(request);
			ResponseMessageType responseMessage = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(responseMessage);

			return responseMessage as SyncFolderHierarchyResponseMessageType;
		}

		/// <summary>
		/// Get array of folders for given array of folder IDs
		/// </summary>
		/// <param name="service">Service provider</param>
		/// <param name="folderIds">Folder IDs</param>
		/// <param name="dataToRequest">Mail data to request</param>
		/// <returns>Folders array</returns>
		public static BaseFolderType[] GetFolders(IExchangeServicePoint service, BaseFolderIdType[] folderIds, FolderResponseShapeType dataToRequest) {
			GetFolderType request = new GetFolderType();
			request.FolderIds = folderIds;
			request.FolderShape = dataToRequest;

			GetFolderResponseType response = service.GetFolder(request);
			ResponseMessageType[] responses = response.ResponseMessages.Items;

			// A per-ID failure does not throw here. ExtractFolderInfo turns it into null, so the
			// array keeps one slot per requested ID, in request order.
			return Array.ConvertAll(responses, ExtractFolderInfo);
		}

		/// <summary>
		/// Get array of items for given array of item IDs
		/// </summary>
		/// <param name="service">Service provider</param>
		/// <param name="itemIds">Item IDs</param>
		/// <param name="dataToRequest">Mail data to request</param>
		/// <returns>Items array</returns>
		public static ItemType[] GetItems(IExchangeServicePoint service, BaseItemIdType[] itemIds, ItemResponseShapeType dataToRequest) {
			GetItemType request = new GetItemType();
			request.ItemIds = itemIds;
			request.ItemShape = dataToRequest;

			GetItemResponseType response = service.GetItem(request);
			ResponseMessageType[] responses = response.ResponseMessages.Items;

			// As with GetFolders, failed IDs become null entries instead of exceptions, so
			// positions still match itemIds.
			return Array.ConvertAll(responses, ExtractItemInfo);
		}

		/// <summary>
		/// Export items in MIME format
		/// </summary>
		/// <param name="service">Service Reference Provider</param>
		/// <param name="itemIds">Item IDs</param>
		/// <returns>Export Items Result</returns>
		public static ExportItemsResponseMessageType[] ExportItems(IExchangeServicePoint service, ItemIdType[] itemIds)
		{
			ExportItemsType request = new ExportItemsType();
			request.ItemIds = itemIds;

			ExportItemsResponseType response = service.ExportItems(request);

			// Errors are not thrown here. The caller gets one entry per response message, in
			// request order, and must check each ResponseClass itself.
			return Array.ConvertAll(response.ResponseMessages.Items, message => message as ExportItemsResponseMessageType);
		}

		/// <summary>
		/// Get user's photo
		/// </summary>
		/// <param name="service">Service Reference Provider</param>
		/// <param name="userSmtpAddress">SMTP address of the user</param>
		/// <param name="photoSize">Photo size selector</param>
		/// <returns>Photo data</returns>
		public static byte[] GetUserPhoto(IExchangeServicePoint service, string userSmtpAddress, ushort photoSize) {
			GetUserPhotoType request = new GetUserPhotoType();
			request.Email = userSmtpAddress;
			request.SizeRequested = Utils.ToRequestPhotoSize(photoSize);

			try {
				GetUserPhotoResponseMessageType response = service.GetUserPhoto(request);

				Utils.ThrowIfResponseError(response);
				return response.PictureData;
			} catch (Exception error) {
				// A not-found error, raised either by the call or by ThrowIfResponseError, means
				// the user has no photo and yields an empty array. Any other error is rethrown
				// with its stack intact.
				if (Utils.IsNotFoundError(error))
					return new byte[] { };
				else
					throw;
			}
		}

		/// <summary>
		/// Create a mail in the outbox based on MIME content
		/// </summary>
		/// <param name="service">Service</param>
		/// <param name="mailToUpload">Mail data to upload (this mail will not have EWS ID - instead it will be returned)</param>
		/// <param name="mode">Upload mode (serialized object)</param>
		/// <returns>Ews Id</returns>
		public static EwsId UploadMail(ExchangeService service, Mail mailToUpload, MailsUploadMode mode) {
			Mail[] mails = new Mail[] { mailToUpload };
			// The action is built for a single mail, and only that mail is uploaded.
			MailsUploadAction action = MailsUploadAction.Create(service, mails, mode);

			UploadItemsResponseType response = action.UploadItem(mailToUpload);
			ResponseMessageType responseMessage = response.ResponseMessages.Items[0];
			// Any class other than Success throws, Warning included.
			if (responseMessage.ResponseClass != ResponseClassType.Success)
				throw Utils.GetResponseError(responseMessage);

			// A direct cast, so a message of another type throws InvalidCastException rather than
			// yielding null.
			UploadItemsResponseMessageType uploadResponse = (UploadItemsResponseMessageType)responseMessage;

			// The change key is returned with the ID so a later ForwardMail can pass both.
			return new EwsId {
				Id = uploadResponse.ItemId.Id,
				ChangeKey = uploadResponse.ItemId.ChangeKey
			};
		}

		/// <summary>
		/// Convert semicolon separated recipients into a set
		/// of EmailAddressType.
		/// </summary>
		/// <param name="recipients">Semicolon separated email addresses</param>
		public static EmailAddressType[] CreateRecipients(string recipients) {
			// Entries that are empty once trimmed are left out, so "a@x; b@y;" and "a@x;;b@y" both
			// give "a@x" and "b@y". A null string throws.
			string[] recipientArray = Array.FindAll(recipients.Split(new char[] { ';' }), delegate(string recipient) { return recipient.Trim().Length > 0; });
			EmailAddressType[] to = new EmailAddressType[recipientArray.Length];

			for (int n = 0; n < recipientArray.Length; n++) {
				EmailAddressType recipient = new EmailAddressType();
				recipient.EmailAddress = recipientArray[n].Trim();
				recipient.MailboxType = MailboxTypeType.Mailbox;
				to[n] = recipient;
			}

			return to;
		}

		/// <summary>
		/// Forward a mail
		/// </summary>
		/// <param name="service">Service Reference Provider</param>
		/// <param name="ewsId">Ews Id.</param>
		/// <param name="recipients">Semicolon separated recipients.</param>
		/// <param name="body">Forwarding body.</param>
		public static void ForwardMail(IExchangeServicePoint service, EwsId ewsId, string recipients, string body) {
			ForwardItemType forwardItem = new ForwardItemType();
			forwardItem.ReferenceItemId = new ItemIdType();
			forwardItem.ReferenceItemId.Id = ewsId.Id;
			forwardItem.ReferenceItemId.ChangeKey = ewsId.ChangeKey;
			forwardItem.ToRecipients = CreateRecipients(recipients);
			forwardItem.NewBodyContent = new BodyType();
			// The body is sent as HTML, so plain text in it is rendered as HTML markup.
			forwardItem.NewBodyContent.BodyType1 = BodyTypeType.HTML;
			forwardItem.NewBodyContent.Value = body;

			CreateItemType createItem = new CreateItemType();
			// Sends the forward and keeps a copy in Sent Items.
			createItem.MessageDisposition = MessageDispositionType.SendAndSaveCopy;
			// Without this flag the serializer omits MessageDisposition, and SendAndSaveCopy would
			// never reach the server.
			createItem.MessageDispositionSpecified = true;
			createItem.Items = new NonEmptyArrayOfAllItemsType();
			createItem.Items.Items = new ForwardItemType[] { forwardItem };

			CreateItemResponseType response = service.CreateItem(createItem);
			ResponseMessageType message = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(message);
		}

		/// <summary>
		/// Delete a mail from the database
		/// </summary>
		/// <param name="service">Exchange Service.</param>
		/// <param name="mailEwsId">EWS Id of the mail.</param>
		public static void DeleteMail(IExchangeServicePoint service, string mailEwsId) {
			DeleteItemType deleteItem = new DeleteItemType();
			// HardDelete removes the item without moving it to Deleted Items. Only the ID is sent,
			// with no change key.
			deleteItem.DeleteType = DisposalType.HardDelete;
			ItemIdType itemId = new ItemIdType();
			itemId.Id = mailEwsId;
			deleteItem.ItemIds = new BaseItemIdType[] { itemId };

			DeleteItemResponseType response = service.DeleteItem(deleteItem);
			ResponseMessageType message = response.ResponseMessages.Items[0];
			Utils.ThrowIfResponseError(message);
		}

		private static IDictionary<string, string> ConvertIds<SourceType>(ExchangeService service, SourceType[] sources, IdFormatType destinationFormat, SourceIdTraitsBase<SourceType> sourceIdTraits) {
			// With no sources, no ConvertId call is made. The result is an empty map that uses the
			// same ordinal comparer as the filled one.
			if (sources.Length == 0)
				return new Dictionary<string, string>(StringComparer.Ordinal);

			// The converter maps between this library's ID strings and the AlternateId objects
			// that ConvertId expects and returns.
			AlternateIdConverter converter = service.Root.GetIdConverter();
			ConvertIdType request = new ConvertIdType();
			request.DestinationFormat = destinationFormat;
			request.SourceIds = Array.ConvertAll(sources, source => sourceIdTraits.From(converter, source));
			ConvertIdResponseType response = service.Service.ConvertId(request);
			Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.Ordinal);

			foreach (ResponseMessageType message in response.ResponseMessages.Items) {
				Utils.ThrowIfResponseError(message);
				ConvertIdResponseMessageType convertResponse = message as ConvertIdResponseMessageType;
				// Each converted ID is paired with the source at index result.Count, so the
				// response messages must come back in the same order as SourceIds. Any failed
				// message throws before Add, so the count always equals the message index. A
				// duplicate source ID makes Add throw, because keys must be unique.
				result.Add(sourceIdTraits.ToId(sources[result.Count]), converter.ToId(convertResponse.AlternateId));
			}

			return result;
		}

		private static BaseFolderType ExtractFolderInfo(ResponseMessageType response) {
			if (response.ResponseClass != ResponseClassType.Success)
				return null;

			FolderInfoResponseMessageType folderInfo = response as FolderInfoResponseMessageType;
			// A GetFolder response message holds exactly the one folder its ID asked for.
			return folderInfo.Folders[0];
		}

		private static ItemType ExtractItemInfo(ResponseMessageType response) {
			if (response.ResponseClass != ResponseClassType.Success)
				return null;

			ItemInfoResponseMessageType itemInfo = response as ItemInfoResponseMessageType;
			// A GetItem response message holds exactly the one item its ID asked for.
			return itemInfo.Items.Items[0];
		}
	}
}
