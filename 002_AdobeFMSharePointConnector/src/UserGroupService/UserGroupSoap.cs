namespace Adobe.FM.SharePoint.Connector.UserGroupService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", ConfigurationName="UserGroupService.UserGroupSoap")]
    public interface UserGroupSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserCollectionFromSite", ReplyAction="*")]
        GetUserCollectionFromSiteResponse GetUserCollectionFromSite(GetUserCollectionFromSiteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserCollectionFromWeb", ReplyAction="*")]
        GetUserCollectionFromWebResponse GetUserCollectionFromWeb(GetUserCollectionFromWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetAllUserCollectionFromWeb", ReplyAction="*")]
        GetAllUserCollectionFromWebResponse GetAllUserCollectionFromWeb(GetAllUserCollectionFromWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserCollectionFromGroup", ReplyAction="*")]
        GetUserCollectionFromGroupResponse GetUserCollectionFromGroup(GetUserCollectionFromGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserCollectionFromRole", ReplyAction="*")]
        GetUserCollectionFromRoleResponse GetUserCollectionFromRole(GetUserCollectionFromRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserCollection", ReplyAction="*")]
        GetUserCollectionResponse GetUserCollection(GetUserCollectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserInfo", ReplyAction="*")]
        GetUserInfoResponse GetUserInfo(GetUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetCurrentUserInfo", ReplyAction="*")]
        GetCurrentUserInfoResponse GetCurrentUserInfo(GetCurrentUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddUserToGroup", ReplyAction="*")]
        AddUserToGroupResponse AddUserToGroup(AddUserToGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddUserCollectionToGroup", ReplyAction="*")]
        AddUserCollectionToGroupResponse AddUserCollectionToGroup(AddUserCollectionToGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddUserToRole", ReplyAction="*")]
        AddUserToRoleResponse AddUserToRole(AddUserToRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddUserCollectionToRole", ReplyAction="*")]
        AddUserCollectionToRoleResponse AddUserCollectionToRole(AddUserCollectionToRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/UpdateUserInfo", ReplyAction="*")]
        UpdateUserInfoResponse UpdateUserInfo(UpdateUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserFromSite", ReplyAction="*")]
        RemoveUserFromSiteResponse RemoveUserFromSite(RemoveUserFromSiteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserCollectionFromSite", ReplyAction="*")]
        RemoveUserCollectionFromSiteResponse RemoveUserCollectionFromSite(RemoveUserCollectionFromSiteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserFromWeb", ReplyAction="*")]
        RemoveUserFromWebResponse RemoveUserFromWeb(RemoveUserFromWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserFromGroup", ReplyAction="*")]
        RemoveUserFromGroupResponse RemoveUserFromGroup(RemoveUserFromGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserCollectionFromGroup", ReplyAction="*")]
        RemoveUserCollectionFromGroupResponse RemoveUserCollectionFromGroup(RemoveUserCollectionFromGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserFromRole", ReplyAction="*")]
        RemoveUserFromRoleResponse RemoveUserFromRole(RemoveUserFromRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveUserCollectionFromRole", ReplyAction="*")]
        RemoveUserCollectionFromRoleResponse RemoveUserCollectionFromRole(RemoveUserCollectionFromRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetGroupCollectionFromSite", ReplyAction="*")]
        GetGroupCollectionFromSiteResponse GetGroupCollectionFromSite(GetGroupCollectionFromSiteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetGroupCollectionFromWeb", ReplyAction="*")]
        GetGroupCollectionFromWebResponse GetGroupCollectionFromWeb(GetGroupCollectionFromWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetGroupCollectionFromRole", ReplyAction="*")]
        GetGroupCollectionFromRoleResponse GetGroupCollectionFromRole(GetGroupCollectionFromRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetGroupCollectionFromUser", ReplyAction="*")]
        GetGroupCollectionFromUserResponse GetGroupCollectionFromUser(GetGroupCollectionFromUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetGroupCollection", ReplyAction="*")]
        GetGroupCollectionResponse GetGroupCollection(GetGroupCollectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetGroupInfo", ReplyAction="*")]
        GetGroupInfoResponse GetGroupInfo(GetGroupInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddGroup", ReplyAction="*")]
        AddGroupResponse AddGroup(AddGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddGroupToRole", ReplyAction="*")]
        AddGroupToRoleResponse AddGroupToRole(AddGroupToRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/UpdateGroupInfo", ReplyAction="*")]
        UpdateGroupInfoResponse UpdateGroupInfo(UpdateGroupInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveGroup", ReplyAction="*")]
        RemoveGroupResponse RemoveGroup(RemoveGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveGroupFromRole", ReplyAction="*")]
        RemoveGroupFromRoleResponse RemoveGroupFromRole(RemoveGroupFromRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRoleCollectionFromWeb", ReplyAction="*")]
        GetRoleCollectionFromWebResponse GetRoleCollectionFromWeb(GetRoleCollectionFromWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRoleCollectionFromGroup", ReplyAction="*")]
        GetRoleCollectionFromGroupResponse GetRoleCollectionFromGroup(GetRoleCollectionFromGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRoleCollectionFromUser", ReplyAction="*")]
        GetRoleCollectionFromUserResponse GetRoleCollectionFromUser(GetRoleCollectionFromUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRoleCollection", ReplyAction="*")]
        GetRoleCollectionResponse GetRoleCollection(GetRoleCollectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRoleInfo", ReplyAction="*")]
        GetRoleInfoResponse GetRoleInfo(GetRoleInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddRole", ReplyAction="*")]
        AddRoleResponse AddRole(AddRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/AddRoleDef", ReplyAction="*")]
        AddRoleDefResponse AddRoleDef(AddRoleDefRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/UpdateRoleInfo", ReplyAction="*")]
        UpdateRoleInfoResponse UpdateRoleInfo(UpdateRoleInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/UpdateRoleDefInfo", ReplyAction="*")]
        UpdateRoleDefInfoResponse UpdateRoleDefInfo(UpdateRoleDefInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/RemoveRole", ReplyAction="*")]
        RemoveRoleResponse RemoveRole(RemoveRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetUserLoginFromEmail", ReplyAction="*")]
        GetUserLoginFromEmailResponse GetUserLoginFromEmail(GetUserLoginFromEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRolesAndPermissionsForCurrentUser", ReplyAction="*")]
        GetRolesAndPermissionsForCurrentUserResponse GetRolesAndPermissionsForCurrentUser(GetRolesAndPermissionsForCurrentUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/directory/GetRolesAndPermissionsForSite", ReplyAction="*")]
        GetRolesAndPermissionsForSiteResponse GetRolesAndPermissionsForSite(GetRolesAndPermissionsForSiteRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromSiteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromSite")]
        public GetUserCollectionFromSiteRequestBody Body;
        
        public GetUserCollectionFromSiteRequest() {
        }
        
        public GetUserCollectionFromSiteRequest(GetUserCollectionFromSiteRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromSiteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromSiteResponse")]
        public GetUserCollectionFromSiteResponseBody Body;
        
        public GetUserCollectionFromSiteResponse() {
        }
        
        public GetUserCollectionFromSiteResponse(GetUserCollectionFromSiteResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetUserCollectionFromSiteRequestBody {
        
        public GetUserCollectionFromSiteRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetUserCollectionFromSiteResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetUserCollectionFromSiteResult;
        
        public GetUserCollectionFromSiteResponseBody() {
        }
        
        public GetUserCollectionFromSiteResponseBody(System.Xml.XmlElement GetUserCollectionFromSiteResult) {
            this.GetUserCollectionFromSiteResult = GetUserCollectionFromSiteResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromWeb")]
        public GetUserCollectionFromWebRequestBody Body;
        
        public GetUserCollectionFromWebRequest() {
        }
        
        public GetUserCollectionFromWebRequest(GetUserCollectionFromWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromWebResponse")]
        public GetUserCollectionFromWebResponseBody Body;
        
        public GetUserCollectionFromWebResponse() {
        }
        
        public GetUserCollectionFromWebResponse(GetUserCollectionFromWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetUserCollectionFromWebRequestBody {
        
        public GetUserCollectionFromWebRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetUserCollectionFromWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetUserCollectionFromWebResult;
        
        public GetUserCollectionFromWebResponseBody() {
        }
        
        public GetUserCollectionFromWebResponseBody(System.Xml.XmlElement GetUserCollectionFromWebResult) {
            this.GetUserCollectionFromWebResult = GetUserCollectionFromWebResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllUserCollectionFromWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetAllUserCollectionFromWeb")]
        public GetAllUserCollectionFromWebRequestBody Body;
        
        public GetAllUserCollectionFromWebRequest() {
        }
        
        public GetAllUserCollectionFromWebRequest(GetAllUserCollectionFromWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllUserCollectionFromWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetAllUserCollectionFromWebResponse")]
        public GetAllUserCollectionFromWebResponseBody Body;
        
        public GetAllUserCollectionFromWebResponse() {
        }
        
        public GetAllUserCollectionFromWebResponse(GetAllUserCollectionFromWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetAllUserCollectionFromWebRequestBody {
        
        public GetAllUserCollectionFromWebRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/")]
    public partial class GetAllUserCollectionFromWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetAllUserCollectionFromWebResult;
        
        public GetAllUserCollectionFromWebResponseBody() {
        }
        
        public GetAllUserCollectionFromWebResponseBody(System.Xml.XmlElement GetAllUserCollectionFromWebResult) {
            this.GetAllUserCollectionFromWebResult = GetAllUserCollectionFromWebResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromGroup")]
        public GetUserCollectionFromGroupRequestBody Body;
        
        public GetUserCollectionFromGroupRequest() {
        }
        
        public GetUserCollectionFromGroupRequest(GetUserCollectionFromGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromGroupResponse")]
        public GetUserCollectionFromGroupResponseBody Body;
        
        public GetUserCollectionFromGroupResponse() {
        }
        
        public GetUserCollectionFromGroupResponse(GetUserCollectionFromGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromRole")]
        public GetUserCollectionFromRoleRequestBody Body;
        
        public GetUserCollectionFromRoleRequest() {
        }
        
        public GetUserCollectionFromRoleRequest(GetUserCollectionFromRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionFromRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionFromRoleResponse")]
        public GetUserCollectionFromRoleResponseBody Body;
        
        public GetUserCollectionFromRoleResponse() {
        }
        
        public GetUserCollectionFromRoleResponse(GetUserCollectionFromRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollection")]
        public GetUserCollectionRequestBody Body;
        
        public GetUserCollectionRequest() {
        }
        
        public GetUserCollectionRequest(GetUserCollectionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserCollectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserCollectionResponse")]
        public GetUserCollectionResponseBody Body;
        
        public GetUserCollectionResponse() {
        }
        
        public GetUserCollectionResponse(GetUserCollectionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserInfo")]
        public GetUserInfoRequestBody Body;
        
        public GetUserInfoRequest() {
        }
        
        public GetUserInfoRequest(GetUserInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserInfoResponse")]
        public GetUserInfoResponseBody Body;
        
        public GetUserInfoResponse() {
        }
        
        public GetUserInfoResponse(GetUserInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCurrentUserInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetCurrentUserInfo")]
        public GetCurrentUserInfoRequestBody Body;
        
        public GetCurrentUserInfoRequest() {
        }
        
        public GetCurrentUserInfoRequest(GetCurrentUserInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCurrentUserInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetCurrentUserInfoResponse")]
        public GetCurrentUserInfoResponseBody Body;
        
        public GetCurrentUserInfoResponse() {
        }
        
        public GetCurrentUserInfoResponse(GetCurrentUserInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserToGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserToGroup")]
        public AddUserToGroupRequestBody Body;
        
        public AddUserToGroupRequest() {
        }
        
        public AddUserToGroupRequest(AddUserToGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserToGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserToGroupResponse")]
        public AddUserToGroupResponseBody Body;
        
        public AddUserToGroupResponse() {
        }
        
        public AddUserToGroupResponse(AddUserToGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserCollectionToGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserCollectionToGroup")]
        public AddUserCollectionToGroupRequestBody Body;
        
        public AddUserCollectionToGroupRequest() {
        }
        
        public AddUserCollectionToGroupRequest(AddUserCollectionToGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserCollectionToGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserCollectionToGroupResponse")]
        public AddUserCollectionToGroupResponseBody Body;
        
        public AddUserCollectionToGroupResponse() {
        }
        
        public AddUserCollectionToGroupResponse(AddUserCollectionToGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserToRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserToRole")]
        public AddUserToRoleRequestBody Body;
        
        public AddUserToRoleRequest() {
        }
        
        public AddUserToRoleRequest(AddUserToRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserToRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserToRoleResponse")]
        public AddUserToRoleResponseBody Body;
        
        public AddUserToRoleResponse() {
        }
        
        public AddUserToRoleResponse(AddUserToRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserCollectionToRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserCollectionToRole")]
        public AddUserCollectionToRoleRequestBody Body;
        
        public AddUserCollectionToRoleRequest() {
        }
        
        public AddUserCollectionToRoleRequest(AddUserCollectionToRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddUserCollectionToRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddUserCollectionToRoleResponse")]
        public AddUserCollectionToRoleResponseBody Body;
        
        public AddUserCollectionToRoleResponse() {
        }
        
        public AddUserCollectionToRoleResponse(AddUserCollectionToRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateUserInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateUserInfo")]
        public UpdateUserInfoRequestBody Body;
        
        public UpdateUserInfoRequest() {
        }
        
        public UpdateUserInfoRequest(UpdateUserInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateUserInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateUserInfoResponse")]
        public UpdateUserInfoResponseBody Body;
        
        public UpdateUserInfoResponse() {
        }
        
        public UpdateUserInfoResponse(UpdateUserInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromSiteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromSite")]
        public RemoveUserFromSiteRequestBody Body;
        
        public RemoveUserFromSiteRequest() {
        }
        
        public RemoveUserFromSiteRequest(RemoveUserFromSiteRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromSiteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromSiteResponse")]
        public RemoveUserFromSiteResponseBody Body;
        
        public RemoveUserFromSiteResponse() {
        }
        
        public RemoveUserFromSiteResponse(RemoveUserFromSiteResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserCollectionFromSiteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserCollectionFromSite")]
        public RemoveUserCollectionFromSiteRequestBody Body;
        
        public RemoveUserCollectionFromSiteRequest() {
        }
        
        public RemoveUserCollectionFromSiteRequest(RemoveUserCollectionFromSiteRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddGroupResponse")]
        public AddGroupResponseBody Body;
        
        public AddGroupResponse() {
        }
        
        public AddGroupResponse(AddGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddGroupToRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddGroupToRole")]
        public AddGroupToRoleRequestBody Body;
        
        public AddGroupToRoleRequest() {
        }
        
        public AddGroupToRoleRequest(AddGroupToRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddGroupToRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddGroupToRoleResponse")]
        public AddGroupToRoleResponseBody Body;
        
        public AddGroupToRoleResponse() {
        }
        
        public AddGroupToRoleResponse(AddGroupToRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateGroupInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateGroupInfo")]
        public UpdateGroupInfoRequestBody Body;
        
        public UpdateGroupInfoRequest() {
        }
        
        public UpdateGroupInfoRequest(UpdateGroupInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateGroupInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateGroupInfoResponse")]
        public UpdateGroupInfoResponseBody Body;
        
        public UpdateGroupInfoResponse() {
        }
        
        public UpdateGroupInfoResponse(UpdateGroupInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveGroup")]
        public RemoveGroupRequestBody Body;
        
        public RemoveGroupRequest() {
        }
        
        public RemoveGroupRequest(RemoveGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveGroupResponse")]
        public RemoveGroupResponseBody Body;
        
        public RemoveGroupResponse() {
        }
        
        public RemoveGroupResponse(RemoveGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveGroupFromRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveGroupFromRole")]
        public RemoveGroupFromRoleRequestBody Body;
        
        public RemoveGroupFromRoleRequest() {
        }
        
        public RemoveGroupFromRoleRequest(RemoveGroupFromRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveGroupFromRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveGroupFromRoleResponse")]
        public RemoveGroupFromRoleResponseBody Body;
        
        public RemoveGroupFromRoleResponse() {
        }
        
        public RemoveGroupFromRoleResponse(RemoveGroupFromRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionFromWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionFromWeb")]
        public GetRoleCollectionFromWebRequestBody Body;
        
        public GetRoleCollectionFromWebRequest() {
        }
        
        public GetRoleCollectionFromWebRequest(GetRoleCollectionFromWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionFromWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionFromWebResponse")]
        public GetRoleCollectionFromWebResponseBody Body;
        
        public GetRoleCollectionFromWebResponse() {
        }
        
        public GetRoleCollectionFromWebResponse(GetRoleCollectionFromWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionFromGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionFromGroup")]
        public GetRoleCollectionFromGroupRequestBody Body;
        
        public GetRoleCollectionFromGroupRequest() {
        }
        
        public GetRoleCollectionFromGroupRequest(GetRoleCollectionFromGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionFromGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionFromGroupResponse")]
        public GetRoleCollectionFromGroupResponseBody Body;
        
        public GetRoleCollectionFromGroupResponse() {
        }
        
        public GetRoleCollectionFromGroupResponse(GetRoleCollectionFromGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionFromUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionFromUser")]
        public GetRoleCollectionFromUserRequestBody Body;
        
        public GetRoleCollectionFromUserRequest() {
        }
        
        public GetRoleCollectionFromUserRequest(GetRoleCollectionFromUserRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionFromUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionFromUserResponse")]
        public GetRoleCollectionFromUserResponseBody Body;
        
        public GetRoleCollectionFromUserResponse() {
        }
        
        public GetRoleCollectionFromUserResponse(GetRoleCollectionFromUserResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollection")]
        public GetRoleCollectionRequestBody Body;
        
        public GetRoleCollectionRequest() {
        }
        
        public GetRoleCollectionRequest(GetRoleCollectionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleCollectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleCollectionResponse")]
        public GetRoleCollectionResponseBody Body;
        
        public GetRoleCollectionResponse() {
        }
        
        public GetRoleCollectionResponse(GetRoleCollectionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleInfo")]
        public GetRoleInfoRequestBody Body;
        
        public GetRoleInfoRequest() {
        }
        
        public GetRoleInfoRequest(GetRoleInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRoleInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRoleInfoResponse")]
        public GetRoleInfoResponseBody Body;
        
        public GetRoleInfoResponse() {
        }
        
        public GetRoleInfoResponse(GetRoleInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddRole")]
        public AddRoleRequestBody Body;
        
        public AddRoleRequest() {
        }
        
        public AddRoleRequest(AddRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddRoleResponse")]
        public AddRoleResponseBody Body;
        
        public AddRoleResponse() {
        }
        
        public AddRoleResponse(AddRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddRoleDefRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddRoleDef")]
        public AddRoleDefRequestBody Body;
        
        public AddRoleDefRequest() {
        }
        
        public AddRoleDefRequest(AddRoleDefRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddRoleDefResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddRoleDefResponse")]
        public AddRoleDefResponseBody Body;
        
        public AddRoleDefResponse() {
        }
        
        public AddRoleDefResponse(AddRoleDefResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRoleInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateRoleInfo")]
        public UpdateRoleInfoRequestBody Body;
        
        public UpdateRoleInfoRequest() {
        }
        
        public UpdateRoleInfoRequest(UpdateRoleInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRoleInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateRoleInfoResponse")]
        public UpdateRoleInfoResponseBody Body;
        
        public UpdateRoleInfoResponse() {
        }
        
        public UpdateRoleInfoResponse(UpdateRoleInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRoleDefInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateRoleDefInfo")]
        public UpdateRoleDefInfoRequestBody Body;
        
        public UpdateRoleDefInfoRequest() {
        }
        
        public UpdateRoleDefInfoRequest(UpdateRoleDefInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRoleDefInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="UpdateRoleDefInfoResponse")]
        public UpdateRoleDefInfoResponseBody Body;
        
        public UpdateRoleDefInfoResponse() {
        }
        
        public UpdateRoleDefInfoResponse(UpdateRoleDefInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveRole")]
        public RemoveRoleRequestBody Body;
        
        public RemoveRoleRequest() {
        }
        
        public RemoveRoleRequest(RemoveRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveRoleResponse")]
        public RemoveRoleResponseBody Body;
        
        public RemoveRoleResponse() {
        }
        
        public RemoveRoleResponse(RemoveRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserLoginFromEmailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserLoginFromEmail")]
        public GetUserLoginFromEmailRequestBody Body;
        
        public GetUserLoginFromEmailRequest() {
        }
        
        public GetUserLoginFromEmailRequest(GetUserLoginFromEmailRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserLoginFromEmailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetUserLoginFromEmailResponse")]
        public GetUserLoginFromEmailResponseBody Body;
        
        public GetUserLoginFromEmailResponse() {
        }
        
        public GetUserLoginFromEmailResponse(GetUserLoginFromEmailResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRolesAndPermissionsForCurrentUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRolesAndPermissionsForCurrentUser")]
        public GetRolesAndPermissionsForCurrentUserRequestBody Body;
        
        public GetRolesAndPermissionsForCurrentUserRequest() {
        }
        
        public GetRolesAndPermissionsForCurrentUserRequest(GetRolesAndPermissionsForCurrentUserRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRolesAndPermissionsForCurrentUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRolesAndPermissionsForCurrentUserResponse")]
        public GetRolesAndPermissionsForCurrentUserResponseBody Body;
        
        public GetRolesAndPermissionsForCurrentUserResponse() {
        }
        
        public GetRolesAndPermissionsForCurrentUserResponse(GetRolesAndPermissionsForCurrentUserResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRolesAndPermissionsForSiteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRolesAndPermissionsForSite")]
        public GetRolesAndPermissionsForSiteRequestBody Body;
        
        public GetRolesAndPermissionsForSiteRequest() {
        }
        
        public GetRolesAndPermissionsForSiteRequest(GetRolesAndPermissionsForSiteRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRolesAndPermissionsForSiteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetRolesAndPermissionsForSiteResponse")]
        public GetRolesAndPermissionsForSiteResponseBody Body;
        
        public GetRolesAndPermissionsForSiteResponse() {
        }
        
        public GetRolesAndPermissionsForSiteResponse(GetRolesAndPermissionsForSiteResponseBody Body) {
            this.Body = Body;
        }
    }

}
