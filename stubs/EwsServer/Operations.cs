// Stand-in for the mail server's operations: each request is carried out on the MailStore, for the
// mailbox the call acts as, and answered in the schema's form, one response message per id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ComEwsAdapter.ExchangeWebService;

namespace EwsServer
{
    sealed class CodeException : Exception
    {
        public readonly ResponseCodeType Code;

        public CodeException(ResponseCodeType code) : base(code.ToString())
        {
            Code = code;
        }
    }

    sealed class Operations
    {
        readonly MailStore Store;
        readonly Mailbox Mailbox;
        readonly Server Server;

        public Operations(MailStore store, Mailbox mailbox, Server server)
        {
            Store = store;
            Mailbox = mailbox;
            Server = server;
        }

        public object Run(string name, object request)
        {
            switch (name)
            {
                case "GetFolder": return GetFolder((GetFolderType)request);
                case "FindFolder": return FindFolder((FindFolderType)request);
                case "CreateFolder": return CreateFolder((CreateFolderType)request);
                case "FindItem": return FindItem((FindItemType)request);
                case "GetItem": return GetItem((GetItemType)request);
                case "SyncFolderItems": return SyncFolderItems((SyncFolderItemsType)request);
                case "SyncFolderHierarchy": return SyncFolderHierarchy((SyncFolderHierarchyType)request);
                case "ExportItems": return ExportItems((ExportItemsType)request);
                case "UploadItems": return UploadItems((UploadItemsType)request);
                case "DeleteItem": return DeleteItem((DeleteItemType)request);
                case "CreateItem": return CreateItem((CreateItemType)request);
                case "ConvertId": return ConvertId((ConvertIdType)request);
                case "GetUserPhoto": return GetUserPhoto((GetUserPhotoType)request);
                default: throw new NotSupportedException(name + " is not supported");
            }
        }

        static TMessage Answer<TMessage>(Func<TMessage> produce) where TMessage : ResponseMessageType, new()
        {
            try
            {
                var message = produce();
                message.ResponseClass = ResponseClassType.Success;
                message.ResponseCode = ResponseCodeType.NoError;
                message.ResponseCodeSpecified = true;
                return message;
            }
            catch (CodeException e)
            {
                return new TMessage { ResponseClass = ResponseClassType.Error, ResponseCode = e.Code, ResponseCodeSpecified = true, MessageText = e.Message };
            }
        }

        static TResponse Respond<TResponse>(string name, IEnumerable<ResponseMessageType> messages) where TResponse : BaseResponseMessageType, new()
        {
            var items = messages.ToArray();
            var elementName = (ItemsChoiceType3)Enum.Parse(typeof(ItemsChoiceType3), name + "ResponseMessage");
            return new TResponse { ResponseMessages = new ArrayOfResponseMessagesType { Items = items, ItemsElementName = items.Select(_ => elementName).ToArray() } };
        }

        StoredFolder Resolve(BaseFolderIdType id)
        {
            StoredFolder folder = null;
            var folderId = id as FolderIdType;
            var distinguished = id as DistinguishedFolderIdType;
            if (folderId != null)
            {
                Store.Folders.TryGetValue(folderId.Id ?? "", out folder);
            }
            else if (distinguished != null && distinguished.Id == DistinguishedFolderIdNameType.publicfoldersroot)
            {
                folder = Store.PublicRoot;
            }
            else if (distinguished != null)
            {
                if (Mailbox == null)
                {
                    throw new CodeException(ResponseCodeType.ErrorNonExistentMailbox);
                }
                // In this stub a distinguished id always resolves in the calling mailbox and its
                // Mailbox element is ignored; Exchange opens the mailbox that element names.
                Mailbox.WellKnown.TryGetValue(distinguished.Id.ToString(), out folder);
            }
            if (folder == null)
            {
                throw new CodeException(ResponseCodeType.ErrorFolderNotFound);
            }
            return folder;
        }

        StoredItem FindStoredItem(string id)
        {
            StoredItem item;
            if (!Store.Items.TryGetValue(id ?? "", out item))
            {
                throw new CodeException(ResponseCodeType.ErrorItemNotFound);
            }
            return item;
        }

        static FolderIdType IdOf(StoredFolder folder)
        {
            return new FolderIdType { Id = folder.Id, ChangeKey = "CK" + folder.Version };
        }

