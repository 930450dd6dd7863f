namespace ComEwsAdapter.ExchangeWebService
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Web.Services.Protocols;
    using System;

    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    [XmlRootAttribute("ExchangeImpersonation", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
    public partial class ExchangeImpersonationType : SoapHeader
    {
        private ConnectingSIDType connectingSIDField;
        
        /// <remarks/>
        public ConnectingSIDType ConnectingSID {
            get {
                return this.connectingSIDField;
            }
            set {
                this.connectingSIDField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ConnectingSIDType
    {
        private object itemField;
        
        /// <remarks/>
        [XmlElementAttribute("PrimarySmtpAddress", typeof(PrimarySmtpAddressType))]
        [XmlElementAttribute("PrincipalName", typeof(PrincipalNameType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class PrimarySmtpAddressType
    {
        private string valueField;
        
        /// <remarks/>
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class PrincipalNameType
    {
        private string valueField;
        
        /// <remarks/>
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    [XmlRootAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
    public partial class RequestServerVersion : SoapHeader
    {
        private ExchangeVersionType versionField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ExchangeVersionType Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(FolderIdType))]
    [XmlIncludeAttribute(typeof(DistinguishedFolderIdType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class BaseFolderIdType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class FolderIdType : BaseFolderIdType
    {
        private string idField;
        
        private string changeKeyField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ChangeKey {
            get {
                return this.changeKeyField;
            }
            set {
                this.changeKeyField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class DistinguishedFolderIdType : BaseFolderIdType
    {
        private DistinguishedFolderIdNameType idField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public DistinguishedFolderIdNameType Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class TargetFolderIdType
    {
        private BaseFolderIdType itemField;
        
        /// <remarks/>
        [XmlElementAttribute("FolderId", typeof(FolderIdType))]
        [XmlElementAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType))]
        public BaseFolderIdType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(ItemIdType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class BaseItemIdType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ItemIdType : BaseItemIdType
    {
        private string idField;
        
        private string changeKeyField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ChangeKey {
            get {
                return this.changeKeyField;
            }
            set {
                this.changeKeyField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class FolderResponseShapeType
    {
        private DefaultShapeNamesType baseShapeField;
        
        private BasePathToElementType[] additionalPropertiesField;
        
        /// <remarks/>
        public DefaultShapeNamesType BaseShape {
            get {
                return this.baseShapeField;
            }
            set {
                this.baseShapeField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("FieldURI", typeof(PathToUnindexedFieldType), IsNullable=false)]
        [XmlArrayItemAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType), IsNullable=false)]
        public BasePathToElementType[] AdditionalProperties {
            get {
                return this.additionalPropertiesField;
            }
            set {
                this.additionalPropertiesField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ItemResponseShapeType
    {
        private DefaultShapeNamesType baseShapeField;
        
        private BasePathToElementType[] additionalPropertiesField;
        
        /// <remarks/>
        public DefaultShapeNamesType BaseShape {
            get {
                return this.baseShapeField;
            }
            set {
                this.baseShapeField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("FieldURI", typeof(PathToUnindexedFieldType), IsNullable=false)]
        [XmlArrayItemAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType), IsNullable=false)]
        public BasePathToElementType[] AdditionalProperties {
            get {
                return this.additionalPropertiesField;
            }
            set {
                this.additionalPropertiesField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(PathToUnindexedFieldType))]
    [XmlIncludeAttribute(typeof(PathToExtendedFieldType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class BasePathToElementType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class PathToUnindexedFieldType : BasePathToElementType
    {
        private UnindexedFieldURIType fieldURIField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public UnindexedFieldURIType FieldURI {
            get {
                return this.fieldURIField;
            }
            set {
                this.fieldURIField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class PathToExtendedFieldType : BasePathToElementType
    {
        private string propertyTagField;
        
        private MapiPropertyTypeType propertyTypeField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string PropertyTag {
            get {
                return this.propertyTagField;
            }
            set {
                this.propertyTagField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public MapiPropertyTypeType PropertyType {
            get {
                return this.propertyTypeField;
            }
            set {
                this.propertyTypeField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ExtendedPropertyType
    {
        private PathToExtendedFieldType extendedFieldURIField;
        
        private object itemField;
        
        /// <remarks/>
        public PathToExtendedFieldType ExtendedFieldURI {
            get {
                return this.extendedFieldURIField;
            }
            set {
                this.extendedFieldURIField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("Value", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class RestrictionType
    {
        private SearchExpressionType itemField;
        
        /// <remarks/>
        [XmlElementAttribute("Contains", typeof(ContainsExpressionType))]
        public SearchExpressionType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(ContainsExpressionType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class SearchExpressionType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ContainsExpressionType : SearchExpressionType
    {
        private BasePathToElementType itemField;
        
        private ConstantValueType constantField;
        
        private ContainmentModeType containmentModeField;
        
        private bool containmentModeSpecifiedField;
        
        private ContainmentComparisonType containmentComparisonField;
        
        private bool containmentComparisonSpecifiedField;
        
        /// <remarks/>
        [XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
        [XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
        public BasePathToElementType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public ConstantValueType Constant {
            get {
                return this.constantField;
            }
            set {
                this.constantField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ContainmentModeType ContainmentMode {
            get {
                return this.containmentModeField;
            }
            set {
                this.containmentModeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ContainmentModeSpecified {
            get {
                return this.containmentModeSpecifiedField;
            }
            set {
                this.containmentModeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ContainmentComparisonType ContainmentComparison {
            get {
                return this.containmentComparisonField;
            }
            set {
                this.containmentComparisonField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ContainmentComparisonSpecified {
            get {
                return this.containmentComparisonSpecifiedField;
            }
            set {
                this.containmentComparisonSpecifiedField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ConstantValueType
    {
        private string valueField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(IndexedPageViewType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class BasePagingType
    {
        private int maxEntriesReturnedField;
        
        private bool maxEntriesReturnedSpecifiedField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int MaxEntriesReturned {
            get {
                return this.maxEntriesReturnedField;
            }
            set {
                this.maxEntriesReturnedField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool MaxEntriesReturnedSpecified {
            get {
                return this.maxEntriesReturnedSpecifiedField;
            }
            set {
                this.maxEntriesReturnedSpecifiedField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class IndexedPageViewType : BasePagingType
    {
        private int offsetField;
        
        private IndexBasePointType basePointField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public IndexBasePointType BasePoint {
            get {
                return this.basePointField;
            }
            set {
                this.basePointField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(FolderType))]
    [XmlIncludeAttribute(typeof(CalendarFolderType))]
    [XmlIncludeAttribute(typeof(ContactsFolderType))]
    [XmlIncludeAttribute(typeof(SearchFolderType))]
    [XmlIncludeAttribute(typeof(TasksFolderType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class BaseFolderType
    {
        private FolderIdType folderIdField;
        
        private FolderIdType parentFolderIdField;
        
        private string folderClassField;
        
        private string displayNameField;
        
        private int totalCountField;
        
        private bool totalCountSpecifiedField;
        
        private int childFolderCountField;
        
        private bool childFolderCountSpecifiedField;
        
        private ExtendedPropertyType[] extendedPropertyField;
        
        /// <remarks/>
        public FolderIdType FolderId {
            get {
                return this.folderIdField;
            }
            set {
                this.folderIdField = value;
            }
        }
        
        /// <remarks/>
        public FolderIdType ParentFolderId {
            get {
                return this.parentFolderIdField;
            }
            set {
                this.parentFolderIdField = value;
            }
        }
        
        /// <remarks/>
        public string FolderClass {
            get {
                return this.folderClassField;
            }
            set {
                this.folderClassField = value;
            }
        }
        
        /// <remarks/>
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        /// <remarks/>
        public int TotalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool TotalCountSpecified {
            get {
                return this.totalCountSpecifiedField;
            }
            set {
                this.totalCountSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        public int ChildFolderCount {
            get {
                return this.childFolderCountField;
            }
            set {
                this.childFolderCountField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ChildFolderCountSpecified {
            get {
                return this.childFolderCountSpecifiedField;
            }
            set {
                this.childFolderCountSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("ExtendedProperty")]
        public ExtendedPropertyType[] ExtendedProperty {
            get {
                return this.extendedPropertyField;
            }
            set {
                this.extendedPropertyField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(SearchFolderType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class FolderType : BaseFolderType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class CalendarFolderType : BaseFolderType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ContactsFolderType : BaseFolderType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SearchFolderType : FolderType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class TasksFolderType : BaseFolderType
    {
    }
    
    [XmlIncludeAttribute(typeof(MessageType))]
    [XmlIncludeAttribute(typeof(MeetingMessageType))]
    [XmlIncludeAttribute(typeof(MeetingRequestMessageType))]
    [XmlIncludeAttribute(typeof(MeetingResponseMessageType))]
    [XmlIncludeAttribute(typeof(MeetingCancellationMessageType))]
    [XmlIncludeAttribute(typeof(CalendarItemType))]
    [XmlIncludeAttribute(typeof(ContactItemType))]
    [XmlIncludeAttribute(typeof(DistributionListType))]
    [XmlIncludeAttribute(typeof(PostItemType))]
    [XmlIncludeAttribute(typeof(TaskType))]
    [XmlIncludeAttribute(typeof(ForwardItemType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ItemType
    {
        private ItemIdType itemIdField;
        
        private FolderIdType parentFolderIdField;
        
        private int sizeField;
        
        private bool sizeSpecifiedField;
        
        private ExtendedPropertyType[] extendedPropertyField;
        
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
        public FolderIdType ParentFolderId {
            get {
                return this.parentFolderIdField;
            }
            set {
                this.parentFolderIdField = value;
            }
        }
        
        /// <remarks/>
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool SizeSpecified {
            get {
                return this.sizeSpecifiedField;
            }
            set {
                this.sizeSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("ExtendedProperty")]
        public ExtendedPropertyType[] ExtendedProperty {
            get {
                return this.extendedPropertyField;
            }
            set {
                this.extendedPropertyField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class MessageType : ItemType
    {
        private EmailAddressType[] toRecipientsField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("Mailbox", IsNullable=false)]
        public EmailAddressType[] ToRecipients {
            get {
                return this.toRecipientsField;
            }
            set {
                this.toRecipientsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class MeetingMessageType : MessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class MeetingRequestMessageType : MeetingMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class MeetingResponseMessageType : MeetingMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class MeetingCancellationMessageType : MeetingMessageType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class CalendarItemType : ItemType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ContactItemType : ItemType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class DistributionListType : ItemType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class PostItemType : ItemType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class TaskType : ItemType
    {
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ForwardItemType : MessageType
    {
        private ItemIdType referenceItemIdField;
        
        private BodyType newBodyContentField;
        
        /// <remarks/>
        public ItemIdType ReferenceItemId {
            get {
                return this.referenceItemIdField;
            }
            set {
                this.referenceItemIdField = value;
            }
        }
        
        /// <remarks/>
        public BodyType NewBodyContent {
            get {
                return this.newBodyContentField;
            }
            set {
                this.newBodyContentField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class BodyType
    {
        private BodyTypeType bodyType1Field;
        
        private string valueField;
        
        /// <remarks/>
        [XmlAttributeAttribute("BodyType")]
        public BodyTypeType BodyType1 {
            get {
                return this.bodyType1Field;
            }
            set {
                this.bodyType1Field = value;
            }
        }
        
        /// <remarks/>
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class EmailAddressType
    {
        private string emailAddressField;
        
        private MailboxTypeType mailboxTypeField;
        
        /// <remarks/>
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        /// <remarks/>
        public MailboxTypeType MailboxType {
            get {
                return this.mailboxTypeField;
            }
            set {
                this.mailboxTypeField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ArrayOfRealItemsType
    {
        private ItemType[] itemsField;
        
        /// <remarks/>
        [XmlElementAttribute("Item", typeof(ItemType))]
        [XmlElementAttribute("Message", typeof(MessageType))]
        [XmlElementAttribute("MeetingMessage", typeof(MeetingMessageType))]
        [XmlElementAttribute("MeetingRequest", typeof(MeetingRequestMessageType))]
        [XmlElementAttribute("MeetingResponse", typeof(MeetingResponseMessageType))]
        [XmlElementAttribute("MeetingCancellation", typeof(MeetingCancellationMessageType))]
        [XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
        [XmlElementAttribute("Contact", typeof(ContactItemType))]
        [XmlElementAttribute("DistributionList", typeof(DistributionListType))]
        [XmlElementAttribute("PostItem", typeof(PostItemType))]
        [XmlElementAttribute("Task", typeof(TaskType))]
        public ItemType[] Items {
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
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class NonEmptyArrayOfAllItemsType
    {
        private ItemType[] itemsField;
        
        /// <remarks/>
        [XmlElementAttribute("ForwardItem", typeof(ForwardItemType))]
        [XmlElementAttribute("Item", typeof(ItemType))]
        [XmlElementAttribute("Message", typeof(MessageType))]
        [XmlElementAttribute("MeetingMessage", typeof(MeetingMessageType))]
        [XmlElementAttribute("MeetingRequest", typeof(MeetingRequestMessageType))]
        [XmlElementAttribute("MeetingResponse", typeof(MeetingResponseMessageType))]
        [XmlElementAttribute("MeetingCancellation", typeof(MeetingCancellationMessageType))]
        [XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
        [XmlElementAttribute("Contact", typeof(ContactItemType))]
        [XmlElementAttribute("DistributionList", typeof(DistributionListType))]
        [XmlElementAttribute("PostItem", typeof(PostItemType))]
        [XmlElementAttribute("Task", typeof(TaskType))]
        public ItemType[] Items {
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
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class FindFolderParentType
    {
        private BaseFolderType[] foldersField;
        
        private int indexedPagingOffsetField;
        
        private bool includesLastItemInRangeField;
        
        private int totalItemsInViewField;
        
        /// <remarks/>
        [XmlArrayItemAttribute("Folder", typeof(FolderType), IsNullable=false)]
        [XmlArrayItemAttribute("CalendarFolder", typeof(CalendarFolderType), IsNullable=false)]
        [XmlArrayItemAttribute("ContactsFolder", typeof(ContactsFolderType), IsNullable=false)]
        [XmlArrayItemAttribute("SearchFolder", typeof(SearchFolderType), IsNullable=false)]
        [XmlArrayItemAttribute("TasksFolder", typeof(TasksFolderType), IsNullable=false)]
        public BaseFolderType[] Folders {
            get {
                return this.foldersField;
            }
            set {
                this.foldersField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int IndexedPagingOffset {
            get {
                return this.indexedPagingOffsetField;
            }
            set {
                this.indexedPagingOffsetField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool IncludesLastItemInRange {
            get {
                return this.includesLastItemInRangeField;
            }
            set {
                this.includesLastItemInRangeField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int TotalItemsInView {
            get {
                return this.totalItemsInViewField;
            }
            set {
                this.totalItemsInViewField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class FindItemParentType
    {
        private object itemField;
        
        private int indexedPagingOffsetField;
        
        private bool includesLastItemInRangeField;
        
        private int totalItemsInViewField;
        
        /// <remarks/>
        [XmlElementAttribute("Items", typeof(ArrayOfRealItemsType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int IndexedPagingOffset {
            get {
                return this.indexedPagingOffsetField;
            }
            set {
                this.indexedPagingOffsetField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool IncludesLastItemInRange {
            get {
                return this.includesLastItemInRangeField;
            }
            set {
                this.includesLastItemInRangeField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public int TotalItemsInView {
            get {
                return this.totalItemsInViewField;
            }
            set {
                this.totalItemsInViewField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderHierarchyChangesType
    {
        private object[] itemsField;
        
        private ItemsChoiceType1[] itemsElementNameField;
        
        /// <remarks/>
        [XmlElementAttribute("Create", typeof(SyncFolderHierarchyCreateOrUpdateType))]
        [XmlElementAttribute("Delete", typeof(SyncFolderHierarchyDeleteType))]
        [XmlElementAttribute("Update", typeof(SyncFolderHierarchyCreateOrUpdateType))]
        [XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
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
        public ItemsChoiceType1[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderHierarchyCreateOrUpdateType
    {
        private BaseFolderType itemField;
        
        /// <remarks/>
        [XmlElementAttribute("Folder", typeof(FolderType))]
        [XmlElementAttribute("CalendarFolder", typeof(CalendarFolderType))]
        [XmlElementAttribute("ContactsFolder", typeof(ContactsFolderType))]
        [XmlElementAttribute("SearchFolder", typeof(SearchFolderType))]
        [XmlElementAttribute("TasksFolder", typeof(TasksFolderType))]
        public BaseFolderType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderHierarchyDeleteType
    {
        private FolderIdType folderIdField;
        
        /// <remarks/>
        public FolderIdType FolderId {
            get {
                return this.folderIdField;
            }
            set {
                this.folderIdField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderItemsChangesType
    {
        private object[] itemsField;
        
        private ItemsChoiceType2[] itemsElementNameField;
        
        /// <remarks/>
        [XmlElementAttribute("Create", typeof(SyncFolderItemsCreateOrUpdateType))]
        [XmlElementAttribute("Delete", typeof(SyncFolderItemsDeleteType))]
        [XmlElementAttribute("ReadFlagChange", typeof(SyncFolderItemsReadFlagType))]
        [XmlElementAttribute("Update", typeof(SyncFolderItemsCreateOrUpdateType))]
        [XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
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
        public ItemsChoiceType2[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderItemsCreateOrUpdateType
    {
        private ItemType itemField;
        
        /// <remarks/>
        [XmlElementAttribute("Item", typeof(ItemType))]
        [XmlElementAttribute("Message", typeof(MessageType))]
        [XmlElementAttribute("MeetingMessage", typeof(MeetingMessageType))]
        [XmlElementAttribute("MeetingRequest", typeof(MeetingRequestMessageType))]
        [XmlElementAttribute("MeetingResponse", typeof(MeetingResponseMessageType))]
        [XmlElementAttribute("MeetingCancellation", typeof(MeetingCancellationMessageType))]
        [XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
        [XmlElementAttribute("Contact", typeof(ContactItemType))]
        [XmlElementAttribute("DistributionList", typeof(DistributionListType))]
        [XmlElementAttribute("PostItem", typeof(PostItemType))]
        [XmlElementAttribute("Task", typeof(TaskType))]
        public ItemType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderItemsDeleteType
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
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class SyncFolderItemsReadFlagType
    {
        private ItemIdType itemIdField;
        
        private bool isReadField;
        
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
        public bool IsRead {
            get {
                return this.isReadField;
            }
            set {
                this.isReadField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(AlternateIdType))]
    [XmlIncludeAttribute(typeof(AlternatePublicFolderIdType))]
    [XmlIncludeAttribute(typeof(AlternatePublicFolderItemIdType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public abstract partial class AlternateIdBaseType
    {
        private IdFormatType formatField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public IdFormatType Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class AlternateIdType : AlternateIdBaseType
    {
        private string idField;
        
        private string mailboxField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Mailbox {
            get {
                return this.mailboxField;
            }
            set {
                this.mailboxField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(AlternatePublicFolderItemIdType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class AlternatePublicFolderIdType : AlternateIdBaseType
    {
        private string folderIdField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string FolderId {
            get {
                return this.folderIdField;
            }
            set {
                this.folderIdField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class AlternatePublicFolderItemIdType : AlternatePublicFolderIdType
    {
        private string itemIdField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ItemId {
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
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class UploadItemType
    {
        private FolderIdType parentFolderIdField;
        
        private ItemIdType itemIdField;
        
        private byte[] dataField;
        
        private CreateActionType createActionField;
        
        private bool isAssociatedField;
        
        private bool isAssociatedSpecifiedField;
        
        /// <remarks/>
        public FolderIdType ParentFolderId {
            get {
                return this.parentFolderIdField;
            }
            set {
                this.parentFolderIdField = value;
            }
        }
        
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
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public CreateActionType CreateAction {
            get {
                return this.createActionField;
            }
            set {
                this.createActionField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool IsAssociated {
            get {
                return this.isAssociatedField;
            }
            set {
                this.isAssociatedField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IsAssociatedSpecified {
            get {
                return this.isAssociatedSpecifiedField;
            }
            set {
                this.isAssociatedSpecifiedField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public partial class ArrayOfTransitionsType
    {
        private string idField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ExchangeVersionType {
        
        /// <remarks/>
        Exchange2010_SP1,
        
        /// <remarks/>
        Exchange2016,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum DistinguishedFolderIdNameType {
        
        /// <remarks/>
        calendar,
        
        /// <remarks/>
        contacts,
        
        /// <remarks/>
        deleteditems,
        
        /// <remarks/>
        drafts,
        
        /// <remarks/>
        inbox,
        
        /// <remarks/>
        journal,
        
        /// <remarks/>
        notes,
        
        /// <remarks/>
        outbox,
        
        /// <remarks/>
        sentitems,
        
        /// <remarks/>
        tasks,
        
        /// <remarks/>
        msgfolderroot,
        
        /// <remarks/>
        publicfoldersroot,
        
        /// <remarks/>
        junkemail,
        
        /// <remarks/>
        recoverableitemsroot,
        
        /// <remarks/>
        archivemsgfolderroot,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum DefaultShapeNamesType {
        
        /// <remarks/>
        IdOnly,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum UnindexedFieldURIType {
        
        /// <remarks/>
        [XmlEnumAttribute("folder:ParentFolderId")]
        folderParentFolderId,
        
        /// <remarks/>
        [XmlEnumAttribute("folder:DisplayName")]
        folderDisplayName,
        
        /// <remarks/>
        [XmlEnumAttribute("folder:FolderClass")]
        folderFolderClass,
        
        /// <remarks/>
        [XmlEnumAttribute("folder:TotalCount")]
        folderTotalCount,
        
        /// <remarks/>
        [XmlEnumAttribute("folder:ChildFolderCount")]
        folderChildFolderCount,
        
        /// <remarks/>
        [XmlEnumAttribute("item:ParentFolderId")]
        itemParentFolderId,
        
        /// <remarks/>
        [XmlEnumAttribute("item:Size")]
        itemSize,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum MapiPropertyTypeType {
        
        /// <remarks/>
        Binary,
        
        /// <remarks/>
        Boolean,
        
        /// <remarks/>
        Long,
        
        /// <remarks/>
        SystemTime,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ContainmentModeType {
        
        /// <remarks/>
        FullString,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ContainmentComparisonType {
        
        /// <remarks/>
        IgnoreCase,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum IndexBasePointType {
        
        /// <remarks/>
        Beginning,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum FolderQueryTraversalType {
        
        /// <remarks/>
        Shallow,
        
        /// <remarks/>
        Deep,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ItemQueryTraversalType {
        
        /// <remarks/>
        Shallow,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum SyncFolderItemsScopeType {
        
        /// <remarks/>
        NormalItems,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum IdFormatType {
        
        /// <remarks/>
        EwsId,
        
        /// <remarks/>
        HexEntryId,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum CreateActionType {
        
        /// <remarks/>
        CreateNew,
        
        /// <remarks/>
        UpdateOrCreate,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum BodyTypeType {
        
        /// <remarks/>
        HTML,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum MailboxTypeType {
        
        /// <remarks/>
        Mailbox,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum MessageDispositionType {
        
        /// <remarks/>
        SendAndSaveCopy,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum DisposalType {
        
        /// <remarks/>
        HardDelete,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        
        /// <remarks/>
        Create,
        
        /// <remarks/>
        Delete,
        
        /// <remarks/>
        Update,
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IncludeInSchema=false)]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        Create,
        
        /// <remarks/>
        Delete,
        
        /// <remarks/>
        ReadFlagChange,
        
        /// <remarks/>
        Update,
    }
}
