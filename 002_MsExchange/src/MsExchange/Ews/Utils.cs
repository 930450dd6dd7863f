/*
 * Gathers helpers used around Exchange Web Services calls: a small least-recently-used cache, type
 * dispatchers that route items and sync changes to visitor callbacks, translation of exceptions
 * and response classes into ErrorException values, readers for typed extended properties, and
 * builders of folder and mail metadata. Folder paths are resolved one display name at a time. Each
 * resolved prefix is stored in the caller's cache under an upper-cased "A/B/" key, and
 * GetNearestParentFolderId checks that cache first, so later lookups start from the deepest known
 * folder. Sync change lists arrive as two parallel arrays of choice names and values; Zip pairs
 * them, and each pair goes through its own single-use visitor. Request shapes are shared static
 * instances returned by reference.
 */
using System;
using System.Net;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal static class Utils
    {
        /// <summary>
        /// Keeps at most capacity entries in a doubly linked list, ordered from most recently used
        /// (head) to least recently used (tail), plus a dictionary from key to node for
        /// constant-time lookup. Set and a successful TryGetValue both move the entry to the head,
        /// so eviction always removes the entry left untouched the longest. Example with capacity
        /// 2: Set A, then Set B gives B,A; reading A gives A,B; Set C evicts B and gives C,A. No
        /// locking is done, so concurrent callers must synchronize outside.
        /// </summary>
        internal sealed class LeastRecentlyUsedCache<TKey, TValue>
        {
            /// <summary>
            /// Holds exactly the nodes linked into the list. Set keeps the two in step by removing
            /// the tail's key before unlinking the tail node.
            /// </summary>
            private readonly Dictionary<TKey, Node> entries;
            private readonly int capacity;

            /// <summary>
            /// Most recently used node, or null when the cache is empty.
            /// </summary>
            private Node head;
            /// <summary>
            /// Least recently used node and the next one to be evicted. Between calls it is null
            /// only while the cache is empty.
            /// </summary>
            private Node tail;

            /// <summary>
            /// A capacity of zero or less is rejected, because eviction needs a tail node to exist
            /// whenever Count reaches capacity.
            /// </summary>
            public LeastRecentlyUsedCache(int capacity = 10)
            {
                if (capacity <= 0)
                {
                    throw new ArgumentOutOfRangeException("capacity", "Cache capacity should be greater than zero");
                }

                this.capacity = capacity;

                this.entries = new Dictionary<TKey, Node>();
                this.head = null;
            }

            /// <summary>
            /// Inserts or overwrites the value and makes the key most recently used. An existing
            /// key only has its value replaced and is promoted, so it never causes an eviction. A
            /// new key first evicts the tail when the cache is full.
            /// </summary>
            public void Set(TKey key, TValue value)
            {
                Node entry;
                if (!this.entries.TryGetValue(key, out entry))
                {
                    entry = new Node { Key = key, Value = value };

                    // Count can only equal capacity here, never exceed it, because every insertion
                    // past this point is preceded by one removal.
                    if (this.entries.Count == this.capacity)
                    {
                        this.entries.Remove(this.tail.Key);

                        // Unlinks the evicted node by stepping the tail back one node. With
                        // capacity 1, the list is left empty here, so the new node is both head
                        // and tail below.
                        this.tail = this.tail.Previous;
                        if (this.tail != null)
                        {
                            this.tail.Next = null;
                        }
                        else
                        {
                            this.head = null;
                        }
                    }

                    this.entries.Add(key, entry);
                }

                // Also runs for an existing key, whose old value is replaced before it is
                // promoted.
                entry.Value = value;
                this.MoveToHead(entry);

                // True only after inserting into an empty list: MoveToHead sets head but leaves
                // tail unset, and the single node is both ends.
                if (this.tail == null)
                {
                    this.tail = this.head;
                }
            }

            /// <summary>
            /// On a hit the entry is promoted to the head, so a read counts as a use for eviction.
            /// On a miss the value is default(TValue) and the list order is unchanged.
            /// </summary>
            public bool TryGetValue(TKey key, out TValue value)
            {
                value = default(TValue);
                Node entry;

                if (!this.entries.TryGetValue(key, out entry))
                {
                    return false;
                }

                this.MoveToHead(entry);

                value = entry.Value;
                return true;
            }

            /// <summary>
            /// Unlinks the node from its neighbours and relinks it in front of the current head. A
            /// newly created node has null links, so the unlink steps do nothing and it is simply
            /// pushed to the front. When the node was the tail, its former predecessor becomes the
            /// new tail.
            /// </summary>
            private void MoveToHead(Node entry)
            {
                // A node already at the front needs no relinking; a null argument is ignored.
                if (entry == this.head || entry == null)
                {
                    return;
                }

                var next = entry.Next;
                var previous = entry.Previous;

                if (next != null)
                {
                    next.Previous = entry.Previous;
                }

                if (previous != null)
                {
                    previous.Next = entry.Next;
                }

                entry.Previous = null;
                entry.Next = this.head;
                if (this.head != null)
                {
                    this.head.Previous = entry;
                }

                this.head = entry;

                // previous is the node that came before entry in the old order. Moving A in the
                // list B,A leaves B as the tail.
                if (this.tail == entry)
                {
                    this.tail = previous;
                }
            }

            /// <summary>
            /// Each node carries its key so that eviction can remove the dictionary entry starting
            /// from the tail node alone.
            /// </summary>
            private class Node
            {
                public Node Next { get; set; }

                public Node Previous { get; set; }

                public TKey Key { get; set; }

                public TValue Value { get; set; }
            }
        }

        /// <summary>
        /// Tests the item's runtime type against six kinds in order and calls only the first
        /// matching callback. Anything else, including null, goes to OnUnknownItem. Because the
        /// first matching cast wins, a type derived from an earlier kind is reported as that
        /// earlier kind.
        /// </summary>
        public static void VisitMail(ItemType mail, MailVisitor visitor)
        {
            var message = mail as MessageType;
            if (message != null)
            {
                visitor.OnMessageItem(message);
                return;
            }

            var callendar = mail as CalendarItemType;
            if (callendar != null)
            {
                visitor.OnCalendarItem(callendar);
                return;
            }

            var task = mail as TaskType;
            if (task != null)
            {
                visitor.OnTaskItem(task);
                return;
            }

            var contact = mail as ContactItemType;
            if (contact != null)
            {
                visitor.OnContactItem(contact);
                return;
            }

            var distrList = mail as DistributionListType;
            if (distrList != null)
            {
                visitor.OnDistributionListItem(distrList);
                return;
            }

            var post = mail as PostItemType;
            if (post != null)
            {
                visitor.OnPostItem(post);
                return;
            }

            visitor.OnUnknownItem(mail);
        }

        /// <summary>
        /// Converts any exception into an IError by testing its runtime type and calling the
        /// matching overload. Anything unmatched becomes UNKNOWN, with the original exception
        /// wrapped. ErrorException is tested first, so an existing error passes through as is and
        /// is not wrapped again.
        /// </summary>
        public static IError HandleException(Exception exception)
        {
            var errorException = exception as ErrorException;
            if (errorException != null)
            {
                return HandleException(errorException);
            }

            var soapException = exception as System.Web.Services.Protocols.SoapException;
            if (soapException != null)
            {
                return HandleException(soapException);
            }

            var ioException = exception as System.IO.IOException;
            if (ioException != null)
            {
                return HandleException(ioException);
            }

            var webException = exception as WebException;
            if (webException != null)
            {
                return HandleException(webException);
            }

            var invalidOpException = exception as InvalidOperationException;
            if (invalidOpException != null)
            {
                return HandleException(invalidOpException);
            }

            return new ErrorException(ErrorCode.UNKNOWN, exception);
        }

        public static IError HandleException(ErrorException exception)
        {
            return exception;
        }

        /// <summary>
        /// Keeps the SOAP fault code name and the message.
        /// </summary>
        public static IError HandleException(System.Web.Services.Protocols.SoapException exception)
        {
            return new ErrorException(ErrorCode.SOAP_ERROR, exception.Code.Name, exception.Message);
        }

        /// <summary>
        /// Keeps only the message; the exception itself is not attached.
        /// </summary>
        public static IError HandleException(System.IO.IOException exception)
        {
            return new ErrorException(ErrorCode.IO_ERROR, exception.Message);
        }

        /// <summary>
        /// HTTP status failures carry a response that holds the status code. Timeouts get their own
        /// code, and every other status maps to UNKNOWN.
        /// </summary>
        public static IError HandleException(WebException exception)
        {
            switch (exception.Status)
            {
                case WebExceptionStatus.ProtocolError:
                    return HandleWebProtocolException(exception);

                case WebExceptionStatus.Timeout:
                    return new ErrorException(ErrorCode.WEB_REQUEST_TIMEOUT_ERROR, exception);

                default:
                    return new ErrorException(ErrorCode.UNKNOWN, exception);
            }
        }

        /// <summary>
        /// Goes back through the general dispatcher. A chain of nested InvalidOperationExceptions
        /// is therefore peeled until a different type, or one with no inner exception, is reached.
        /// </summary>
        public static IError HandleException(InvalidOperationException exception)
        {
            // Let's try to extract information from the inner exception, if any.
            if (exception.InnerException == null)
            {
                return new ErrorException(ErrorCode.UNKNOWN, exception);
            }

            return HandleException(exception.InnerException);
        }

        /// <summary>
        /// Called only for ProtocolError, where the response holds the HTTP status. The numeric
        /// code and the status description both go into the error, for example 401 and its text.
        /// </summary>
        private static IError HandleWebProtocolException(WebException exception)
        {
            var response = (HttpWebResponse)exception.Response;
            return new ErrorException(ErrorCode.SERVER_WEB_ERROR, (int)response.StatusCode, response.StatusDescription);
        }

        /// <summary>
        /// True only for an HTTP protocol error whose response is an HttpWebResponse with status
        /// 404. Other failures, including timeouts and non-HTTP responses, give false.
        /// </summary>
        public static bool IsNotFoundError(Exception exception)
        {
            // Some errors are expected i.e. the access for the protected web-content i.e. web-pages.
            var webException = exception as WebException;
            if (webException == null || webException.Status != WebExceptionStatus.ProtocolError)
            {
                return false;
            }

            var response = webException.Response as HttpWebResponse;

            return response != null && response.StatusCode == HttpStatusCode.NotFound;
        }

        /// <summary>
        /// Error and Warning both produce SERVER_RESPONSE_ERROR carrying the code, its text and the
        /// server message. Any other class returns null, so callers must check for null.
        /// </summary>
        public static ErrorException GetResponseError(ResponseMessageType response)
        {
            switch (response.ResponseClass)
            {
                case ResponseClassType.Error:
                case ResponseClassType.Warning:
                    return new ErrorException(ErrorCode.SERVER_RESPONSE_ERROR, response.ResponseCode, GetResponseCodeStr(response), response.MessageText);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Every class other than Success throws, Warning included, using the error built by
        /// GetResponseError.
        /// </summary>
        public static void ThrowIfResponseError(ResponseMessageType response)
        {
            if (response.ResponseClass == ResponseClassType.Success)
            {
                return;
            }

            throw GetResponseError(response);
        }

        private static string GetResponseCodeStr(ResponseMessageType response)
        {
            // ResponseCode has meaning only when its Specified flag is set; otherwise the text
            // "Unknown" is used.
            return response.ResponseCodeSpecified ? response.ResponseCode.ToString() : "Unknown";
        }

        /// <summary>
        /// Finds the closest size possible for the photo provided by Exchange.
        /// The available photo sizes and dimensions as follows:
        /// (w x h = size):
        /// 48 x 48 = 2304
        /// 64 x 64 = 4096
        /// 96 x 96 = 9216
        /// 120 x 120 = 14400
        /// 240 x 240 = 57600
        /// 360 x 360 = 129600
        /// 432 x 432 = 186624
        /// 504 x 504 = 254016
        /// 648 x 648 = 419904
        /// </summary>
        public static UserPhotoSizeType ToRequestPhotoSize(ushort photoSize)
        {
            // Returns the first entry, in the SortedList's key order, whose threshold is greater
            // than the requested dimension. Each threshold is the midpoint between that size and
            // the next one. Visiting the entries in the listed order, 100 passes 56 and 80 and
            // stops at 108, giving HR96x96; 500 stops at 576, giving HR504x504.
            foreach (var entry in AvailablePhotoSizes)
            {
                if (photoSize < entry.Value)
                {
                    return entry.Key;
                }
            }

            // Reached only when photoSize is 65535, because the last threshold is UInt16.MaxValue
            // and the comparison is strict.
            return UserPhotoSizeType.HR648x648;
        }

        /// <summary>
        /// Gets the arithmetic mean of two numbers without overflowing 16 bit values.
        /// </summary>
        private static ushort Mean(ushort low, ushort high)
        {
            // Each operand is halved before adding, so odd inputs lose their remainder. Mean(48,
            // 64) is 24 + 32 = 56, and Mean(49, 51) is 24 + 25 = 49.
            return (ushort)((low / 2) + (high / 2));
        }

        private static SortedList<UserPhotoSizeType, ushort> InitAvailablePhotoSizes()
        {
            // The thresholds come out as 56, 80, 108, 180, 300, 396, 468 and 576. The largest size
            // gets the 16-bit maximum, so any smaller value matches it.
            return new SortedList<UserPhotoSizeType, ushort>
            {
                { UserPhotoSizeType.HR48x48, Mean(48, 64) },
                { UserPhotoSizeType.HR64x64, Mean(64, 96) },
                { UserPhotoSizeType.HR96x96, Mean(96, 120) },
                { UserPhotoSizeType.HR120x120, Mean(120, 240) },
                { UserPhotoSizeType.HR240x240, Mean(240, 360) },
                { UserPhotoSizeType.HR360x360, Mean(360, 432) },
                { UserPhotoSizeType.HR432x432, Mean(432, 504) },
                { UserPhotoSizeType.HR504x504, Mean(504, 648) },
                { UserPhotoSizeType.HR648x648, UInt16.MaxValue }
            };
        }

        /// <summary>
        /// Built once when the class is first used; ToRequestPhotoSize only reads it.
        /// </summary>
        private static SortedList<UserPhotoSizeType, ushort> AvailablePhotoSizes = InitAvailablePhotoSizes();

        /// <summary>
        /// Returns the first property whose tag matches the named property's tag, ignoring case. A
        /// null collection or no match gives null, because First throws InvalidOperationException
        /// when nothing matches and the catch turns that into null. The path for the name is looked
        /// up again for each element compared.
        /// </summary>
        public static ExtendedPropertyType FindProperty(IEnumerable<ExtendedPropertyType> properties, ExtendedProperties.Name propertyName)
        {
            if (properties == null)
            {
                return null;
            }

            try
            {
                // This call checks cached extended properties of ALL folders.
                return properties.First(property => String.Compare(
                    property.ExtendedFieldURI.PropertyTag,
                    ExtendedProperties.FindPropertyPathByName(propertyName).PropertyTag,
                    StringComparison.OrdinalIgnoreCase
                ) == 0);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// A missing property yields DateTime.FromFileTime(0), which ToFileTime turns back into 0,
        /// so an absent time reaches FolderMetadata as 0. A property of a different MAPI type
        /// throws ArgumentException. The value is parsed from the string form EWS returns.
        /// </summary>
        public static DateTime FindDateTimePropertyValue(IEnumerable<ExtendedPropertyType> properties, ExtendedProperties.Name propertyName)
        {
            var property = FindProperty(properties, propertyName);
            if (property == null)
            {
                return DateTime.FromFileTime(0);
            }

            ValidatePropertyType(property, propertyName, MapiPropertyTypeType.SystemTime);
            return DateTime.Parse((string)property.Item);
        }

        /// <summary>
        /// A missing property gives false. Otherwise the type must be Boolean, and the text goes
        /// through Boolean.Parse, which accepts "true" or "false" in any letter case.
        /// </summary>
        public static bool FindBoolPropertyValue(IEnumerable<ExtendedPropertyType> properties, ExtendedProperties.Name propertyName)
        {
            var property = FindProperty(properties, propertyName);
            if (property == null)
            {
                return false;
            }

            ValidatePropertyType(property, propertyName, MapiPropertyTypeType.Boolean);
            return Boolean.Parse((string)property.Item);
        }

        /// <summary>
        /// A missing property gives 0. A wrong type throws, and the text is parsed with
        /// Int64.Parse.
        /// </summary>
        public static long FindLongPropertyValue(IEnumerable<ExtendedPropertyType> properties, ExtendedProperties.Name propertyName)
        {
            var property = FindProperty(properties, propertyName);
            if (property == null)
            {
                return 0;
            }

            ValidatePropertyType(property, propertyName, MapiPropertyTypeType.Long);
            return Int64.Parse((string)property.Item);
        }

        /// <summary>
        /// Decodes the Base64 payload and renders it as uppercase hex without separators, so bytes
        /// 0x0A, 0xFF become "0AFF". A missing property gives String.Empty, which GetEntryId treats
        /// as absent.
        /// </summary>
        public static string FindBinaryPropertyValue(IEnumerable<ExtendedPropertyType> properties, ExtendedProperties.Name propertyName)
        {
            var property = FindProperty(properties, propertyName);
            if (property == null)
            {
                return String.Empty;
            }

            ValidatePropertyType(property, propertyName, MapiPropertyTypeType.Binary);

            var base64Value = (string)property.Item;
            return BitConverter.ToString(Convert.FromBase64String(base64Value)).Replace("-", "");
        }

        /// <summary>
        /// Checks the MAPI type declared on the returned property, not the value text. A mismatch
        /// throws ArgumentException naming the property.
        /// </summary>
        private static void ValidatePropertyType(ExtendedPropertyType property, ExtendedProperties.Name propertyName, MapiPropertyTypeType desiredType)
        {
            if (property.ExtendedFieldURI.PropertyType != desiredType)
            {
                throw WrongPropertyTypeException(propertyName);
            }
        }

        private static Exception WrongPropertyTypeException(ExtendedProperties.Name propertyName)
        {
            return new ArgumentException("Wrong property type", propertyName.ToString());
        }

        // F# discriminated union equivalent
        private struct FolderChange
        {
            /// <summary>
            /// Says which kind of change Value holds; VisitFolderChange uses it to choose the cast.
            /// </summary>
            public ItemsChoiceType1 Name;
            /// <summary>
            /// Holds a create/update or a delete payload, matching Name.
            /// </summary>
            public object Value;
        }

        // F# pattern matcher
        private interface FolderChangeVisitor
        {
            void OnCreate(SyncFolderHierarchyCreateOrUpdateType value);

            void OnUpdate(SyncFolderHierarchyCreateOrUpdateType value);

            void OnDelete(SyncFolderHierarchyDeleteType value);
        }

        /// <summary>
        /// Casts Value according to Name and calls the matching callback once. The cast uses as, so
        /// a Value of the wrong type reaches the callback as null. An unrecognized Name throws.
        /// </summary>
        private static void VisitFolderChange(FolderChange change, FolderChangeVisitor visitor)
        {
            switch (change.Name)
            {
                case ItemsChoiceType1.Create:
                    var create = change.Value as SyncFolderHierarchyCreateOrUpdateType;
                    visitor.OnCreate(create);
                    break;

                case ItemsChoiceType1.Update:
                    var update = change.Value as SyncFolderHierarchyCreateOrUpdateType;
                    visitor.OnUpdate(update);
                    break;

                case ItemsChoiceType1.Delete:
                    var delete = change.Value as SyncFolderHierarchyDeleteType;
                    visitor.OnDelete(delete);
                    break;

                default:
                    throw new Exception("ItemsChoiceType1 has unknown value: " + change.Name);
            }
        }

        /// <summary>
        /// Resolves a path of display names to a folder id, starting from the deepest prefix
        /// already cached. GetNearestParentFolderId trims path to the unresolved suffix and sets
        /// cachedPath to the matched key. Each remaining name is then looked up under the previous
        /// folder, and each new prefix is cached. For Inbox/A/B with "INBOX/" cached, A is found
        /// and cached as "INBOX/A/", then B as "INBOX/A/B/". A missing name throws
        /// FOLDER_FIND_ERROR naming the trimmed path. A fully cached path skips the loop.
        /// </summary>
        public static BaseFolderIdType FindFolder(ExchangeService service, String[] path, ref LeastRecentlyUsedCache<string, EwsId> cache)
        {
            var cachedPath = String.Empty;
            var folderId = GetNearestParentFolderId(ref path, cache, ref cachedPath, service);

            for (var i = 0; i < path.Length; i++)
            {
                folderId = FindFolder(service.Service, folderId, path[i]);
                if (folderId == null)
                {
                    throw new ErrorException(ErrorCode.FOLDER_FIND_ERROR, new ArgumentException(String.Join("/", path), "path"), false);
                }

                // The key joins the cached prefix key with the resolved part of the suffix. This
                // matches the keys GetNearestParentFolderId builds from the full path.
                cache.Set(cachedPath + GetFullPath(Slice(path, 0, i + 1)), ToEwsId(folderId as FolderIdType));
            }

            return folderId;
        }

        public static FolderResponseShapeType GetDataRequestForFolderMeta()
        {
            // Returns the shared static shape, not a copy, so a change made by one caller affects
            // every later request.
            return FolderMetadataToRequest;
        }

        /// <summary>
        /// Asks only for the id and the fields ExtractMetadata reads. Removing a field makes the
        /// matching reader fall back to its default; for the entry id, GetEntryId then makes an
        /// extra request.
        /// </summary>
        private static FolderResponseShapeType FolderMetadataToRequest = new FolderResponseShapeType() {
            BaseShape = DefaultShapeNamesType.IdOnly,
            AdditionalProperties = new BasePathToElementType[] {
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_ENTRY_ID),
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.folderParentFolderId },
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.folderDisplayName },
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.folderFolderClass },
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.folderTotalCount },
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.folderChildFolderCount },
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_CREATION_TIME),
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_LAST_MODIFICATION_TIME),
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_ATTR_HIDDEN),
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_ATTR_SYSTEM),
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_ATTR_READONLY),
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_MESSAGE_SIZE_EXTENDED)
            }
        };

        /// <summary>
        /// Limited to the two values that GetRootFolderStatistics sums.
        /// </summary>
        private static FolderResponseShapeType FolderStatisticToRequest = new FolderResponseShapeType() {
            BaseShape = DefaultShapeNamesType.IdOnly,
            AdditionalProperties = new BasePathToElementType[] {
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.folderTotalCount },
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_MESSAGE_SIZE_EXTENDED)
            }
        };

        /// <summary>
        /// Uses the entry id carried on the folder when it is present. Otherwise it asks the
        /// server, with the reply keyed by the EWS folder id. If the reply lacks that id,
        /// TryGetValue sets entryId to null and null is returned.
        /// </summary>
        private static string GetEntryId(BaseFolderType folder, ExchangeService service)
        {
            var entryId = FindBinaryPropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_ENTRY_ID);
            if (!String.IsNullOrEmpty(entryId))
            {
                return entryId;
            }

            // Some extended properties can be unavailable in search results,
            // such as when folders are changed, so it is necessary to request them again.
            var entryIds = ExchangeConnectionEngine.RetrieveEntryIds(service, new BaseFolderType[] { folder });
            entryIds.TryGetValue(folder.FolderId.Id, out entryId);
            return entryId;
        }

        public static FolderMetadata ExtractMetadata(BaseFolderType folder, ExchangeService service)
        {
            // Starts from a zeroed struct, so any field not set below keeps its default.
            var result = default(FolderMetadata);

            result.Id = GetEntryId(folder, service);

            result.DisplayName = folder.DisplayName;
            result.ContainerClass = folder.FolderClass;
            result.ContainerType = service.GetFolderContainerType(folder.FolderId);

            result.MailCount = (UInt32)folder.TotalCount;
            result.FolderCount = (UInt32)folder.ChildFolderCount;

            var creationTime = FindDateTimePropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_CREATION_TIME);
            // A missing creation time becomes 0 through the FromFileTime(0) default.
            result.CreationTime = (UInt64)creationTime.ToFileTime();

            // Use LastModifiedTime since in most cases mails are added to folder (not removed).
            result.ModificationTime = (UInt64)(FindDateTimePropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_LAST_MODIFICATION_TIME).ToFileTime());

            result.IsHidden = FindBoolPropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_ATTR_HIDDEN);
            result.IsSystem = FindBoolPropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_ATTR_SYSTEM);
            result.IsReadOnly = FindBoolPropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_ATTR_READONLY);

            // A missing size becomes 0.
            result.MailSize = (UInt64)FindLongPropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_MESSAGE_SIZE_EXTENDED);

            result.Key = folder.FolderId.Id;
            result.ParentFolderKey = folder.ParentFolderId.Id;
            // Marks the change as a creation; the change extractors overwrite this for updates.
            result.TypeOfChange = ChangeType.CREATE;

            return result;
        }

        // F# pattern matcher
        private class FolderChangeMetadataExtractor : FolderChangeVisitor
        {
            readonly ExchangeService Service;
            /// <summary>
            /// Starts as a default struct. The delete callback fills only Key and TypeOfChange,
            /// leaving the other fields at their defaults. Each instance serves a single change.
            /// </summary>
            FolderMetadata ResultValue;

            public FolderChangeMetadataExtractor(ExchangeService service)
            {
                Service = service;
            }

            public void OnCreate(SyncFolderHierarchyCreateOrUpdateType value)
            {
                ResultValue = Utils.ExtractMetadata(value.Item, Service);
                ResultValue.TypeOfChange = ChangeType.CREATE;
            }

            public void OnUpdate(SyncFolderHierarchyCreateOrUpdateType value)
            {
                ResultValue = Utils.ExtractMetadata(value.Item, Service);
                ResultValue.TypeOfChange = ChangeType.UPDATE;
            }

            /// <summary>
            /// Only the removed folder's EWS id is known here, so no other metadata is filled.
            /// </summary>
            public void OnDelete(SyncFolderHierarchyDeleteType value)
            {
                ResultValue.Key = value.FolderId.Id;
                ResultValue.TypeOfChange = ChangeType.DELETE;
            }

            public FolderMetadata Result
            {
                get
                {
                    return ResultValue;
                }
            }
        }

        /// <summary>
        /// A new extractor for each change keeps values from leaking between changes.
        /// </summary>
        private static FolderMetadata ExtractMetadata(FolderChange change, ExchangeService service)
        {
            var visitor = new FolderChangeMetadataExtractor(service);
            VisitFolderChange(change, visitor);
            return visitor.Result;
        }

        /// <summary>
        /// Returns an empty array for null or empty Items. ItemsElementName[i] names the kind of
        /// Items[i], and Zip pairs the two by index, throwing if their lengths differ. The result
        /// keeps the server's change order.
        /// </summary>
        public static FolderMetadata[] ExtractMetadata(SyncFolderHierarchyChangesType changes, ExchangeService service)
        {
            if (changes.Items == null || changes.Items.Length == 0)
            {
                return new FolderMetadata[0];
            }

            var folderChanges = Zip(
                changes.ItemsElementName,
                changes.Items,
                (name, item) => { return new FolderChange { Name = name, Value = item }; }
            );

            return Array.ConvertAll(folderChanges, change => { return ExtractMetadata(change, service); });
        }

        /// <summary>
        /// Maps a folder's EWS id to its container kind, using the id-to-name map built by
        /// GetSupportedDistinguishedFolderIds. Ids missing from the map, and names without a case
        /// here, give GENERIC.
        /// </summary>
        public static FolderContainerType GetFolderContainerType(IDictionary<string, DistinguishedFolderIdNameType> distinguishedFolderIds, FolderIdType folderId)
        {
            DistinguishedFolderIdNameType distinguishedName;
            if (!distinguishedFolderIds.TryGetValue(folderId.Id, out distinguishedName))
            {
                return FolderContainerType.GENERIC;
            }

            switch (distinguishedName)
            {
                case DistinguishedFolderIdNameType.calendar:
                    return FolderContainerType.CALENDAR;

                case DistinguishedFolderIdNameType.contacts:
                    return FolderContainerType.CONTACTS;

                case DistinguishedFolderIdNameType.deleteditems:
                    return FolderContainerType.DELETED_ITEMS;

                case DistinguishedFolderIdNameType.drafts:
                    return FolderContainerType.DRAFTS;

                case DistinguishedFolderIdNameType.inbox:
                    return FolderContainerType.INBOX;

                case DistinguishedFolderIdNameType.journal:
                    return FolderContainerType.JOURNAL;

                case DistinguishedFolderIdNameType.notes:
                    return FolderContainerType.NOTES;

                case DistinguishedFolderIdNameType.outbox:
                    return FolderContainerType.OUTBOX;

                case DistinguishedFolderIdNameType.sentitems:
                    return FolderContainerType.SENT_ITEMS;

                case DistinguishedFolderIdNameType.tasks:
                    return FolderContainerType.TASKS;

                case DistinguishedFolderIdNameType.junkemail:
                    return FolderContainerType.JUNK_EMAILS;

                default:
                    return FolderContainerType.GENERIC;
            }
        }

        public static BaseFolderIdType ToFolderId(DistinguishedFolderIdNameType folder)
        {
            return new DistinguishedFolderIdType { Id = folder };
        }

        /// <summary>
        /// Builds an id without a ChangeKey.
        /// </summary>
        public static BaseFolderIdType ToFolderId(String ewsId)
        {
            return new FolderIdType { Id = ewsId };
        }

        /// <summary>
        /// Copies both Id and ChangeKey into the value stored in the path cache.
        /// </summary>
        public static EwsId ToEwsId(FolderIdType folderId)
        {
            return new EwsId { Id = folderId.Id, ChangeKey = folderId.ChangeKey };
        }

        public static BaseFolderType ToFolderType(FolderDescriptor folder)
        {
            // Sets only the class and display name; no id is assigned.
            return new FolderType { FolderClass = folder.ContainerClass, DisplayName = folder.Name };
        }

        public static DocumentContainerInfo CreateNotSupportedDocumentContainerInfo()
        {
            // -1 in both values marks statistics as unsupported, which sets it apart from an empty
            // mailbox.
            return new DocumentContainerInfo() { Count = -1, Size = -1 };
        }

        /// <summary>
        /// Lists every folder below the root in a deep traversal and sums item counts and sizes. A
        /// folder without a count adds 0, and one without the size property adds 0 through
        /// FindLongPropertyValue's default. When the root does not support statistics, both values
        /// are -1.
        /// </summary>
        public static DocumentContainerInfo GetRootFolderStatistics(ExchangeService service)
        {
            if (!service.Root.IsStatisticsSupported())
            {
                return CreateNotSupportedDocumentContainerInfo();
            }

            var rootFolderId = ToFolderId(service.Root.GetRootFolderId());
            var response = ExchangeConnectionEngine.ListFolders(service.Service, rootFolderId, FolderStatisticToRequest, null,
                    null, FolderQueryTraversalType.Deep);

            // Both sums start from zero.
            var info = default(DocumentContainerInfo);

            // Hack: Use loops to avoid LINQ overhead.
            foreach (var folder in response.Folders)
            {
                info.Count += folder.TotalCountSpecified ? folder.TotalCount : 0;
                info.Size += FindLongPropertyValue(folder.ExtendedProperty, ExtendedProperties.Name.PR_MESSAGE_SIZE_EXTENDED);
            }

            return info;
        }

        /// <summary>
        /// Lists only the direct children of the parent, filtered on display name. Returns the
        /// first match's id, or null when nothing matches; with several matches, only the first in
        /// the response is used.
        /// </summary>
        public static FolderIdType FindFolder(IExchangeServicePoint service, BaseFolderIdType parentFolderId, String displayName)
        {
            var shape = new FolderResponseShapeType
            {
                BaseShape = DefaultShapeNamesType.IdOnly
            };

            var filter = QueryFiltersProvider.ByUnindexedFieldFilter(UnindexedFieldURIType.folderDisplayName, displayName);
            var response = ExchangeConnectionEngine.ListFolders(service, parentFolderId, shape, filter,
                    null, FolderQueryTraversalType.Shallow);

            if (response.Folders.Length == 0)
            {
                return null;
            }

            return response.Folders[0].FolderId;
        }

        /// <summary>
        /// Requests all well-known folders in one call and maps each returned folder's EWS id to
        /// the name requested at the same index. That pairing depends on the response array keeping
        /// the request order. Null slots are skipped, and Dictionary.Add throws if two names
        /// resolve to the same id.
        /// </summary>
        public static IDictionary<string, DistinguishedFolderIdNameType> GetSupportedDistinguishedFolderIds(IExchangeServicePoint service)
        {
            var shape = new FolderResponseShapeType
            {
                BaseShape = DefaultShapeNamesType.IdOnly
            };
            var folders = ExchangeConnectionEngine.GetFolders(service, GetSupportedDistinguishedFolderIdsForRequest(), shape);

            var result = new Dictionary<string, DistinguishedFolderIdNameType>();
            for (var i = 0; i < folders.Length; i++)
            {
                if (folders[i] != null)
                {
                    result.Add(folders[i].FolderId.Id, SupportedDistinguishedFolderIdNames[i]);
                }
            }
            return result;
        }

        // See https://msdn.microsoft.com/en-us/library/office/aa580290(v=exchg.150).aspx.
        private static readonly DistinguishedFolderIdNameType[] SupportedDistinguishedFolderIdNames = new DistinguishedFolderIdNameType[] {
            DistinguishedFolderIdNameType.calendar,
            DistinguishedFolderIdNameType.contacts,
            DistinguishedFolderIdNameType.deleteditems,
            DistinguishedFolderIdNameType.drafts,
            DistinguishedFolderIdNameType.inbox,
            DistinguishedFolderIdNameType.journal,
            DistinguishedFolderIdNameType.notes,
            DistinguishedFolderIdNameType.outbox,
            DistinguishedFolderIdNameType.sentitems,
            DistinguishedFolderIdNameType.tasks,
            DistinguishedFolderIdNameType.junkemail
        };
        /// <summary>
        /// Builds the request in the order of SupportedDistinguishedFolderIdNames, which
        /// GetSupportedDistinguishedFolderIds relies on when it matches results by index.
        /// </summary>
        private static BaseFolderIdType[] GetSupportedDistinguishedFolderIdsForRequest()
        {
            return Array.ConvertAll(SupportedDistinguishedFolderIdNames,
                    idName => { return new DistinguishedFolderIdType { Id = idName }; });
        }

        /// <summary>
        /// Pages through the folder 500 items at a time from offset 0, collecting each item's entry
        /// id and EWS id. EntryIds and EwsIds are filled in step from the same pairs, so index i in
        /// both lists refers to one item. Paging stops when a response includes the last item in
        /// range.
        /// </summary>
        public static ObjectIds ListMailsIds(ExchangeService service, EwsId ewsFolderId)
        {
            var objectIds = new ObjectIds {
                EntryIds = new List<String>(),
                EwsIds = new List<string>()
            };
            var pageView = new IndexedPageViewType();
            pageView.BasePoint = IndexBasePointType.Beginning;
            pageView.MaxEntriesReturned = 500;
            pageView.MaxEntriesReturnedSpecified = true;
            pageView.Offset = 0;

            var moreItems = true;
            while (moreItems)
            {
                // Only the Id is set, so the ChangeKey in ewsFolderId is not sent.
                var folder = new FolderIdType { Id = ewsFolderId.Id };
                var response = ExchangeConnectionEngine.ListItems(service.Service, folder,
                    service.Root.GetResponseShapeForItemIdRequest(), null, pageView);
                var items = (response.Item as ArrayOfRealItemsType).Items;

                // A page without items adds nothing, but paging still continues.
                if (items != null)
                {
                    var ids = ExchangeConnectionEngine.RetrieveEntryIds(service, items);
                    foreach (var pair in ids)
                    {
                        objectIds.EntryIds.Add(pair.Value);
                        objectIds.EwsIds.Add(pair.Key);
                    }
                }

                // The next request starts at the offset the server returns, not at the old offset
                // plus 500.
                moreItems = !response.IncludesLastItemInRange;
                if (moreItems)
                {
                    pageView.Offset = response.IndexedPagingOffset;
                }
            }

            return objectIds;
        }

        /// <summary>
        /// Tries the longest prefix of path first, shortening it one name at a time, so the deepest
        /// cached folder wins. On a hit, cachedPath becomes that key, path is cut to the remaining
        /// names (possibly none), and the entry is promoted. On a miss, or with an empty path, both
        /// ref arguments stay unchanged and the mailbox root id is returned. For ["Inbox","A","B"]
        /// with only "INBOX/" cached, the lookups are "INBOX/A/B/", "INBOX/A/", then "INBOX/",
        /// leaving ["A","B"].
        /// </summary>
        public static BaseFolderIdType GetNearestParentFolderId(ref string[] path,
                LeastRecentlyUsedCache<string, EwsId> cache, ref string cachedPath, ExchangeService service)
        {
            for (var i = path.Length; i != 0; i--)
            {
                EwsId ewsId;
                var cachedKey = GetFullPath(Slice(path, 0, i));
                if (cache.TryGetValue(cachedKey, out ewsId))
                {
                    cachedPath = cachedKey;
                    path = Slice(path, i, path.Length);
                    return ToFolderId(ewsId);
                }
            }

            return ToFolderId(service.Root.GetRootFolderId());
        }

        /// <summary>
        /// Converts the descriptors to names, then drops as many leading descriptors as names were
        /// consumed. Example: with three folders and the first one cached, two names remain, so
        /// Slice(folders, 1, 3) keeps the last two folders.
        /// </summary>
        public static BaseFolderIdType GetNearestParentFolderId(ref FolderDescriptor[] folders,
                LeastRecentlyUsedCache<string, EwsId> cache, ref string cachedPath, ExchangeService service)
        {
            var path = FoldersToPath(folders);
            var parentFolderId = GetNearestParentFolderId(ref path, cache, ref cachedPath, service);

            folders = Slice(folders, folders.Length - path.Length, folders.Length);

            return parentFolderId;
        }

        public static string[] FoldersToPath(FolderDescriptor[] folders)
        {
            return Array.ConvertAll(folders, folder => { return folder.Name; } );
        }

        /// <summary>
        /// Upper-cases each name and ends each with "/", so ["Inbox", "a"] becomes "INBOX/A/" and
        /// an empty array gives an empty string. Upper-casing makes cache lookups ignore letter
        /// case; ToUpper follows the current culture.
        /// </summary>
        public static string GetFullPath(string[] folders)
        {
            var builder = new StringBuilder();
            foreach (var folder in folders)
            {
                // This path is used purely as a key for an internal lookup cache,
                // so it is fine to not escape special "/" characters.
                builder.Append(folder.ToUpper());
                builder.Append("/");
            }

            return builder.ToString();
        }
        
        /// <summary>
        /// Carries the cached ChangeKey along with the Id.
        /// </summary>
        public static FolderIdType ToFolderId(EwsId ewsId)
        {
            return new FolderIdType { Id = ewsId.Id, ChangeKey = ewsId.ChangeKey };
        }

        // F# discriminated union equivalent
        private struct ItemChange
        {
            /// <summary>
            /// Says which kind of change Value holds, which drives the cast in VisitItemChange.
            /// </summary>
            public ItemsChoiceType2 Name;
            public object Value;
        }

        // F# pattern matcher
        private interface ItemChangeVisitor
        {
            void OnCreate(SyncFolderItemsCreateOrUpdateType value);

            void OnUpdate(SyncFolderItemsCreateOrUpdateType value);

            void OnDelete(SyncFolderItemsDeleteType value);

            void OnReadFlagChange(SyncFolderItemsReadFlagType value);
        }

        /// <summary>
        /// Dispatches like VisitFolderChange, with a fourth case for read-flag changes. Values of
        /// the wrong type reach the callbacks as null, and unknown names throw.
        /// </summary>
        private static void VisitItemChange(ItemChange change, ItemChangeVisitor visitor)
        {
            switch (change.Name)
            {
                case ItemsChoiceType2.Create:
                    var create = change.Value as SyncFolderItemsCreateOrUpdateType;
                    visitor.OnCreate(create);
                    break;

                case ItemsChoiceType2.Update:
                    var update = change.Value as SyncFolderItemsCreateOrUpdateType;
                    visitor.OnUpdate(update);
                    break;

                case ItemsChoiceType2.Delete:
                    var delete = change.Value as SyncFolderItemsDeleteType;
                    visitor.OnDelete(delete);
                    break;

                case ItemsChoiceType2.ReadFlagChange:
                    var readFlag = change.Value as SyncFolderItemsReadFlagType;
                    visitor.OnReadFlagChange(readFlag);
                    break;

                default:
                    throw new Exception("ItemsChoiceType2 has unknown value: " + change.Name);
            }
        }

        /// <summary>
        /// Returns one shared static instance, so callers must treat it as read-only.
        /// </summary>
        public static ItemResponseShapeType GetDataRequestForMailMetadata()
        {
            return MailMetadataToRequest;
        }

        /// <summary>
        /// Requests only the id, the entry id and the item size.
        /// </summary>
        private static ItemResponseShapeType MailMetadataToRequest = new ItemResponseShapeType {
            BaseShape = DefaultShapeNamesType.IdOnly,
            AdditionalProperties = new BasePathToElementType[] {
                ExtendedProperties.FindPropertyPathByName(ExtendedProperties.Name.PR_ENTRY_ID),
                new PathToUnindexedFieldType { FieldURI = UnindexedFieldURIType.itemSize }
            }
        };

        /// <summary>
        /// Dispatches the item by type to a MailMetadataExtractor and returns the result it built.
        /// </summary>
        public static MailMetadata ExtractMetadata(ItemType mail, ExchangeService service)
        {
            var visitor = new MailMetadataExtractor(service);
            VisitMail(mail, visitor);
            return visitor.Result;
        }

        /// <summary>
        /// Produces one result per item, in input order.
        /// </summary>
        public static MailMetadata[] ExtractMetadata(ItemType[] items, ExchangeService service)
        {
            return Array.ConvertAll(items, item => {
                    return ExtractMetadata(item, service); });
        }

        // F# pattern matcher
        private class ItemChangeMetadataExtractor : ItemChangeVisitor
        {
            readonly ExchangeService Service;
            /// <summary>
            /// Starts as a default struct. The delete and read-flag callbacks set only Key and
            /// TypeOfChange. Each instance serves a single change.
            /// </summary>
            MailMetadata ResultValue;

            public ItemChangeMetadataExtractor(ExchangeService service)
            {
                Service = service;
            }

            public void OnCreate(SyncFolderItemsCreateOrUpdateType value)
            {
                ResultValue = Utils.ExtractMetadata(value.Item, Service);
                ResultValue.TypeOfChange = ChangeType.CREATE;
            }

            public void OnUpdate(SyncFolderItemsCreateOrUpdateType value)
            {
                ResultValue = Utils.ExtractMetadata(value.Item, Service);
                ResultValue.TypeOfChange = ChangeType.UPDATE;
            }

            public void OnDelete(SyncFolderItemsDeleteType value)
            {
                ResultValue.Key = value.ItemId.Id;
                ResultValue.TypeOfChange = ChangeType.DELETE;
            }

            public void OnReadFlagChange(SyncFolderItemsReadFlagType value)
            {
                ResultValue.Key = value.ItemId.Id;
                ResultValue.TypeOfChange = ChangeType.READ_FLAG_CHANGE;
            }

            public MailMetadata Result
            {
                get
                {
                    return ResultValue;
                }
            }
        }

        /// <summary>
        /// A new extractor for each change keeps values from leaking between changes.
        /// </summary>
        private static MailMetadata ExtractMetadata(ItemChange change, ExchangeService service)
        {
            var visitor = new ItemChangeMetadataExtractor(service);
            VisitItemChange(change, visitor);
            return visitor.Result;
        }

        /// <summary>
        /// Works like the folder version: null or empty Items give an empty array, names and values
        /// are paired by index, and the result keeps the server's order.
        /// </summary>
        public static MailMetadata[] ExtractMetadata(SyncFolderItemsChangesType changes, ExchangeService service)
        {
            if (changes.Items == null || changes.Items.Length == 0)
            {
                return new MailMetadata[0];
            }

            var itemChanges = Zip<ItemsChoiceType2, object, ItemChange>(
                changes.ItemsElementName,
                changes.Items,
                (name, item) => { return new ItemChange { Name = name, Value = item }; }
            );

            return Array.ConvertAll(itemChanges, change => { return ExtractMetadata(change, service); });
        }

        /// <summary>
        /// Builds result[i] from first[i] and second[i]. Arrays of different lengths throw
        /// ArgumentException, and two empty arrays give an empty result.
        /// </summary>
        public static TResult[] Zip<TFirst, TSecond, TResult>(TFirst[] first, TSecond[] second, Func<TFirst, TSecond, TResult> resultCreator)
        {
            if (first.Length != second.Length)
            {
                throw new ArgumentException("Zip parameters must have the same size");
            }

            var result = new TResult[first.Length];
            for (var i = 0; i < first.Length; i++)
            {
                result[i] = resultCreator(first[i], second[i]);
            }

            return result;
        }

        /// <summary>
        /// Requires a non-empty user name and then a non-empty password, checked in that order. The
        /// domain is included only when one is given.
        /// </summary>
        public static NetworkCredential ToNetworkCredential(Credentials user)
        {
            if (String.IsNullOrEmpty(user.UserName))
            {
                throw new ErrorException(ErrorCode.USER_NAME_NOT_PROVIDED);
            }

            if (String.IsNullOrEmpty(user.Password))
            {
                throw new ErrorException(ErrorCode.USER_PASSWORD_NOT_PROVIDED);
            }

            return !String.IsNullOrEmpty(user.Domain) ?
                new NetworkCredential(user.UserName, user.Password, user.Domain) :
                new NetworkCredential(user.UserName, user.Password);
        }

        /// <summary>
        /// Copies the elements from start up to, but not including, end into a new array. A
        /// negative end counts from the back, so Slice(a, 0, -1) on five elements yields four.
        /// start is used as given; Slice(a, a.Length, a.Length) gives an empty array, while a start
        /// past end makes the length negative and the allocation throws.
        /// </summary>
        public static T[] Slice<T>(T[] source, int start, int end)
        {
            if (end < 0)
            {
                end = source.Length + end;
            }

            var length = end - start;
            var slice = new T[length];
            for (var i = 0; i < length; i++)
            {
                slice[i] = source[i + start];
            }

            return slice;
        }
    }
}