        static ItemIdType IdOf(StoredItem item)
        {
            return new ItemIdType { Id = item.Id, ChangeKey = "CK" + item.Version };
        }

        static ExtendedPropertyType Property(PathToExtendedFieldType path, string value)
        {
            return new ExtendedPropertyType { ExtendedFieldURI = new PathToExtendedFieldType { PropertyTag = path.PropertyTag, PropertyType = path.PropertyType }, Item = value };
        }

        // The value of a MAPI property, by tag, of what the store holds; null for one it lacks.
        static string PropertyValue(string tag, string id, DateTime created, DateTime modified, long size, bool isSystem)
        {
            switch (tag.ToUpperInvariant())
            {
                case "0X0FFF": return Convert.ToBase64String(MailStore.EntryId(id));
                case "0X3007": return created.ToString("o");
                case "0X3008": return modified.ToString("o");
                // In this stub hidden and read-only are always false; Exchange reports the stored
                // values.
                case "0X10F4": return "false";
                case "0X10F5": return isSystem ? "true" : "false";
                case "0X10F6": return "false";
                case "0X0E08": return size.ToString();
                default: return null;
            }
        }

        /// <summary>
        /// In this stub only the additional properties are filled and BaseShape is ignored; in
        /// Exchange the base shape decides which other properties come back.
        /// </summary>
        BaseFolderType Render(StoredFolder folder, FolderResponseShapeType shape)
        {
            BaseFolderType result = folder.FolderClass == "IPF.Appointment" ? new CalendarFolderType()
                : folder.FolderClass == "IPF.Contact" ? new ContactsFolderType()
                : folder.FolderClass == "IPF.Task" ? (BaseFolderType)new TasksFolderType() : new FolderType();
            result.FolderId = IdOf(folder);
            var properties = new List<ExtendedPropertyType>();
            foreach (var path in (shape == null ? null : shape.AdditionalProperties) ?? new BasePathToElementType[0])
            {
                var field = path as PathToUnindexedFieldType;
                var extended = path as PathToExtendedFieldType;
                if (extended != null)
                {
                    var value = PropertyValue(extended.PropertyTag, folder.Id, folder.Created, folder.Modified, MailStore.ItemsSize(folder), folder.WellKnownName != null);
                    if (value != null)
                    {
                        properties.Add(Property(extended, value));
                    }
                    continue;
                }
                switch (field.FieldURI)
                {
                    case UnindexedFieldURIType.folderParentFolderId: result.ParentFolderId = folder.Parent == null ? null : IdOf(folder.Parent); break;
                    case UnindexedFieldURIType.folderDisplayName: result.DisplayName = folder.Name; break;
                    case UnindexedFieldURIType.folderFolderClass: result.FolderClass = folder.FolderClass; break;
                    case UnindexedFieldURIType.folderTotalCount: result.TotalCount = folder.Items.Count; result.TotalCountSpecified = true; break;
                    case UnindexedFieldURIType.folderChildFolderCount: result.ChildFolderCount = folder.Children.Count; result.ChildFolderCountSpecified = true; break;
                }
            }
            result.ExtendedProperty = properties.Count == 0 ? null : properties.ToArray();
            return result;
        }

        ItemType Render(StoredItem item, ItemResponseShapeType shape)
        {
            // In this stub every item comes back as a message; Exchange returns calendar items,
            // contacts and other types according to their class.
            var result = new MessageType { ItemId = IdOf(item) };
            var properties = new List<ExtendedPropertyType>();
            foreach (var path in (shape == null ? null : shape.AdditionalProperties) ?? new BasePathToElementType[0])
            {
                var field = path as PathToUnindexedFieldType;
                var extended = path as PathToExtendedFieldType;
                if (extended != null)
                {
                    // In this stub an item's modification time is its creation time, even after an
                    // update; Exchange reports the last change.
                    var value = PropertyValue(extended.PropertyTag, item.Id, item.Created, item.Created, item.Data.Length, false);
                    if (value != null)
                    {
                        properties.Add(Property(extended, value));
                    }
                }
                else if (field.FieldURI == UnindexedFieldURIType.itemParentFolderId)
                {
                    result.ParentFolderId = IdOf(item.Folder);
                }
                else if (field.FieldURI == UnindexedFieldURIType.itemSize)
                {
                    result.Size = item.Data.Length;
                    result.SizeSpecified = true;
                }
            }
            result.ExtendedProperty = properties.Count == 0 ? null : properties.ToArray();
            return result;
        }

