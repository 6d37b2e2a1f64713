namespace Adobe.FM.SharePoint.Connector.SiteDataService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName="SiteDataService.SiteDataSoap")]
    public interface SiteDataSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/GetWeb", ReplyAction="*")]
        GetWebResponse GetWeb(GetWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/GetListCollection", ReplyAction="*")]
        GetListCollectionResponse GetListCollection(GetListCollectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/GetList", ReplyAction="*")]
        GetListResponse GetList(GetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/GetSiteAndWeb", ReplyAction="*")]
        GetSiteAndWebResponse GetSiteAndWeb(GetSiteAndWebRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetWeb")]
        public GetWebRequestBody Body;
        
        public GetWebRequest() {
        }
        
        public GetWebRequest(GetWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetWebResponse")]
        public GetWebResponseBody Body;
        
        public GetWebResponse() {
        }
        
        public GetWebResponse(GetWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebRequestBody {
        
        public GetWebRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public uint GetWebResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public _sWebMetadata sWebMetadata;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public _sWebWithTime[] vWebs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public _sListWithTime[] vLists;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public _sFPUrl[] vFPUrls;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string strRoles;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public ArrayOfString vRolesUsers;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public ArrayOfString vRolesGroups;
        
        public GetWebResponseBody() {
        }
        
        public GetWebResponseBody(uint GetWebResult, _sWebMetadata sWebMetadata, _sWebWithTime[] vWebs, _sListWithTime[] vLists, _sFPUrl[] vFPUrls, string strRoles, ArrayOfString vRolesUsers, ArrayOfString vRolesGroups) {
            this.GetWebResult = GetWebResult;
            this.sWebMetadata = sWebMetadata;
            this.vWebs = vWebs;
            this.vLists = vLists;
            this.vFPUrls = vFPUrls;
            this.strRoles = strRoles;
            this.vRolesUsers = vRolesUsers;
            this.vRolesGroups = vRolesGroups;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListCollectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetListCollection")]
        public GetListCollectionRequestBody Body;
        
        public GetListCollectionRequest() {
        }
        
        public GetListCollectionRequest(GetListCollectionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListCollectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetListCollectionResponse")]
        public GetListCollectionResponseBody Body;
        
        public GetListCollectionResponse() {
        }
        
        public GetListCollectionResponse(GetListCollectionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListCollectionRequestBody {
        
        public GetListCollectionRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListCollectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public uint GetListCollectionResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public _sList[] vLists;
        
        public GetListCollectionResponseBody() {
        }
        
        public GetListCollectionResponseBody(uint GetListCollectionResult, _sList[] vLists) {
            this.GetListCollectionResult = GetListCollectionResult;
            this.vLists = vLists;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetList")]
        public GetListRequestBody Body;
        
        public GetListRequest() {
        }
        
        public GetListRequest(GetListRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetListResponse")]
        public GetListResponseBody Body;
        
        public GetListResponse() {
        }
        
        public GetListResponse(GetListResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strListName;
        
        public GetListRequestBody() {
        }
        
        public GetListRequestBody(string strListName) {
            this.strListName = strListName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public uint GetListResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public _sListMetadata sListMetadata;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public _sProperty[] vProperties;
        
        public GetListResponseBody() {
        }
        
        public GetListResponseBody(uint GetListResult, _sListMetadata sListMetadata, _sProperty[] vProperties) {
            this.GetListResult = GetListResult;
            this.sListMetadata = sListMetadata;
            this.vProperties = vProperties;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSiteAndWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetSiteAndWeb")]
        public GetSiteAndWebRequestBody Body;
        
        public GetSiteAndWebRequest() {
        }
        
        public GetSiteAndWebRequest(GetSiteAndWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSiteAndWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetSiteAndWebResponse")]
        public GetSiteAndWebResponseBody Body;
        
        public GetSiteAndWebResponse() {
        }
        
        public GetSiteAndWebResponse(GetSiteAndWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetSiteAndWebRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strUrl;
        
        public GetSiteAndWebRequestBody() {
        }
        
        public GetSiteAndWebRequestBody(string strUrl) {
            this.strUrl = strUrl;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetSiteAndWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public uint GetSiteAndWebResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strSite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strWeb;
        
        public GetSiteAndWebResponseBody() {
        }
        
        public GetSiteAndWebResponseBody(uint GetSiteAndWebResult, string strSite, string strWeb) {
            this.GetSiteAndWebResult = GetSiteAndWebResult;
            this.strSite = strSite;
            this.strWeb = strWeb;
        }
    }

    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sWebMetadata", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sWebMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AuthorField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Author {
            get {
                return this.AuthorField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorField, value) != true)) {
                    this.AuthorField = value;
                    this.RaisePropertyChanged("Author");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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

    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sListWithTime", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sListWithTime : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InternalNameField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string InternalName {
            get {
                return this.InternalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalNameField, value) != true)) {
                    this.InternalNameField = value;
                    this.RaisePropertyChanged("InternalName");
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

    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sFPUrl", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sFPUrl : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string FPUrlField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string FPUrl {
            get {
                return this.FPUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.FPUrlField, value) != true)) {
                    this.FPUrlField = value;
                    this.RaisePropertyChanged("FPUrl");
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

    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sList", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sList : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InternalNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BaseTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BaseTemplateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DefaultViewUrlField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string InternalName {
            get {
                return this.InternalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalNameField, value) != true)) {
                    this.InternalNameField = value;
                    this.RaisePropertyChanged("InternalName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string BaseType {
            get {
                return this.BaseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseTypeField, value) != true)) {
                    this.BaseTypeField = value;
                    this.RaisePropertyChanged("BaseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string BaseTemplate {
            get {
                return this.BaseTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseTemplateField, value) != true)) {
                    this.BaseTemplateField = value;
                    this.RaisePropertyChanged("BaseTemplate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string DefaultViewUrl {
            get {
                return this.DefaultViewUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultViewUrlField, value) != true)) {
                    this.DefaultViewUrlField = value;
                    this.RaisePropertyChanged("DefaultViewUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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

    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="_sListMetadata", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sListMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BaseTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BaseTemplateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DefaultViewUrlField;
        
        private System.DateTime LastModifiedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AuthorField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string BaseType {
            get {
                return this.BaseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseTypeField, value) != true)) {
                    this.BaseTypeField = value;
                    this.RaisePropertyChanged("BaseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string BaseTemplate {
            get {
                return this.BaseTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseTemplateField, value) != true)) {
                    this.BaseTemplateField = value;
                    this.RaisePropertyChanged("BaseTemplate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string DefaultViewUrl {
            get {
                return this.DefaultViewUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultViewUrlField, value) != true)) {
                    this.DefaultViewUrlField = value;
                    this.RaisePropertyChanged("DefaultViewUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string Author {
            get {
                return this.AuthorField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorField, value) != true)) {
                    this.AuthorField = value;
                    this.RaisePropertyChanged("Author");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="_sProperty", Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class _sProperty : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SiteDataSoapClient : System.ServiceModel.ClientBase<SiteDataSoap>, SiteDataSoap {
        
        public SiteDataSoapClient() {
        }
        
        public SiteDataSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWebResponse SiteDataSoap.GetWeb(GetWebRequest request) {
            return base.Channel.GetWeb(request);
        }
        
        public uint GetWeb(out _sWebMetadata sWebMetadata, out _sWebWithTime[] vWebs, out _sListWithTime[] vLists, out _sFPUrl[] vFPUrls, out string strRoles, out ArrayOfString vRolesUsers, out ArrayOfString vRolesGroups) {
            GetWebRequest inValue = new GetWebRequest();
            inValue.Body = new GetWebRequestBody();
            GetWebResponse retVal = ((SiteDataSoap)(this)).GetWeb(inValue);
            sWebMetadata = retVal.Body.sWebMetadata;
            vWebs = retVal.Body.vWebs;
            vLists = retVal.Body.vLists;
            vFPUrls = retVal.Body.vFPUrls;
            strRoles = retVal.Body.strRoles;
            vRolesUsers = retVal.Body.vRolesUsers;
            vRolesGroups = retVal.Body.vRolesGroups;
            return retVal.Body.GetWebResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListCollectionResponse SiteDataSoap.GetListCollection(GetListCollectionRequest request) {
            return base.Channel.GetListCollection(request);
        }
        
        public uint GetListCollection(out _sList[] vLists) {
            GetListCollectionRequest inValue = new GetListCollectionRequest();
            inValue.Body = new GetListCollectionRequestBody();
            GetListCollectionResponse retVal = ((SiteDataSoap)(this)).GetListCollection(inValue);
            vLists = retVal.Body.vLists;
            return retVal.Body.GetListCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListResponse SiteDataSoap.GetList(GetListRequest request) {
            return base.Channel.GetList(request);
        }
        
        public uint GetList(string strListName, out _sListMetadata sListMetadata, out _sProperty[] vProperties) {
            GetListRequest inValue = new GetListRequest();
            inValue.Body = new GetListRequestBody();
            inValue.Body.strListName = strListName;
            GetListResponse retVal = ((SiteDataSoap)(this)).GetList(inValue);
            sListMetadata = retVal.Body.sListMetadata;
            vProperties = retVal.Body.vProperties;
            return retVal.Body.GetListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSiteAndWebResponse SiteDataSoap.GetSiteAndWeb(GetSiteAndWebRequest request) {
            return base.Channel.GetSiteAndWeb(request);
        }
        
        public uint GetSiteAndWeb(string strUrl, out string strSite, out string strWeb) {
            GetSiteAndWebRequest inValue = new GetSiteAndWebRequest();
            inValue.Body = new GetSiteAndWebRequestBody();
            inValue.Body.strUrl = strUrl;
            GetSiteAndWebResponse retVal = ((SiteDataSoap)(this)).GetSiteAndWeb(inValue);
            strSite = retVal.Body.strSite;
            strWeb = retVal.Body.strWeb;
            return retVal.Body.GetSiteAndWebResult;
        }
    }

}
