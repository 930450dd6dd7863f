namespace ComEwsAdapter.ExchangeWebService {
    using System.Web.Services;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.Flags()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum WarmupOptionsType {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        Suggestions = 2,
        
        /// <remarks/>
        Results = 4,
        
        /// <remarks/>
        All = 8,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum UserPhotoTypeType {
        
        /// <remarks/>
        UserPhoto,
        
        /// <remarks/>
        ProfileHeaderPhoto,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum UserPhotoSizeType {
        
        /// <remarks/>
        HR48x48,
        
        /// <remarks/>
        HR64x64,
        
        /// <remarks/>
        HR96x96,
        
        /// <remarks/>
        HR120x120,
        
        /// <remarks/>
        HR240x240,
        
        /// <remarks/>
        HR360x360,
        
        /// <remarks/>
        HR432x432,
        
        /// <remarks/>
        HR504x504,
        
        /// <remarks/>
        HR648x648,
        
        /// <remarks/>
        HR1024xN,
        
        /// <remarks/>
        HR1920xN,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum UserConfigurationDictionaryObjectTypesType {
        
        /// <remarks/>
        DateTime,
        
        /// <remarks/>
        Boolean,
        
        /// <remarks/>
        Byte,
        
        /// <remarks/>
        String,
        
        /// <remarks/>
        Integer32,
        
        /// <remarks/>
        UnsignedInteger32,
        
        /// <remarks/>
        Integer64,
        
        /// <remarks/>
        UnsignedInteger64,
        
        /// <remarks/>
        StringArray,
        
        /// <remarks/>
        ByteArray,
    }
    
    /// <remarks/>
    [System.Flags()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum UserConfigurationPropertyType {
        
        /// <remarks/>
        Id = 1,
        
        /// <remarks/>
        Dictionary = 2,
        
        /// <remarks/>
        XmlData = 4,
        
        /// <remarks/>
        BinaryData = 8,
        
        /// <remarks/>
        All = 16,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum ViewFilterType {
        
        /// <remarks/>
        All,
        
        /// <remarks/>
        Flagged,
        
        /// <remarks/>
        HasAttachment,
        
        /// <remarks/>
        ToOrCcMe,
        
        /// <remarks/>
        Unread,
        
        /// <remarks/>
        TaskActive,
        
        /// <remarks/>
        TaskOverdue,
        
        /// <remarks/>
        TaskCompleted,
        
        /// <remarks/>
        NoClutter,
        
        /// <remarks/>
        Clutter,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UninstallAppCompletedEventHandler(object sender, UninstallAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UnpinTeamMailboxCompletedEventHandler(object sender, UnpinTeamMailboxCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UnsubscribeCompletedEventHandler(object sender, UnsubscribeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateDelegateCompletedEventHandler(object sender, UpdateDelegateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateExtensionUsageCompletedEventHandler(object sender, UpdateExtensionUsageCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateFolderCompletedEventHandler(object sender, UpdateFolderCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateInboxRulesCompletedEventHandler(object sender, UpdateInboxRulesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateItemCompletedEventHandler(object sender, UpdateItemCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateItemInRecoverableItemsCompletedEventHandler(object sender, UpdateItemInRecoverableItemsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateMeetingInstanceCompletedEventHandler(object sender, UpdateMeetingInstanceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateMeetingSpaceCompletedEventHandler(object sender, UpdateMeetingSpaceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UpdateUserConfigurationCompletedEventHandler(object sender, UpdateUserConfigurationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void UploadItemsCompletedEventHandler(object sender, UploadItemsCompletedEventArgs e);
}
