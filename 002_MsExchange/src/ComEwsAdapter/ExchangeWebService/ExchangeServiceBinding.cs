namespace ComEwsAdapter.ExchangeWebService
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Web.Services.Protocols;
    using System;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ExchangeServiceBinding", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
    [XmlIncludeAttribute(typeof(BaseRequestType))]
    [XmlIncludeAttribute(typeof(BaseResponseMessageType))]
    public partial class ExchangeServiceBinding : SoapHttpClientProtocol
    {
        private ExchangeImpersonationType exchangeImpersonationField;
        
        private RequestServerVersion requestServerVersionValueField;
        
        private System.Threading.SendOrPostCallback SyncFolderItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadItemsOperationCompleted;
        
        /// <remarks/>
        public ExchangeServiceBinding() {
        }
        
        public ExchangeImpersonationType ExchangeImpersonation {
            get {
                return this.exchangeImpersonationField;
            }
            set {
                this.exchangeImpersonationField = value;
            }
        }
        
        public RequestServerVersion RequestServerVersionValue {
            get {
                return this.requestServerVersionValueField;
            }
            set {
                this.requestServerVersionValueField = value;
            }
        }
        
        /// <remarks/>
        public event SyncFolderItemsCompletedEventHandler SyncFolderItemsCompleted;
        
        /// <remarks/>
        public event ExportItemsCompletedEventHandler ExportItemsCompleted;
        
        /// <remarks/>
        public event UploadItemsCompletedEventHandler UploadItemsCompleted;
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/CreateFolder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("CreateFolderResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public CreateFolderResponseType CreateFolder([XmlElementAttribute("CreateFolder", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] CreateFolderType CreateFolder1) {
            object[] results = this.Invoke("CreateFolder", new object[] {
                        CreateFolder1});
            return ((CreateFolderResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/FindFolder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("FindFolderResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public FindFolderResponseType FindFolder([XmlElementAttribute("FindFolder", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] FindFolderType FindFolder1) {
            object[] results = this.Invoke("FindFolder", new object[] {
                        FindFolder1});
            return ((FindFolderResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/FindItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("FindItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public FindItemResponseType FindItem([XmlElementAttribute("FindItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] FindItemType FindItem1) {
            object[] results = this.Invoke("FindItem", new object[] {
                        FindItem1});
            return ((FindItemResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/SyncFolderItems", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("SyncFolderItemsResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public SyncFolderItemsResponseType SyncFolderItems([XmlElementAttribute("SyncFolderItems", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] SyncFolderItemsType SyncFolderItems1) {
            object[] results = this.Invoke("SyncFolderItems", new object[] {
                        SyncFolderItems1});
            return ((SyncFolderItemsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void SyncFolderItemsAsync(SyncFolderItemsType SyncFolderItems1, object userState) {
            if ((this.SyncFolderItemsOperationCompleted == null)) {
                this.SyncFolderItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncFolderItemsOperationCompleted);
            }
            this.InvokeAsync("SyncFolderItems", new object[] {
                        SyncFolderItems1}, this.SyncFolderItemsOperationCompleted, userState);
        }
        
        private void OnSyncFolderItemsOperationCompleted(object arg) {
            if ((this.SyncFolderItemsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SyncFolderItemsCompleted(this, new SyncFolderItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/SyncFolderHierarchy", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("SyncFolderHierarchyResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public SyncFolderHierarchyResponseType SyncFolderHierarchy([XmlElementAttribute("SyncFolderHierarchy", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] SyncFolderHierarchyType SyncFolderHierarchy1) {
            object[] results = this.Invoke("SyncFolderHierarchy", new object[] {
                        SyncFolderHierarchy1});
            return ((SyncFolderHierarchyResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/GetFolder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("GetFolderResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public GetFolderResponseType GetFolder([XmlElementAttribute("GetFolder", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] GetFolderType GetFolder1) {
            object[] results = this.Invoke("GetFolder", new object[] {
                        GetFolder1});
            return ((GetFolderResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/GetItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("GetItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public GetItemResponseType GetItem([XmlElementAttribute("GetItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] GetItemType GetItem1) {
            object[] results = this.Invoke("GetItem", new object[] {
                        GetItem1});
            return ((GetItemResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/ExportItems", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("ExportItemsResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public ExportItemsResponseType ExportItems([XmlElementAttribute("ExportItems", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] ExportItemsType ExportItems1) {
            object[] results = this.Invoke("ExportItems", new object[] {
                        ExportItems1});
            return ((ExportItemsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void ExportItemsAsync(ExportItemsType ExportItems1, object userState) {
            if ((this.ExportItemsOperationCompleted == null)) {
                this.ExportItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportItemsOperationCompleted);
            }
            this.InvokeAsync("ExportItems", new object[] {
                        ExportItems1}, this.ExportItemsOperationCompleted, userState);
        }
        
        private void OnExportItemsOperationCompleted(object arg) {
            if ((this.ExportItemsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ExportItemsCompleted(this, new ExportItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/ConvertId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("ConvertIdResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public ConvertIdResponseType ConvertId([XmlElementAttribute("ConvertId", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] ConvertIdType ConvertId1) {
            object[] results = this.Invoke("ConvertId", new object[] {
                        ConvertId1});
            return ((ConvertIdResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/UploadItems", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("UploadItemsResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public UploadItemsResponseType UploadItems([XmlElementAttribute("UploadItems", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] UploadItemsType UploadItems1) {
            object[] results = this.Invoke("UploadItems", new object[] {
                        UploadItems1});
            return ((UploadItemsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void UploadItemsAsync(UploadItemsType UploadItems1, object userState) {
            if ((this.UploadItemsOperationCompleted == null)) {
                this.UploadItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadItemsOperationCompleted);
            }
            this.InvokeAsync("UploadItems", new object[] {
                        UploadItems1}, this.UploadItemsOperationCompleted, userState);
        }
        
        private void OnUploadItemsOperationCompleted(object arg) {
            if ((this.UploadItemsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UploadItemsCompleted(this, new UploadItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/GetUserPhoto", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("GetUserPhotoResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public GetUserPhotoResponseMessageType GetUserPhoto([XmlElementAttribute("GetUserPhoto", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] GetUserPhotoType GetUserPhoto1) {
            object[] results = this.Invoke("GetUserPhoto", new object[] {
                        GetUserPhoto1});
            return ((GetUserPhotoResponseMessageType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/CreateItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("CreateItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public CreateItemResponseType CreateItem([XmlElementAttribute("CreateItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] CreateItemType CreateItem1) {
            object[] results = this.Invoke("CreateItem", new object[] {
                        CreateItem1});
            return ((CreateItemResponseType)(results[0]));
        }
        
        /// <remarks/>
        [SoapHeaderAttribute("ExchangeImpersonation")]
        [SoapHeaderAttribute("RequestServerVersionValue")]
        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/DeleteItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("DeleteItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
        public DeleteItemResponseType DeleteItem([XmlElementAttribute("DeleteItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] DeleteItemType DeleteItem1) {
            object[] results = this.Invoke("DeleteItem", new object[] {
                        DeleteItem1});
            return ((DeleteItemResponseType)(results[0]));
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void SyncFolderItemsCompletedEventHandler(object sender, SyncFolderItemsCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void ExportItemsCompletedEventHandler(object sender, ExportItemsCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class SyncFolderItemsCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SyncFolderItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SyncFolderItemsResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SyncFolderItemsResponseType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class ExportItemsCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ExportItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ExportItemsResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ExportItemsResponseType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UploadItemsCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UploadItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public UploadItemsResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((UploadItemsResponseType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UninstallAppCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UninstallAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UnpinTeamMailboxCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UnpinTeamMailboxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UnsubscribeCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UnsubscribeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateDelegateCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateDelegateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateExtensionUsageCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateExtensionUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateFolderCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateInboxRulesCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateInboxRulesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateItemCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateItemInRecoverableItemsCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateItemInRecoverableItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateMeetingInstanceCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateMeetingInstanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateMeetingSpaceCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateMeetingSpaceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UpdateUserConfigurationCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateUserConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}
