namespace Adobe.FM.SharePoint.Connector.SiteDataService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://schemas.microsoft.com/sharepoint/soap/", ItemName="string")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sSiteMetadata", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sSiteMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime LastModifiedField;
        
        private System.DateTime LastModifiedForceRecrawlField;
        
        private bool SmallSiteField;

        [System.Runtime.Serialization.OptionalField()]
        private string PortalUrlField;

        [System.Runtime.Serialization.OptionalField()]
        private string UserProfileGUIDField;

        private bool ValidSecurityInfoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime LastModified {
            get {
                return this.LastModifiedField;
            }
            set {
                if ((this.LastModifiedField.Equals(value) != true)) {
                    this.LastModifiedField = value;
                    this.RaisePropertyChanged("LastModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime LastModifiedForceRecrawl {
            get {
                return this.LastModifiedForceRecrawlField;
            }
            set {
                if ((this.LastModifiedForceRecrawlField.Equals(value) != true)) {
                    this.LastModifiedForceRecrawlField = value;
                    this.RaisePropertyChanged("LastModifiedForceRecrawl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool SmallSite {
            get {
                return this.SmallSiteField;
            }
            set {
                if ((this.SmallSiteField.Equals(value) != true)) {
                    this.SmallSiteField = value;
                    this.RaisePropertyChanged("SmallSite");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string PortalUrl {
            get {
                return this.PortalUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.PortalUrlField, value) != true)) {
                    this.PortalUrlField = value;
                    this.RaisePropertyChanged("PortalUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string UserProfileGUID {
            get {
                return this.UserProfileGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.UserProfileGUIDField, value) != true)) {
                    this.UserProfileGUIDField = value;
                    this.RaisePropertyChanged("UserProfileGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool ValidSecurityInfo {
            get {
                return this.ValidSecurityInfoField;
            }
            set {
                if ((this.ValidSecurityInfoField.Equals(value) != true)) {
                    this.ValidSecurityInfoField = value;
                    this.RaisePropertyChanged("ValidSecurityInfo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sWebWithTime", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sWebWithTime : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UrlField;
        
        private System.DateTime LastModifiedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                if ((object.ReferenceEquals(this.UrlField, value) != true)) {
                    this.UrlField = value;
                    this.RaisePropertyChanged("Url");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.DateTime LastModified {
            get {
                return this.LastModifiedField;
            }
            set {
                if ((this.LastModifiedField.Equals(value) != true)) {
                    this.LastModifiedField = value;
                    this.RaisePropertyChanged("LastModified");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
