namespace ComEwsAdapter.ExchangeWebService
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;

    [GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    [XmlRootAttribute("TimeZoneContext", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
    public partial class TimeZoneContextType : SoapHeader
    {
        private TimeZoneDefinitionType timeZoneDefinitionField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public TimeZoneDefinitionType TimeZoneDefinition {
            get {
                return this.timeZoneDefinitionField;
            }
            set {
                this.timeZoneDefinitionField = value;
            }
        }
        
        /// <remarks/>
        [XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
