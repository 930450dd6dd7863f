namespace ComEwsAdapter.ExchangeWebService
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Web.Services.Protocols;
    using System;

    [XmlIncludeAttribute(typeof(GetFolderType))]
    [XmlIncludeAttribute(typeof(FindFolderType))]
    [XmlIncludeAttribute(typeof(CreateFolderType))]
    [XmlIncludeAttribute(typeof(FindItemType))]
    [XmlIncludeAttribute(typeof(SyncFolderItemsType))]
    [XmlIncludeAttribute(typeof(SyncFolderHierarchyType))]
    [XmlIncludeAttribute(typeof(GetItemType))]
    [XmlIncludeAttribute(typeof(ExportItemsType))]
    [XmlIncludeAttribute(typeof(ConvertIdType))]
    [XmlIncludeAttribute(typeof(UploadItemsType))]
    [XmlIncludeAttribute(typeof(GetUserPhotoType))]
    [XmlIncludeAttribute(typeof(CreateItemType))]
    [XmlIncludeAttribute(typeof(DeleteItemType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public abstract partial class BaseRequestType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class GetFolderType : BaseRequestType
    {
        private FolderResponseShapeType folderShapeField;
        
        private BaseFolderIdType[] folderIdsField;
        
        /// <remarks/>
        public FolderResponseShapeType FolderShape {
            get {
                return this.folderShapeField;
            }
            set {
                this.folderShapeField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseFolderIdType[] FolderIds {
            get {
                return this.folderIdsField;
            }
            set {
                this.folderIdsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FindFolderType : BaseRequestType
    {
        private FolderResponseShapeType folderShapeField;
        
        private BasePagingType itemField;
        
        private RestrictionType restrictionField;
        
        private BaseFolderIdType[] parentFolderIdsField;
        
        private FolderQueryTraversalType traversalField;
        
        /// <remarks/>
        public FolderResponseShapeType FolderShape {
            get {
                return this.folderShapeField;
            }
            set {
                this.folderShapeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("IndexedPageFolderView", typeof(IndexedPageViewType))]
        public BasePagingType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public RestrictionType Restriction {
            get {
                return this.restrictionField;
            }
            set {
                this.restrictionField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseFolderIdType[] ParentFolderIds {
            get {
                return this.parentFolderIdsField;
            }
            set {
                this.parentFolderIdsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public FolderQueryTraversalType Traversal {
            get {
                return this.traversalField;
            }
            set {
                this.traversalField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class CreateFolderType : BaseRequestType
    {
        private TargetFolderIdType parentFolderIdField;
        
        private BaseFolderType[] foldersField;
        
        /// <remarks/>
        public TargetFolderIdType ParentFolderId {
            get {
                return this.parentFolderIdField;
            }
            set {
                this.parentFolderIdField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("Folder", typeof(FolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("CalendarFolder", typeof(CalendarFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("ContactsFolder", typeof(ContactsFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("SearchFolder", typeof(SearchFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("TasksFolder", typeof(TasksFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseFolderType[] Folders {
            get {
                return this.foldersField;
            }
            set {
                this.foldersField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FindItemType : BaseRequestType
    {
        private ItemResponseShapeType itemShapeField;
        
        private BasePagingType itemField;
        
        private RestrictionType restrictionField;
        
        private BaseFolderIdType[] parentFolderIdsField;
        
        private ItemQueryTraversalType traversalField;
        
        /// <remarks/>
        public ItemResponseShapeType ItemShape {
            get {
                return this.itemShapeField;
            }
            set {
                this.itemShapeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("IndexedPageItemView", typeof(IndexedPageViewType))]
        public BasePagingType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public RestrictionType Restriction {
            get {
                return this.restrictionField;
            }
            set {
                this.restrictionField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseFolderIdType[] ParentFolderIds {
            get {
                return this.parentFolderIdsField;
            }
            set {
                this.parentFolderIdsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ItemQueryTraversalType Traversal {
            get {
                return this.traversalField;
            }
            set {
                this.traversalField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class SyncFolderItemsType : BaseRequestType
    {
        private ItemResponseShapeType itemShapeField;
        
        private TargetFolderIdType syncFolderIdField;
        
        private string syncStateField;
        
        private ItemIdType[] ignoreField;
        
        private int maxChangesReturnedField;
        
        private SyncFolderItemsScopeType syncScopeField;
        
        private bool syncScopeSpecifiedField;
        
        /// <remarks/>
        public ItemResponseShapeType ItemShape {
            get {
                return this.itemShapeField;
            }
            set {
                this.itemShapeField = value;
            }
        }
        
        /// <remarks/>
        public TargetFolderIdType SyncFolderId {
            get {
                return this.syncFolderIdField;
            }
            set {
                this.syncFolderIdField = value;
            }
        }
        
        /// <remarks/>
        public string SyncState {
            get {
                return this.syncStateField;
            }
            set {
                this.syncStateField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("ItemId", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public ItemIdType[] Ignore {
            get {
                return this.ignoreField;
            }
            set {
                this.ignoreField = value;
            }
        }
        
        /// <remarks/>
        public int MaxChangesReturned {
            get {
                return this.maxChangesReturnedField;
            }
            set {
                this.maxChangesReturnedField = value;
            }
        }
        
        /// <remarks/>
        public SyncFolderItemsScopeType SyncScope {
            get {
                return this.syncScopeField;
            }
            set {
                this.syncScopeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool SyncScopeSpecified {
            get {
                return this.syncScopeSpecifiedField;
            }
            set {
                this.syncScopeSpecifiedField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class SyncFolderHierarchyType : BaseRequestType
    {
        private FolderResponseShapeType folderShapeField;
        
        private TargetFolderIdType syncFolderIdField;
        
        private string syncStateField;
        
        /// <remarks/>
        public FolderResponseShapeType FolderShape {
            get {
                return this.folderShapeField;
            }
            set {
                this.folderShapeField = value;
            }
        }
        
        /// <remarks/>
        public TargetFolderIdType SyncFolderId {
            get {
                return this.syncFolderIdField;
            }
            set {
                this.syncFolderIdField = value;
            }
        }
        
        /// <remarks/>
        public string SyncState {
            get {
                return this.syncStateField;
            }
            set {
                this.syncStateField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class GetItemType : BaseRequestType
    {
        private ItemResponseShapeType itemShapeField;
        
        private BaseItemIdType[] itemIdsField;
        
        /// <remarks/>
        public ItemResponseShapeType ItemShape {
            get {
                return this.itemShapeField;
            }
            set {
                this.itemShapeField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("ItemId", typeof(ItemIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseItemIdType[] ItemIds {
            get {
                return this.itemIdsField;
            }
            set {
                this.itemIdsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ExportItemsType : BaseRequestType
    {
        private ItemIdType[] itemIdsField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("ItemId", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public ItemIdType[] ItemIds {
            get {
                return this.itemIdsField;
            }
            set {
                this.itemIdsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ConvertIdType : BaseRequestType
    {
        private AlternateIdBaseType[] sourceIdsField;
        
        private IdFormatType destinationFormatField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("AlternateId", typeof(AlternateIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("AlternatePublicFolderId", typeof(AlternatePublicFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("AlternatePublicFolderItemId", typeof(AlternatePublicFolderItemIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public AlternateIdBaseType[] SourceIds {
            get {
                return this.sourceIdsField;
            }
            set {
                this.sourceIdsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public IdFormatType DestinationFormat {
            get {
                return this.destinationFormatField;
            }
            set {
                this.destinationFormatField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class UploadItemsType : BaseRequestType
    {
        private UploadItemType[] itemsField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("Item", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public UploadItemType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class GetUserPhotoType : BaseRequestType
    {
        private string emailField;
        
        private UserPhotoSizeType sizeRequestedField;
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public UserPhotoSizeType SizeRequested {
            get {
                return this.sizeRequestedField;
            }
            set {
                this.sizeRequestedField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class CreateItemType : BaseRequestType
    {
        private NonEmptyArrayOfAllItemsType itemsField;
        
        private MessageDispositionType messageDispositionField;
        
        private bool messageDispositionSpecifiedField;
        
        /// <remarks/>
        public NonEmptyArrayOfAllItemsType Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public MessageDispositionType MessageDisposition {
            get {
                return this.messageDispositionField;
            }
            set {
                this.messageDispositionField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool MessageDispositionSpecified {
            get {
                return this.messageDispositionSpecifiedField;
            }
            set {
                this.messageDispositionSpecifiedField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class DeleteItemType : BaseRequestType
    {
        private BaseItemIdType[] itemIdsField;
        
        private DisposalType deleteTypeField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("ItemId", typeof(ItemIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseItemIdType[] ItemIds {
            get {
                return this.itemIdsField;
            }
            set {
                this.itemIdsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public DisposalType DeleteType {
            get {
                return this.deleteTypeField;
            }
            set {
                this.deleteTypeField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(GetFolderResponseType))]
    [XmlIncludeAttribute(typeof(FindFolderResponseType))]
    [XmlIncludeAttribute(typeof(CreateFolderResponseType))]
    [XmlIncludeAttribute(typeof(FindItemResponseType))]
    [XmlIncludeAttribute(typeof(SyncFolderItemsResponseType))]
    [XmlIncludeAttribute(typeof(SyncFolderHierarchyResponseType))]
    [XmlIncludeAttribute(typeof(GetItemResponseType))]
    [XmlIncludeAttribute(typeof(ExportItemsResponseType))]
    [XmlIncludeAttribute(typeof(ConvertIdResponseType))]
    [XmlIncludeAttribute(typeof(UploadItemsResponseType))]
    [XmlIncludeAttribute(typeof(CreateItemResponseType))]
    [XmlIncludeAttribute(typeof(DeleteItemResponseType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class BaseResponseMessageType
    {
        private ArrayOfResponseMessagesType responseMessagesField;
        
        /// <remarks/>
        public ArrayOfResponseMessagesType ResponseMessages {
            get {
                return this.responseMessagesField;
            }
            set {
                this.responseMessagesField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class GetFolderResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FindFolderResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class CreateFolderResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FindItemResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class SyncFolderItemsResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class SyncFolderHierarchyResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class GetItemResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ExportItemsResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ConvertIdResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class UploadItemsResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class CreateItemResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class DeleteItemResponseType : BaseResponseMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ArrayOfResponseMessagesType
    {
        private ResponseMessageType[] itemsField;
        
        private ItemsChoiceType3[] itemsElementNameField;
        
        /// <remarks/>
        [XmlElementAttribute("GetFolderResponseMessage", typeof(FolderInfoResponseMessageType))]
        [XmlElementAttribute("CreateFolderResponseMessage", typeof(FolderInfoResponseMessageType))]
        [XmlElementAttribute("FindFolderResponseMessage", typeof(FindFolderResponseMessageType))]
        [XmlElementAttribute("FindItemResponseMessage", typeof(FindItemResponseMessageType))]
        [XmlElementAttribute("SyncFolderItemsResponseMessage", typeof(SyncFolderItemsResponseMessageType))]
        [XmlElementAttribute("SyncFolderHierarchyResponseMessage", typeof(SyncFolderHierarchyResponseMessageType))]
        [XmlElementAttribute("GetItemResponseMessage", typeof(ItemInfoResponseMessageType))]
        [XmlElementAttribute("CreateItemResponseMessage", typeof(ItemInfoResponseMessageType))]
        [XmlElementAttribute("ExportItemsResponseMessage", typeof(ExportItemsResponseMessageType))]
        [XmlElementAttribute("ConvertIdResponseMessage", typeof(ConvertIdResponseMessageType))]
        [XmlElementAttribute("UploadItemsResponseMessage", typeof(UploadItemsResponseMessageType))]
        [XmlElementAttribute("DeleteItemResponseMessage", typeof(ResponseMessageType))]
        [XmlChoiceIdentifierAttribute("ItemsElementName")]
        public ResponseMessageType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("ItemsElementName")]
        [XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(ConvertIdResponseMessageType))]
    [XmlIncludeAttribute(typeof(ExportItemsResponseMessageType))]
    [XmlIncludeAttribute(typeof(FindFolderResponseMessageType))]
    [XmlIncludeAttribute(typeof(FindItemResponseMessageType))]
    [XmlIncludeAttribute(typeof(FolderInfoResponseMessageType))]
    [XmlIncludeAttribute(typeof(ItemInfoResponseMessageType))]
    [XmlIncludeAttribute(typeof(SyncFolderHierarchyResponseMessageType))]
    [XmlIncludeAttribute(typeof(SyncFolderItemsResponseMessageType))]
    [XmlIncludeAttribute(typeof(UploadItemsResponseMessageType))]
    [XmlIncludeAttribute(typeof(GetUserPhotoResponseMessageType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ResponseMessageType
    {
        private string messageTextField;
        
        private ResponseCodeType responseCodeField;
        
        private bool responseCodeSpecifiedField;
        
        private ResponseClassType responseClassField;
        
        /// <remarks/>
        public string MessageText {
            get {
                return this.messageTextField;
            }
            set {
                this.messageTextField = value;
            }
        }
        
        /// <remarks/>
        public ResponseCodeType ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ResponseCodeSpecified {
            get {
                return this.responseCodeSpecifiedField;
            }
            set {
                this.responseCodeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ResponseClassType ResponseClass {
            get {
                return this.responseClassField;
            }
            set {
                this.responseClassField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FolderInfoResponseMessageType : ResponseMessageType
    {
        private BaseFolderType[] foldersField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("Folder", typeof(FolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("CalendarFolder", typeof(CalendarFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("ContactsFolder", typeof(ContactsFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("SearchFolder", typeof(SearchFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        [XmlArrayItemAttribute("TasksFolder", typeof(TasksFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
        public BaseFolderType[] Folders {
            get {
                return this.foldersField;
            }
            set {
                this.foldersField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FindFolderResponseMessageType : ResponseMessageType
    {
        private FindFolderParentType rootFolderField;
        
        /// <remarks/>
        public FindFolderParentType RootFolder {
            get {
                return this.rootFolderField;
            }
            set {
                this.rootFolderField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class FindItemResponseMessageType : ResponseMessageType
    {
        private FindItemParentType rootFolderField;
        
        /// <remarks/>
        public FindItemParentType RootFolder {
            get {
                return this.rootFolderField;
            }
            set {
                this.rootFolderField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ItemInfoResponseMessageType : ResponseMessageType
    {
        private ArrayOfRealItemsType itemsField;
        
        /// <remarks/>
        public ArrayOfRealItemsType Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class SyncFolderItemsResponseMessageType : ResponseMessageType
    {
        private string syncStateField;
        
        private bool includesLastItemInRangeField;
        
        private bool includesLastItemInRangeSpecifiedField;
        
        private SyncFolderItemsChangesType changesField;
        
        /// <remarks/>
        public string SyncState {
            get {
                return this.syncStateField;
            }
            set {
                this.syncStateField = value;
            }
        }
        
        /// <remarks/>
        public bool IncludesLastItemInRange {
            get {
                return this.includesLastItemInRangeField;
            }
            set {
                this.includesLastItemInRangeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IncludesLastItemInRangeSpecified {
            get {
                return this.includesLastItemInRangeSpecifiedField;
            }
            set {
                this.includesLastItemInRangeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        public SyncFolderItemsChangesType Changes {
            get {
                return this.changesField;
            }
            set {
                this.changesField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class SyncFolderHierarchyResponseMessageType : ResponseMessageType
    {
        private string syncStateField;
        
        private bool includesLastFolderInRangeField;
        
        private bool includesLastFolderInRangeSpecifiedField;
        
        private SyncFolderHierarchyChangesType changesField;
        
        /// <remarks/>
        public string SyncState {
            get {
                return this.syncStateField;
            }
            set {
                this.syncStateField = value;
            }
        }
        
        /// <remarks/>
        public bool IncludesLastFolderInRange {
            get {
                return this.includesLastFolderInRangeField;
            }
            set {
                this.includesLastFolderInRangeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IncludesLastFolderInRangeSpecified {
            get {
                return this.includesLastFolderInRangeSpecifiedField;
            }
            set {
                this.includesLastFolderInRangeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        public SyncFolderHierarchyChangesType Changes {
            get {
                return this.changesField;
            }
            set {
                this.changesField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ExportItemsResponseMessageType : ResponseMessageType
    {
        private ItemIdType itemIdField;
        
        private byte[] dataField;
        
        /// <remarks/>
        public ItemIdType ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class ConvertIdResponseMessageType : ResponseMessageType
    {
        private AlternateIdBaseType alternateIdField;
        
        /// <remarks/>
        public AlternateIdBaseType AlternateId {
            get {
                return this.alternateIdField;
            }
            set {
                this.alternateIdField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class UploadItemsResponseMessageType : ResponseMessageType
    {
        private ItemIdType itemIdField;
        
        /// <remarks/>
        public ItemIdType ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    public partial class GetUserPhotoResponseMessageType : ResponseMessageType
    {
        private bool hasChangedField;
        
        private byte[] pictureDataField;
        
        /// <remarks/>
        public bool HasChanged {
            get {
                return this.hasChangedField;
            }
            set {
                this.hasChangedField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] PictureData {
            get {
                return this.pictureDataField;
            }
            set {
                this.pictureDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        GetFolderResponseMessage,
        
        /// <remarks/>
        CreateFolderResponseMessage,
        
        /// <remarks/>
        FindFolderResponseMessage,
        
        /// <remarks/>
        FindItemResponseMessage,
        
        /// <remarks/>
        SyncFolderItemsResponseMessage,
        
        /// <remarks/>
        SyncFolderHierarchyResponseMessage,
        
        /// <remarks/>
        GetItemResponseMessage,
        
        /// <remarks/>
        CreateItemResponseMessage,
        
        /// <remarks/>
        ExportItemsResponseMessage,
        
        /// <remarks/>
        ConvertIdResponseMessage,
        
        /// <remarks/>
        UploadItemsResponseMessage,
        
        /// <remarks/>
        DeleteItemResponseMessage,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ResponseClassType {
        
        /// <remarks/>
        Success,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ResponseCodeType {
        
        /// <remarks/>
        NoError,
        
        /// <remarks/>
        ErrorADUnavailable,
        
        /// <remarks/>
        ErrorFolderExists,
        
        /// <remarks/>
        ErrorFolderNotFound,
        
        /// <remarks/>
        ErrorInsufficientResources,
        
        /// <remarks/>
        ErrorInternalServerError,
        
        /// <remarks/>
        ErrorInternalServerTransientError,
        
        /// <remarks/>
        ErrorInvalidExchangeImpersonationHeaderData,
        
        /// <remarks/>
        ErrorInvalidIdMalformed,
        
        /// <remarks/>
        ErrorInvalidSyncStateData,
        
        /// <remarks/>
        ErrorItemNotFound,
        
        /// <remarks/>
        ErrorMailboxMoveInProgress,
        
        /// <remarks/>
        ErrorMailboxStoreUnavailable,
        
        /// <remarks/>
        ErrorNoApplicableProxyCASServersAvailable,
        
        /// <remarks/>
        ErrorNonExistentMailbox,
        
        /// <remarks/>
        ErrorNoRespondingCASInDestinationSite,
        
        /// <remarks/>
        ErrorNotDelegate,
        
        /// <remarks/>
        ErrorNotEnoughMemory,
        
        /// <remarks/>
        ErrorServerBusy,
        
        /// <remarks/>
        ErrorTimeoutExpired,
        
        /// <remarks/>
        ErrorTimeZone,
        
        /// <remarks/>
        ErrorTokenSerializationDenied,
        
        /// <remarks/>
        ErrorToFolderNotFound,
        
        /// <remarks/>
        ErrorTooManyObjectsOpened,
    }
}
