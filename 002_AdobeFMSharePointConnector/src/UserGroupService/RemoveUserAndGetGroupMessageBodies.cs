namespace Adobe.FM.SharePoint.Connector.UserGroupService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RemoveUserCollectionFromSiteResponseBody {
        
        public RemoveUserCollectionFromSiteResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class RemoveUserFromWebRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userLoginName;
        
        public RemoveUserFromWebRequestBody() {
        }
        
        public RemoveUserFromWebRequestBody(string userLoginName) {
            this.userLoginName = userLoginName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RemoveUserFromWebResponseBody {
        
        public RemoveUserFromWebResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class RemoveUserFromGroupRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string groupName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string userLoginName;
        
        public RemoveUserFromGroupRequestBody() {
        }
        
        public RemoveUserFromGroupRequestBody(string groupName, string userLoginName) {
            this.groupName = groupName;
            this.userLoginName = userLoginName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RemoveUserFromGroupResponseBody {
        
        public RemoveUserFromGroupResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class RemoveUserCollectionFromGroupRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string groupName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement userLoginNamesXml;
        
        public RemoveUserCollectionFromGroupRequestBody() {
        }
        
        public RemoveUserCollectionFromGroupRequestBody(string groupName, System.Xml.XmlElement userLoginNamesXml) {
            this.groupName = groupName;
            this.userLoginNamesXml = userLoginNamesXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RemoveUserCollectionFromGroupResponseBody {
        
        public RemoveUserCollectionFromGroupResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class RemoveUserFromRoleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string roleName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string userLoginName;
        
        public RemoveUserFromRoleRequestBody() {
        }
        
        public RemoveUserFromRoleRequestBody(string roleName, string userLoginName) {
            this.roleName = roleName;
            this.userLoginName = userLoginName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RemoveUserFromRoleResponseBody {
        
        public RemoveUserFromRoleResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class RemoveUserCollectionFromRoleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string roleName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement userLoginNamesXml;
        
        public RemoveUserCollectionFromRoleRequestBody() {
        }
        
        public RemoveUserCollectionFromRoleRequestBody(string roleName, System.Xml.XmlElement userLoginNamesXml) {
            this.roleName = roleName;
            this.userLoginNamesXml = userLoginNamesXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class RemoveUserCollectionFromRoleResponseBody {
        
        public RemoveUserCollectionFromRoleResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetGroupCollectionFromSiteRequestBody {
        
        public GetGroupCollectionFromSiteRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionFromSiteResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetGroupCollectionFromSiteResult;
        
        public GetGroupCollectionFromSiteResponseBody() {
        }
        
        public GetGroupCollectionFromSiteResponseBody(System.Xml.XmlElement GetGroupCollectionFromSiteResult) {
            this.GetGroupCollectionFromSiteResult = GetGroupCollectionFromSiteResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetGroupCollectionFromWebRequestBody {
        
        public GetGroupCollectionFromWebRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionFromWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetGroupCollectionFromWebResult;
        
        public GetGroupCollectionFromWebResponseBody() {
        }
        
        public GetGroupCollectionFromWebResponseBody(System.Xml.XmlElement GetGroupCollectionFromWebResult) {
            this.GetGroupCollectionFromWebResult = GetGroupCollectionFromWebResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionFromRoleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string roleName;
        
        public GetGroupCollectionFromRoleRequestBody() {
        }
        
        public GetGroupCollectionFromRoleRequestBody(string roleName) {
            this.roleName = roleName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionFromRoleResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetGroupCollectionFromRoleResult;
        
        public GetGroupCollectionFromRoleResponseBody() {
        }
        
        public GetGroupCollectionFromRoleResponseBody(System.Xml.XmlElement GetGroupCollectionFromRoleResult) {
            this.GetGroupCollectionFromRoleResult = GetGroupCollectionFromRoleResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionFromUserRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userLoginName;
        
        public GetGroupCollectionFromUserRequestBody() {
        }
        
        public GetGroupCollectionFromUserRequestBody(string userLoginName) {
            this.userLoginName = userLoginName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionFromUserResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetGroupCollectionFromUserResult;
        
        public GetGroupCollectionFromUserResponseBody() {
        }
        
        public GetGroupCollectionFromUserResponseBody(System.Xml.XmlElement GetGroupCollectionFromUserResult) {
            this.GetGroupCollectionFromUserResult = GetGroupCollectionFromUserResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement groupNamesXml;
        
        public GetGroupCollectionRequestBody() {
        }
        
        public GetGroupCollectionRequestBody(System.Xml.XmlElement groupNamesXml) {
            this.groupNamesXml = groupNamesXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupCollectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetGroupCollectionResult;
        
        public GetGroupCollectionResponseBody() {
        }
        
        public GetGroupCollectionResponseBody(System.Xml.XmlElement GetGroupCollectionResult) {
            this.GetGroupCollectionResult = GetGroupCollectionResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupInfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string groupName;
        
        public GetGroupInfoRequestBody() {
        }
        
        public GetGroupInfoRequestBody(string groupName) {
            this.groupName = groupName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetGroupInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetGroupInfoResult;
        
        public GetGroupInfoResponseBody() {
        }
        
        public GetGroupInfoResponseBody(System.Xml.XmlElement GetGroupInfoResult) {
            this.GetGroupInfoResult = GetGroupInfoResult;
        }
    }
}