        static List<T> Page<T>(List<T> all, BasePagingType paging, out int nextOffset, out bool includesLast)
        {
            // In this stub only indexed paging is read, and a fractional page view is treated as
            // no paging; Exchange supports both.
            var view = paging as IndexedPageViewType;
            int offset = view == null ? 0 : view.Offset;
            int max = view != null && view.MaxEntriesReturnedSpecified ? view.MaxEntriesReturned : int.MaxValue;
            var page = all.Skip(offset).Take(max).ToList();
            nextOffset = offset + page.Count;
            includesLast = nextOffset >= all.Count;
            return page;
        }

        static bool Matches(StoredFolder folder, RestrictionType restriction)
        {
            var contains = restriction == null ? null : restriction.Item as ContainsExpressionType;
            if (contains == null)
            {
                return true;
            }
            // In this stub any stated comparison is taken as ignoring case, and any stated
            // containment mode as a whole-name match; Exchange applies each mode as given.
            var comparison = contains.ContainmentComparisonSpecified ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return contains.ContainmentModeSpecified
                ? string.Equals(folder.Name, contains.Constant.Value, comparison)
                : folder.Name.IndexOf(contains.Constant.Value, comparison) >= 0;
        }

        long SinceState(string syncState)
        {
            long since = 0;
            if (!string.IsNullOrEmpty(syncState) && !long.TryParse(syncState, out since))
            {
                throw new CodeException(ResponseCodeType.ErrorInvalidSyncStateData);
            }
            return since;
        }

        object GetFolder(GetFolderType request)
        {
            return Respond<GetFolderResponseType>("GetFolder", request.FolderIds.Select(id => Answer(() =>
                new FolderInfoResponseMessageType { Folders = new[] { Render(Resolve(id), request.FolderShape) } })));
        }

        object FindFolder(FindFolderType request)
        {
            return Respond<FindFolderResponseType>("FindFolder", new[] { Answer(() =>
            {
                // In this stub only the first parent id is searched; Exchange answers each parent
                // id.
                var parent = Resolve(request.ParentFolderIds[0]);
                var all = (request.Traversal == FolderQueryTraversalType.Deep ? Store.Descendants(parent) : parent.Children)
                    .Where(folder => Matches(folder, request.Restriction)).ToList();
                int nextOffset;
                bool includesLast;
                var page = Page(all, request.Item, out nextOffset, out includesLast);
                return new FindFolderResponseMessageType { RootFolder = new FindFolderParentType {
                    Folders = page.Select(folder => Render(folder, request.FolderShape)).ToArray(),
                    IndexedPagingOffset = nextOffset, IncludesLastItemInRange = includesLast, TotalItemsInView = all.Count } };
            }) });
        }

