namespace Adobe.FM.SharePoint.Connector.UserGroupService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserCollectionFromSiteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserCollectionFromSiteResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromSiteResponseBody Body;

        public RemoveUserCollectionFromSiteResponse() {
        }

        public RemoveUserCollectionFromSiteResponse(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromSiteResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromWeb")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromWebRequestBody Body;

        public RemoveUserFromWebRequest() {
        }
        
        public RemoveUserFromWebRequest(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromWebResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromWebResponseBody Body;

        public RemoveUserFromWebResponse() {
        }

        public RemoveUserFromWebResponse(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromGroup")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromGroupRequestBody Body;

        public RemoveUserFromGroupRequest() {
        }
        
        public RemoveUserFromGroupRequest(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromGroupResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromGroupResponseBody Body;

        public RemoveUserFromGroupResponse() {
        }

        public RemoveUserFromGroupResponse(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserCollectionFromGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserCollectionFromGroup")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromGroupRequestBody Body;

        public RemoveUserCollectionFromGroupRequest() {
        }
        
        public RemoveUserCollectionFromGroupRequest(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromGroupRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserCollectionFromGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserCollectionFromGroupResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromGroupResponseBody Body;

        public RemoveUserCollectionFromGroupResponse() {
        }

        public RemoveUserCollectionFromGroupResponse(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromGroupResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromRole")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromRoleRequestBody Body;

        public RemoveUserFromRoleRequest() {
        }
        
        public RemoveUserFromRoleRequest(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserFromRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserFromRoleResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromRoleResponseBody Body;

        public RemoveUserFromRoleResponse() {
        }

        public RemoveUserFromRoleResponse(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserFromRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserCollectionFromRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserCollectionFromRole")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromRoleRequestBody Body;

        public RemoveUserCollectionFromRoleRequest() {
        }
        
        public RemoveUserCollectionFromRoleRequest(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveUserCollectionFromRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="RemoveUserCollectionFromRoleResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromRoleResponseBody Body;

        public RemoveUserCollectionFromRoleResponse() {
        }

        public RemoveUserCollectionFromRoleResponse(Adobe.FM.SharePoint.Connector.UserGroupService.RemoveUserCollectionFromRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromSiteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromSite")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromSiteRequestBody Body;
        
        public GetGroupCollectionFromSiteRequest() {
        }
        
        public GetGroupCollectionFromSiteRequest(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromSiteRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromSiteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromSiteResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromSiteResponseBody Body;

        public GetGroupCollectionFromSiteResponse() {
        }

        public GetGroupCollectionFromSiteResponse(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromSiteResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromWeb")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromWebRequestBody Body;
        
        public GetGroupCollectionFromWebRequest() {
        }
        
        public GetGroupCollectionFromWebRequest(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromWebResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromWebResponseBody Body;

        public GetGroupCollectionFromWebResponse() {
        }

        public GetGroupCollectionFromWebResponse(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromRole")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromRoleRequestBody Body;
        
        public GetGroupCollectionFromRoleRequest() {
        }
        
        public GetGroupCollectionFromRoleRequest(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromRoleRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromRoleResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromRoleResponseBody Body;

        public GetGroupCollectionFromRoleResponse() {
        }

        public GetGroupCollectionFromRoleResponse(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromRoleResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromUser")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromUserRequestBody Body;
        
        public GetGroupCollectionFromUserRequest() {
        }
        
        public GetGroupCollectionFromUserRequest(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromUserRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionFromUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionFromUserResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromUserResponseBody Body;

        public GetGroupCollectionFromUserResponse() {
        }

        public GetGroupCollectionFromUserResponse(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionFromUserResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollection")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionRequestBody Body;
        
        public GetGroupCollectionRequest() {
        }
        
        public GetGroupCollectionRequest(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupCollectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupCollectionResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionResponseBody Body;

        public GetGroupCollectionResponse() {
        }

        public GetGroupCollectionResponse(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupCollectionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupInfo")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupInfoRequestBody Body;
        
        public GetGroupInfoRequest() {
        }
        
        public GetGroupInfoRequest(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupInfoRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="GetGroupInfoResponse")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupInfoResponseBody Body;

        public GetGroupInfoResponse() {
        }

        public GetGroupInfoResponse(Adobe.FM.SharePoint.Connector.UserGroupService.GetGroupInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/directory/", Order=0, Name="AddGroup")]
        public Adobe.FM.SharePoint.Connector.UserGroupService.AddGroupRequestBody Body;

        public AddGroupRequest() {
        }
        
        public AddGroupRequest(Adobe.FM.SharePoint.Connector.UserGroupService.AddGroupRequestBody Body) {
            this.Body = Body;
        }
    }

}
