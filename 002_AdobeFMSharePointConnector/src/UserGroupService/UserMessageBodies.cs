namespace Adobe.FM.SharePoint.Connector.UserGroupService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserCollectionFromGroupRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string groupName;
        
        public GetUserCollectionFromGroupRequestBody() {
        }
        
        public GetUserCollectionFromGroupRequestBody(string groupName) {
            this.groupName = groupName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserCollectionFromGroupResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetUserCollectionFromGroupResult;
        
        public GetUserCollectionFromGroupResponseBody() {
        }
        
        public GetUserCollectionFromGroupResponseBody(System.Xml.XmlElement GetUserCollectionFromGroupResult) {
            this.GetUserCollectionFromGroupResult = GetUserCollectionFromGroupResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserCollectionFromRoleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string roleName;
        
        public GetUserCollectionFromRoleRequestBody() {
        }
        
        public GetUserCollectionFromRoleRequestBody(string roleName) {
            this.roleName = roleName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserCollectionFromRoleResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetUserCollectionFromRoleResult;
        
        public GetUserCollectionFromRoleResponseBody() {
        }
        
        public GetUserCollectionFromRoleResponseBody(System.Xml.XmlElement GetUserCollectionFromRoleResult) {
            this.GetUserCollectionFromRoleResult = GetUserCollectionFromRoleResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserCollectionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement userLoginNamesXml;
        
        public GetUserCollectionRequestBody() {
        }
        
        public GetUserCollectionRequestBody(System.Xml.XmlElement userLoginNamesXml) {
            this.userLoginNamesXml = userLoginNamesXml;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserCollectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetUserCollectionResult;
        
        public GetUserCollectionResponseBody() {
        }
        
        public GetUserCollectionResponseBody(System.Xml.XmlElement GetUserCollectionResult) {
            this.GetUserCollectionResult = GetUserCollectionResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserInfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userLoginName;
        
        public GetUserInfoRequestBody() {
        }
        
        public GetUserInfoRequestBody(string userLoginName) {
            this.userLoginName = userLoginName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetUserInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetUserInfoResult;
        
        public GetUserInfoResponseBody() {
        }
        
        public GetUserInfoResponseBody(System.Xml.XmlElement GetUserInfoResult) {
            this.GetUserInfoResult = GetUserInfoResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class GetCurrentUserInfoRequestBody {
        
        public GetCurrentUserInfoRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class GetCurrentUserInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetCurrentUserInfoResult;
        
        public GetCurrentUserInfoResponseBody() {
        }
        
        public GetCurrentUserInfoResponseBody(System.Xml.XmlElement GetCurrentUserInfoResult) {
            this.GetCurrentUserInfoResult = GetCurrentUserInfoResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class AddUserToGroupRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string groupName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string userName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string userLoginName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string userEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string userNotes;
        
        public AddUserToGroupRequestBody() {
        }
        
        public AddUserToGroupRequestBody(string groupName, string userName, string userLoginName, string userEmail, string userNotes) {
            this.groupName = groupName;
            this.userName = userName;
            this.userLoginName = userLoginName;
            this.userEmail = userEmail;
            this.userNotes = userNotes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AddUserToGroupResponseBody {
        
        public AddUserToGroupResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class AddUserCollectionToGroupRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string groupName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement usersInfoXml;
        
        public AddUserCollectionToGroupRequestBody() {
        }
        
        public AddUserCollectionToGroupRequestBody(string groupName, System.Xml.XmlElement usersInfoXml) {
            this.groupName = groupName;
            this.usersInfoXml = usersInfoXml;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AddUserCollectionToGroupResponseBody {
        
        public AddUserCollectionToGroupResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class AddUserToRoleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string roleName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string userName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string userLoginName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string userEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string userNotes;
        
        public AddUserToRoleRequestBody() {
        }
        
        public AddUserToRoleRequestBody(string roleName, string userName, string userLoginName, string userEmail, string userNotes) {
            this.roleName = roleName;
            this.userName = userName;
            this.userLoginName = userLoginName;
            this.userEmail = userEmail;
            this.userNotes = userNotes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AddUserToRoleResponseBody {
        
        public AddUserToRoleResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class AddUserCollectionToRoleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string roleName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement usersInfoXml;
        
        public AddUserCollectionToRoleRequestBody() {
        }
        
        public AddUserCollectionToRoleRequestBody(string roleName, System.Xml.XmlElement usersInfoXml) {
            this.roleName = roleName;
            this.usersInfoXml = usersInfoXml;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AddUserCollectionToRoleResponseBody {
        
        public AddUserCollectionToRoleResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class UpdateUserInfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userLoginName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string userName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string userEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string userNotes;
        
        public UpdateUserInfoRequestBody() {
        }
        
        public UpdateUserInfoRequestBody(string userLoginName, string userName, string userEmail, string userNotes) {
            this.userLoginName = userLoginName;
            this.userName = userName;
            this.userEmail = userEmail;
            this.userNotes = userNotes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UpdateUserInfoResponseBody {
        
        public UpdateUserInfoResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class RemoveUserFromSiteRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userLoginName;
        
        public RemoveUserFromSiteRequestBody() {
        }
        
        public RemoveUserFromSiteRequestBody(string userLoginName) {
            this.userLoginName = userLoginName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RemoveUserFromSiteResponseBody {
        
        public RemoveUserFromSiteResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public class RemoveUserCollectionFromSiteRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement userLoginNamesXml;
        
        public RemoveUserCollectionFromSiteRequestBody() {
        }
        
        public RemoveUserCollectionFromSiteRequestBody(System.Xml.XmlElement userLoginNamesXml) {
            this.userLoginNamesXml = userLoginNamesXml;
        }
    }
}