        object CreateFolder(CreateFolderType request)
        {
            return Respond<CreateFolderResponseType>("CreateFolder", request.Folders.Select(folder => Answer(() =>
            {
                var parent = Resolve(request.ParentFolderId.Item);
                if (parent.Children.Any(child => string.Equals(child.Name, folder.DisplayName, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new CodeException(ResponseCodeType.ErrorFolderExists);
                }
                var created = Store.NewFolder(parent, parent.Owner, folder.DisplayName, folder.FolderClass ?? "IPF.Note");
                return new FolderInfoResponseMessageType { Folders = new BaseFolderType[] { new FolderType { FolderId = IdOf(created) } } };
            })).ToList());
        }

        object FindItem(FindItemType request)
        {
            return Respond<FindItemResponseType>("FindItem", new[] { Answer(() =>
            {
                // In this stub the restriction and sort order are ignored; Exchange applies them.
                var all = Resolve(request.ParentFolderIds[0]).Items.ToList();
                int nextOffset;
                bool includesLast;
                var page = Page(all, request.Item, out nextOffset, out includesLast);
                return new FindItemResponseMessageType { RootFolder = new FindItemParentType {
                    Item = new ArrayOfRealItemsType { Items = page.Count == 0 ? null : page.Select(item => Render(item, request.ItemShape)).ToArray() },
                    IndexedPagingOffset = nextOffset, IncludesLastItemInRange = includesLast, TotalItemsInView = all.Count } };
            }) });
        }

        object GetItem(GetItemType request)
        {
            return Respond<GetItemResponseType>("GetItem", request.ItemIds.Select(id => Answer(() =>
                new ItemInfoResponseMessageType { Items = new ArrayOfRealItemsType { Items = new[] { Render(FindStoredItem(((ItemIdType)id).Id), request.ItemShape) } } })));
        }

        object SyncFolderItems(SyncFolderItemsType request)
        {
            return Respond<SyncFolderItemsResponseType>("SyncFolderItems", new[] { Answer(() =>
            {
                var folder = Resolve(request.SyncFolderId.Item);
                long since = SinceState(request.SyncState);
                var changes = folder.Items.Where(item => item.ModifiedSeq > since)
                    .Select(item => Tuple.Create(item.ModifiedSeq, item.CreatedSeq > since ? ItemsChoiceType2.Create : ItemsChoiceType2.Update,
                        (object)new SyncFolderItemsCreateOrUpdateType { Item = Render(item, request.ItemShape) }))
                    .Concat(Store.DeletedItems.Where(item => item.Folder == folder && item.DeletedSeq > since && item.CreatedSeq <= since)
                        .Select(item => Tuple.Create(item.DeletedSeq, ItemsChoiceType2.Delete, (object)new SyncFolderItemsDeleteType { ItemId = new ItemIdType { Id = item.Id } })))
                    .OrderBy(change => change.Item1).ToList();
                var taken = changes.Take(request.MaxChangesReturned > 0 ? request.MaxChangesReturned : changes.Count).ToList();
                bool includesLast = taken.Count == changes.Count;
                return new SyncFolderItemsResponseMessageType {
                    SyncState = (includesLast ? Store.Seq : taken.Last().Item1).ToString(),
                    IncludesLastItemInRange = includesLast, IncludesLastItemInRangeSpecified = true,
                    Changes = new SyncFolderItemsChangesType { Items = taken.Select(change => change.Item3).ToArray(), ItemsElementName = taken.Select(change => change.Item2).ToArray() } };
            }) });
        }

        object SyncFolderHierarchy(SyncFolderHierarchyType request)
        {
            return Respond<SyncFolderHierarchyResponseType>("SyncFolderHierarchy", new[] { Answer(() =>
            {
                var root = request.SyncFolderId == null ? Resolve(new DistinguishedFolderIdType { Id = DistinguishedFolderIdNameType.msgfolderroot }) : Resolve(request.SyncFolderId.Item);
                long since = SinceState(request.SyncState);
                var changed = Store.Descendants(root).Where(folder => folder.ModifiedSeq > since).OrderBy(folder => folder.ModifiedSeq).ToList();
                return new SyncFolderHierarchyResponseMessageType {
                    SyncState = Store.Seq.ToString(), IncludesLastFolderInRange = true, IncludesLastFolderInRangeSpecified = true,
                    Changes = new SyncFolderHierarchyChangesType {
                        Items = changed.Select(folder => (object)new SyncFolderHierarchyCreateOrUpdateType { Item = Render(folder, request.FolderShape) }).ToArray(),
                        ItemsElementName = changed.Select(folder => folder.CreatedSeq > since ? ItemsChoiceType1.Create : ItemsChoiceType1.Update).ToArray() } };
            }) });
        }

        object ExportItems(ExportItemsType request)
        {
            return Respond<ExportItemsResponseType>("ExportItems", request.ItemIds.Select(id => Answer(() =>
            {
                var item = FindStoredItem(id.Id);
                return new ExportItemsResponseMessageType { ItemId = IdOf(item), Data = item.Data };
            })));
        }

        object UploadItems(UploadItemsType request)
        {
            return Respond<UploadItemsResponseType>("UploadItems", request.Items.Select(upload => Answer(() =>
            {
                StoredItem item;
                // In this stub CreateAction Update also makes a new item, even when the id is
                // stored; Exchange replaces the existing item.
                if (upload.CreateAction == CreateActionType.UpdateOrCreate && upload.ItemId != null && Store.Items.TryGetValue(upload.ItemId.Id, out item))
                {
                    Store.Update(item, upload.Data);
                }
                else
                {
                    item = Store.NewItem(Resolve(upload.ParentFolderId), upload.Data);
                }
                return new UploadItemsResponseMessageType { ItemId = IdOf(item) };
            })).ToList());
        }

        object DeleteItem(DeleteItemType request)
        {
            return Respond<DeleteItemResponseType>("DeleteItem", request.ItemIds.Select(id => Answer(() =>
            {
                // In this stub DeleteType is ignored and every deletion removes the item; Exchange
                // moves, soft-deletes or hard-deletes as asked.
                Store.Delete(FindStoredItem(((ItemIdType)id).Id));
                return new ResponseMessageType();
            })).ToList());
        }

        // A forward is sent as a new message: a copy is kept in the sender's Sent Items, and each
        // recipient whose mailbox is held here finds it in the inbox.
        object CreateItem(CreateItemType request)
        {
            return Respond<CreateItemResponseType>("CreateItem", request.Items.Items.Select(entry => Answer(() =>
            {
                // In this stub only forwards are handled, and any other item throws
                // InvalidCastException instead of giving a response code; Exchange creates such
                // items.
                var forward = (ForwardItemType)entry;
                var original = FindStoredItem(forward.ReferenceItemId.Id);
                if (Mailbox == null)
                {
                    throw new CodeException(ResponseCodeType.ErrorNonExistentMailbox);
                }
                var recipients = forward.ToRecipients.Select(recipient => recipient.EmailAddress).ToList();
                // A recipient with an empty address names no mailbox.
                if (recipients.Any(string.IsNullOrEmpty))
                {
                    throw new CodeException(ResponseCodeType.ErrorNonExistentMailbox);
                }
                // In this stub the subject is a fixed Fw:; Exchange builds the forward's subject
                // from the original's subject.
                var message = Encoding.UTF8.GetBytes("From: " + Mailbox.Address + "\r\nTo: " + string.Join(", ", recipients) +
                    "\r\nSubject: Fw:\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"forward\"\r\n\r\n--forward\r\n" +
                    "Content-Type: text/html; charset=utf-8\r\n\r\n" + forward.NewBodyContent.Value + "\r\n--forward\r\nContent-Type: message/rfc822\r\n\r\n" +
                    Encoding.UTF8.GetString(original.Data) + "\r\n--forward--\r\n");
                Store.NewItem(Mailbox.WellKnown["sentitems"], message);
                foreach (var recipient in recipients)
                {
                    Mailbox recipientMailbox;
                    if (Store.Mailboxes.TryGetValue(recipient, out recipientMailbox))
                    {
                        Store.NewItem(recipientMailbox.WellKnown["inbox"], message);
                    }
                }
                return new ItemInfoResponseMessageType { Items = new ArrayOfRealItemsType() };
            })).ToList());
        }

        object ConvertId(ConvertIdType request)
        {
            var format = request.DestinationFormat;
            return Respond<ConvertIdResponseType>("ConvertId", request.SourceIds.Select(source => Answer(() =>
            {
                try
                {
                    var mailboxId = source as AlternateIdType;
                    var publicItemId = source as AlternatePublicFolderItemIdType;
                    var publicFolderId = source as AlternatePublicFolderIdType;
                    AlternateIdBaseType converted = mailboxId != null
                        ? new AlternateIdType { Format = format, Mailbox = mailboxId.Mailbox, Id = MailStore.ConvertId(mailboxId.Id, format) }
                        : publicItemId != null
                        ? new AlternatePublicFolderItemIdType { Format = format, FolderId = MailStore.ConvertId(publicItemId.FolderId, format), ItemId = MailStore.ConvertId(publicItemId.ItemId, format) }
                        : (AlternateIdBaseType)new AlternatePublicFolderIdType { Format = format, FolderId = MailStore.ConvertId(publicFolderId.FolderId, format) };
                    return new ConvertIdResponseMessageType { AlternateId = converted };
                }
                catch (FormatException)
                {
                    throw new CodeException(ResponseCodeType.ErrorInvalidIdMalformed);
                }
                catch (ArgumentException)
                {
                    throw new CodeException(ResponseCodeType.ErrorInvalidIdMalformed);
                }
            })).ToList());
        }

        object GetUserPhoto(GetUserPhotoType request)
        {
            // In this stub the response always reports success with HasChanged set; Exchange
            // reports when there is no photo or when it is unchanged.
            var photo = Server.Photo(request.Email, request.SizeRequested);
            return new GetUserPhotoResponseMessageType { ResponseClass = ResponseClassType.Success, ResponseCodeSpecified = true, HasChanged = true, PictureData = photo };
        }
    }
}
