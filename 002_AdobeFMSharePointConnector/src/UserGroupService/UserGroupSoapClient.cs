namespace Adobe.FM.SharePoint.Connector.UserGroupService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UserGroupSoapClient : System.ServiceModel.ClientBase<UserGroupSoap>, UserGroupSoap
    {
        
        public UserGroupSoapClient()
        {
        }

        public UserGroupSoapClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public UserGroupSoapClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public UserGroupSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public UserGroupSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserCollectionFromSiteResponse UserGroupSoap.GetUserCollectionFromSite(GetUserCollectionFromSiteRequest request)
        {
            return base.Channel.GetUserCollectionFromSite(request);
        }
        
        public System.Xml.XmlElement GetUserCollectionFromSite()
        {
            GetUserCollectionFromSiteRequest inValue = new GetUserCollectionFromSiteRequest();
            inValue.Body = new GetUserCollectionFromSiteRequestBody();
            GetUserCollectionFromSiteResponse retVal = ((UserGroupSoap)(this)).GetUserCollectionFromSite(inValue);
            return retVal.Body.GetUserCollectionFromSiteResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserCollectionFromWebResponse UserGroupSoap.GetUserCollectionFromWeb(GetUserCollectionFromWebRequest request)
        {
            return base.Channel.GetUserCollectionFromWeb(request);
        }
        
        public System.Xml.XmlElement GetUserCollectionFromWeb()
        {
            GetUserCollectionFromWebRequest inValue = new GetUserCollectionFromWebRequest();
            inValue.Body = new GetUserCollectionFromWebRequestBody();
            GetUserCollectionFromWebResponse retVal = ((UserGroupSoap)(this)).GetUserCollectionFromWeb(inValue);
            return retVal.Body.GetUserCollectionFromWebResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllUserCollectionFromWebResponse UserGroupSoap.GetAllUserCollectionFromWeb(GetAllUserCollectionFromWebRequest request)
        {
            return base.Channel.GetAllUserCollectionFromWeb(request);
        }
        
        public System.Xml.XmlElement GetAllUserCollectionFromWeb()
        {
            GetAllUserCollectionFromWebRequest inValue = new GetAllUserCollectionFromWebRequest();
            inValue.Body = new GetAllUserCollectionFromWebRequestBody();
            GetAllUserCollectionFromWebResponse retVal = ((UserGroupSoap)(this)).GetAllUserCollectionFromWeb(inValue);
            return retVal.Body.GetAllUserCollectionFromWebResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserCollectionFromGroupResponse UserGroupSoap.GetUserCollectionFromGroup(GetUserCollectionFromGroupRequest request)
        {
            return base.Channel.GetUserCollectionFromGroup(request);
        }
        
        public System.Xml.XmlElement GetUserCollectionFromGroup(string groupName)
        {
            GetUserCollectionFromGroupRequest inValue = new GetUserCollectionFromGroupRequest();
            inValue.Body = new GetUserCollectionFromGroupRequestBody();
            inValue.Body.groupName = groupName;
            GetUserCollectionFromGroupResponse retVal = ((UserGroupSoap)(this)).GetUserCollectionFromGroup(inValue);
            return retVal.Body.GetUserCollectionFromGroupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserCollectionFromRoleResponse UserGroupSoap.GetUserCollectionFromRole(GetUserCollectionFromRoleRequest request)
        {
            return base.Channel.GetUserCollectionFromRole(request);
        }
        
        public System.Xml.XmlElement GetUserCollectionFromRole(string roleName)
        {
            GetUserCollectionFromRoleRequest inValue = new GetUserCollectionFromRoleRequest();
            inValue.Body = new GetUserCollectionFromRoleRequestBody();
            inValue.Body.roleName = roleName;
            GetUserCollectionFromRoleResponse retVal = ((UserGroupSoap)(this)).GetUserCollectionFromRole(inValue);
            return retVal.Body.GetUserCollectionFromRoleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserCollectionResponse UserGroupSoap.GetUserCollection(GetUserCollectionRequest request)
        {
            return base.Channel.GetUserCollection(request);
        }
        
        public System.Xml.XmlElement GetUserCollection(System.Xml.XmlElement userLoginNamesXml)
        {
            GetUserCollectionRequest inValue = new GetUserCollectionRequest();
            inValue.Body = new GetUserCollectionRequestBody();
            inValue.Body.userLoginNamesXml = userLoginNamesXml;
            GetUserCollectionResponse retVal = ((UserGroupSoap)(this)).GetUserCollection(inValue);
            return retVal.Body.GetUserCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserInfoResponse UserGroupSoap.GetUserInfo(GetUserInfoRequest request)
        {
            return base.Channel.GetUserInfo(request);
        }
        
        public System.Xml.XmlElement GetUserInfo(string userLoginName)
        {
            GetUserInfoRequest inValue = new GetUserInfoRequest();
            inValue.Body = new GetUserInfoRequestBody();
            inValue.Body.userLoginName = userLoginName;
            GetUserInfoResponse retVal = ((UserGroupSoap)(this)).GetUserInfo(inValue);
            return retVal.Body.GetUserInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCurrentUserInfoResponse UserGroupSoap.GetCurrentUserInfo(GetCurrentUserInfoRequest request)
        {
            return base.Channel.GetCurrentUserInfo(request);
        }
        
        public System.Xml.XmlElement GetCurrentUserInfo()
        {
            GetCurrentUserInfoRequest inValue = new GetCurrentUserInfoRequest();
            inValue.Body = new GetCurrentUserInfoRequestBody();
            GetCurrentUserInfoResponse retVal = ((UserGroupSoap)(this)).GetCurrentUserInfo(inValue);
            return retVal.Body.GetCurrentUserInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserToGroupResponse UserGroupSoap.AddUserToGroup(AddUserToGroupRequest request)
        {
            return base.Channel.AddUserToGroup(request);
        }
        
        public void AddUserToGroup(string groupName, string userName, string userLoginName, string userEmail, string userNotes)
        {
            AddUserToGroupRequest inValue = new AddUserToGroupRequest();
            inValue.Body = new AddUserToGroupRequestBody();
            inValue.Body.groupName = groupName;
            inValue.Body.userName = userName;
            inValue.Body.userLoginName = userLoginName;
            inValue.Body.userEmail = userEmail;
            inValue.Body.userNotes = userNotes;
            ((UserGroupSoap)(this)).AddUserToGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserCollectionToGroupResponse UserGroupSoap.AddUserCollectionToGroup(AddUserCollectionToGroupRequest request)
        {
            return base.Channel.AddUserCollectionToGroup(request);
        }
        
        public void AddUserCollectionToGroup(string groupName, System.Xml.XmlElement usersInfoXml)
        {
            AddUserCollectionToGroupRequest inValue = new AddUserCollectionToGroupRequest();
            inValue.Body = new AddUserCollectionToGroupRequestBody();
            inValue.Body.groupName = groupName;
            inValue.Body.usersInfoXml = usersInfoXml;
            ((UserGroupSoap)(this)).AddUserCollectionToGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserToRoleResponse UserGroupSoap.AddUserToRole(AddUserToRoleRequest request)
        {
            return base.Channel.AddUserToRole(request);
        }
        
        public void AddUserToRole(string roleName, string userName, string userLoginName, string userEmail, string userNotes)
        {
            AddUserToRoleRequest inValue = new AddUserToRoleRequest();
            inValue.Body = new AddUserToRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.userName = userName;
            inValue.Body.userLoginName = userLoginName;
            inValue.Body.userEmail = userEmail;
            inValue.Body.userNotes = userNotes;
            ((UserGroupSoap)(this)).AddUserToRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserCollectionToRoleResponse UserGroupSoap.AddUserCollectionToRole(AddUserCollectionToRoleRequest request)
        {
            return base.Channel.AddUserCollectionToRole(request);
        }
        
        public void AddUserCollectionToRole(string roleName, System.Xml.XmlElement usersInfoXml)
        {
            AddUserCollectionToRoleRequest inValue = new AddUserCollectionToRoleRequest();
            inValue.Body = new AddUserCollectionToRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.usersInfoXml = usersInfoXml;
            ((UserGroupSoap)(this)).AddUserCollectionToRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateUserInfoResponse UserGroupSoap.UpdateUserInfo(UpdateUserInfoRequest request)
        {
            return base.Channel.UpdateUserInfo(request);
        }
        
        public void UpdateUserInfo(string userLoginName, string userName, string userEmail, string userNotes)
        {
            UpdateUserInfoRequest inValue = new UpdateUserInfoRequest();
            inValue.Body = new UpdateUserInfoRequestBody();
            inValue.Body.userLoginName = userLoginName;
            inValue.Body.userName = userName;
            inValue.Body.userEmail = userEmail;
            inValue.Body.userNotes = userNotes;
            ((UserGroupSoap)(this)).UpdateUserInfo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserFromSiteResponse UserGroupSoap.RemoveUserFromSite(RemoveUserFromSiteRequest request)
        {
            return base.Channel.RemoveUserFromSite(request);
        }
        
        public void RemoveUserFromSite(string userLoginName)
        {
            RemoveUserFromSiteRequest inValue = new RemoveUserFromSiteRequest();
            inValue.Body = new RemoveUserFromSiteRequestBody();
            inValue.Body.userLoginName = userLoginName;
            ((UserGroupSoap)(this)).RemoveUserFromSite(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserCollectionFromSiteResponse UserGroupSoap.RemoveUserCollectionFromSite(RemoveUserCollectionFromSiteRequest request)
        {
            return base.Channel.RemoveUserCollectionFromSite(request);
        }
        
        public void RemoveUserCollectionFromSite(System.Xml.XmlElement userLoginNamesXml)
        {
            RemoveUserCollectionFromSiteRequest inValue = new RemoveUserCollectionFromSiteRequest();
            inValue.Body = new RemoveUserCollectionFromSiteRequestBody();
            inValue.Body.userLoginNamesXml = userLoginNamesXml;
            ((UserGroupSoap)(this)).RemoveUserCollectionFromSite(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserFromWebResponse UserGroupSoap.RemoveUserFromWeb(RemoveUserFromWebRequest request)
        {
            return base.Channel.RemoveUserFromWeb(request);
        }
        
        public void RemoveUserFromWeb(string userLoginName)
        {
            RemoveUserFromWebRequest inValue = new RemoveUserFromWebRequest();
            inValue.Body = new RemoveUserFromWebRequestBody();
            inValue.Body.userLoginName = userLoginName;
            ((UserGroupSoap)(this)).RemoveUserFromWeb(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserFromGroupResponse UserGroupSoap.RemoveUserFromGroup(RemoveUserFromGroupRequest request)
        {
            return base.Channel.RemoveUserFromGroup(request);
        }
        
        public void RemoveUserFromGroup(string groupName, string userLoginName)
        {
            RemoveUserFromGroupRequest inValue = new RemoveUserFromGroupRequest();
            inValue.Body = new RemoveUserFromGroupRequestBody();
            inValue.Body.groupName = groupName;
            inValue.Body.userLoginName = userLoginName;
            ((UserGroupSoap)(this)).RemoveUserFromGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserCollectionFromGroupResponse UserGroupSoap.RemoveUserCollectionFromGroup(RemoveUserCollectionFromGroupRequest request)
        {
            return base.Channel.RemoveUserCollectionFromGroup(request);
        }
        
        public void RemoveUserCollectionFromGroup(string groupName, System.Xml.XmlElement userLoginNamesXml)
        {
            RemoveUserCollectionFromGroupRequest inValue = new RemoveUserCollectionFromGroupRequest();
            inValue.Body = new RemoveUserCollectionFromGroupRequestBody();
            inValue.Body.groupName = groupName;
            inValue.Body.userLoginNamesXml = userLoginNamesXml;
            ((UserGroupSoap)(this)).RemoveUserCollectionFromGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserFromRoleResponse UserGroupSoap.RemoveUserFromRole(RemoveUserFromRoleRequest request)
        {
            return base.Channel.RemoveUserFromRole(request);
        }
        
        public void RemoveUserFromRole(string roleName, string userLoginName)
        {
            RemoveUserFromRoleRequest inValue = new RemoveUserFromRoleRequest();
            inValue.Body = new RemoveUserFromRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.userLoginName = userLoginName;
            ((UserGroupSoap)(this)).RemoveUserFromRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserCollectionFromRoleResponse UserGroupSoap.RemoveUserCollectionFromRole(RemoveUserCollectionFromRoleRequest request)
        {
            return base.Channel.RemoveUserCollectionFromRole(request);
        }
        
        public void RemoveUserCollectionFromRole(string roleName, System.Xml.XmlElement userLoginNamesXml)
        {
            RemoveUserCollectionFromRoleRequest inValue = new RemoveUserCollectionFromRoleRequest();
            inValue.Body = new RemoveUserCollectionFromRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.userLoginNamesXml = userLoginNamesXml;
            ((UserGroupSoap)(this)).RemoveUserCollectionFromRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupCollectionFromSiteResponse UserGroupSoap.GetGroupCollectionFromSite(GetGroupCollectionFromSiteRequest request)
        {
            return base.Channel.GetGroupCollectionFromSite(request);
        }
        
        public System.Xml.XmlElement GetGroupCollectionFromSite()
        {
            GetGroupCollectionFromSiteRequest inValue = new GetGroupCollectionFromSiteRequest();
            inValue.Body = new GetGroupCollectionFromSiteRequestBody();
            GetGroupCollectionFromSiteResponse retVal = ((UserGroupSoap)(this)).GetGroupCollectionFromSite(inValue);
            return retVal.Body.GetGroupCollectionFromSiteResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupCollectionFromWebResponse UserGroupSoap.GetGroupCollectionFromWeb(GetGroupCollectionFromWebRequest request)
        {
            return base.Channel.GetGroupCollectionFromWeb(request);
        }
        
        public System.Xml.XmlElement GetGroupCollectionFromWeb()
        {
            GetGroupCollectionFromWebRequest inValue = new GetGroupCollectionFromWebRequest();
            inValue.Body = new GetGroupCollectionFromWebRequestBody();
            GetGroupCollectionFromWebResponse retVal = ((UserGroupSoap)(this)).GetGroupCollectionFromWeb(inValue);
            return retVal.Body.GetGroupCollectionFromWebResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupCollectionFromRoleResponse UserGroupSoap.GetGroupCollectionFromRole(GetGroupCollectionFromRoleRequest request)
        {
            return base.Channel.GetGroupCollectionFromRole(request);
        }
        
        public System.Xml.XmlElement GetGroupCollectionFromRole(string roleName)
        {
            GetGroupCollectionFromRoleRequest inValue = new GetGroupCollectionFromRoleRequest();
            inValue.Body = new GetGroupCollectionFromRoleRequestBody();
            inValue.Body.roleName = roleName;
            GetGroupCollectionFromRoleResponse retVal = ((UserGroupSoap)(this)).GetGroupCollectionFromRole(inValue);
            return retVal.Body.GetGroupCollectionFromRoleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupCollectionFromUserResponse UserGroupSoap.GetGroupCollectionFromUser(GetGroupCollectionFromUserRequest request)
        {
            return base.Channel.GetGroupCollectionFromUser(request);
        }
        
        public System.Xml.XmlElement GetGroupCollectionFromUser(string userLoginName)
        {
            GetGroupCollectionFromUserRequest inValue = new GetGroupCollectionFromUserRequest();
            inValue.Body = new GetGroupCollectionFromUserRequestBody();
            inValue.Body.userLoginName = userLoginName;
            GetGroupCollectionFromUserResponse retVal = ((UserGroupSoap)(this)).GetGroupCollectionFromUser(inValue);
            return retVal.Body.GetGroupCollectionFromUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupCollectionResponse UserGroupSoap.GetGroupCollection(GetGroupCollectionRequest request)
        {
            return base.Channel.GetGroupCollection(request);
        }
        
        public System.Xml.XmlElement GetGroupCollection(System.Xml.XmlElement groupNamesXml)
        {
            GetGroupCollectionRequest inValue = new GetGroupCollectionRequest();
            inValue.Body = new GetGroupCollectionRequestBody();
            inValue.Body.groupNamesXml = groupNamesXml;
            GetGroupCollectionResponse retVal = ((UserGroupSoap)(this)).GetGroupCollection(inValue);
            return retVal.Body.GetGroupCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupInfoResponse UserGroupSoap.GetGroupInfo(GetGroupInfoRequest request)
        {
            return base.Channel.GetGroupInfo(request);
        }
        
        public System.Xml.XmlElement GetGroupInfo(string groupName)
        {
            GetGroupInfoRequest inValue = new GetGroupInfoRequest();
            inValue.Body = new GetGroupInfoRequestBody();
            inValue.Body.groupName = groupName;
            GetGroupInfoResponse retVal = ((UserGroupSoap)(this)).GetGroupInfo(inValue);
            return retVal.Body.GetGroupInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddGroupResponse UserGroupSoap.AddGroup(AddGroupRequest request)
        {
            return base.Channel.AddGroup(request);
        }
        
        public void AddGroup(string groupName, string ownerIdentifier, string ownerType, string defaultUserLoginName, string description)
        {
            AddGroupRequest inValue = new AddGroupRequest();
            inValue.Body = new AddGroupRequestBody();
            inValue.Body.groupName = groupName;
            inValue.Body.ownerIdentifier = ownerIdentifier;
            inValue.Body.ownerType = ownerType;
            inValue.Body.defaultUserLoginName = defaultUserLoginName;
            inValue.Body.description = description;
            ((UserGroupSoap)(this)).AddGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddGroupToRoleResponse UserGroupSoap.AddGroupToRole(AddGroupToRoleRequest request)
        {
            return base.Channel.AddGroupToRole(request);
        }
        
        public void AddGroupToRole(string roleName, string groupName)
        {
            AddGroupToRoleRequest inValue = new AddGroupToRoleRequest();
            inValue.Body = new AddGroupToRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.groupName = groupName;
            ((UserGroupSoap)(this)).AddGroupToRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateGroupInfoResponse UserGroupSoap.UpdateGroupInfo(UpdateGroupInfoRequest request)
        {
            return base.Channel.UpdateGroupInfo(request);
        }
        
        public void UpdateGroupInfo(string oldGroupName, string groupName, string ownerIdentifier, string ownerType, string description)
        {
            UpdateGroupInfoRequest inValue = new UpdateGroupInfoRequest();
            inValue.Body = new UpdateGroupInfoRequestBody();
            inValue.Body.oldGroupName = oldGroupName;
            inValue.Body.groupName = groupName;
            inValue.Body.ownerIdentifier = ownerIdentifier;
            inValue.Body.ownerType = ownerType;
            inValue.Body.description = description;
            ((UserGroupSoap)(this)).UpdateGroupInfo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveGroupResponse UserGroupSoap.RemoveGroup(RemoveGroupRequest request)
        {
            return base.Channel.RemoveGroup(request);
        }
        
        public void RemoveGroup(string groupName)
        {
            RemoveGroupRequest inValue = new RemoveGroupRequest();
            inValue.Body = new RemoveGroupRequestBody();
            inValue.Body.groupName = groupName;
            ((UserGroupSoap)(this)).RemoveGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveGroupFromRoleResponse UserGroupSoap.RemoveGroupFromRole(RemoveGroupFromRoleRequest request)
        {
            return base.Channel.RemoveGroupFromRole(request);
        }
        
        public void RemoveGroupFromRole(string roleName, string groupName)
        {
            RemoveGroupFromRoleRequest inValue = new RemoveGroupFromRoleRequest();
            inValue.Body = new RemoveGroupFromRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.groupName = groupName;
            ((UserGroupSoap)(this)).RemoveGroupFromRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRoleCollectionFromWebResponse UserGroupSoap.GetRoleCollectionFromWeb(GetRoleCollectionFromWebRequest request)
        {
            return base.Channel.GetRoleCollectionFromWeb(request);
        }
        
        public System.Xml.XmlElement GetRoleCollectionFromWeb()
        {
            GetRoleCollectionFromWebRequest inValue = new GetRoleCollectionFromWebRequest();
            inValue.Body = new GetRoleCollectionFromWebRequestBody();
            GetRoleCollectionFromWebResponse retVal = ((UserGroupSoap)(this)).GetRoleCollectionFromWeb(inValue);
            return retVal.Body.GetRoleCollectionFromWebResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRoleCollectionFromGroupResponse UserGroupSoap.GetRoleCollectionFromGroup(GetRoleCollectionFromGroupRequest request)
        {
            return base.Channel.GetRoleCollectionFromGroup(request);
        }
        
        public System.Xml.XmlElement GetRoleCollectionFromGroup(string groupName)
        {
            GetRoleCollectionFromGroupRequest inValue = new GetRoleCollectionFromGroupRequest();
            inValue.Body = new GetRoleCollectionFromGroupRequestBody();
            inValue.Body.groupName = groupName;
            GetRoleCollectionFromGroupResponse retVal = ((UserGroupSoap)(this)).GetRoleCollectionFromGroup(inValue);
            return retVal.Body.GetRoleCollectionFromGroupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRoleCollectionFromUserResponse UserGroupSoap.GetRoleCollectionFromUser(GetRoleCollectionFromUserRequest request)
        {
            return base.Channel.GetRoleCollectionFromUser(request);
        }
        
        public System.Xml.XmlElement GetRoleCollectionFromUser(string userLoginName)
        {
            GetRoleCollectionFromUserRequest inValue = new GetRoleCollectionFromUserRequest();
            inValue.Body = new GetRoleCollectionFromUserRequestBody();
            inValue.Body.userLoginName = userLoginName;
            GetRoleCollectionFromUserResponse retVal = ((UserGroupSoap)(this)).GetRoleCollectionFromUser(inValue);
            return retVal.Body.GetRoleCollectionFromUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRoleCollectionResponse UserGroupSoap.GetRoleCollection(GetRoleCollectionRequest request)
        {
            return base.Channel.GetRoleCollection(request);
        }
        
        public System.Xml.XmlElement GetRoleCollection(System.Xml.XmlElement roleNamesXml)
        {
            GetRoleCollectionRequest inValue = new GetRoleCollectionRequest();
            inValue.Body = new GetRoleCollectionRequestBody();
            inValue.Body.roleNamesXml = roleNamesXml;
            GetRoleCollectionResponse retVal = ((UserGroupSoap)(this)).GetRoleCollection(inValue);
            return retVal.Body.GetRoleCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRoleInfoResponse UserGroupSoap.GetRoleInfo(GetRoleInfoRequest request)
        {
            return base.Channel.GetRoleInfo(request);
        }
        
        public System.Xml.XmlElement GetRoleInfo(string roleName)
        {
            GetRoleInfoRequest inValue = new GetRoleInfoRequest();
            inValue.Body = new GetRoleInfoRequestBody();
            inValue.Body.roleName = roleName;
            GetRoleInfoResponse retVal = ((UserGroupSoap)(this)).GetRoleInfo(inValue);
            return retVal.Body.GetRoleInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRoleResponse UserGroupSoap.AddRole(AddRoleRequest request)
        {
            return base.Channel.AddRole(request);
        }
        
        public void AddRole(string roleName, string description, int permissionMask)
        {
            AddRoleRequest inValue = new AddRoleRequest();
            inValue.Body = new AddRoleRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.description = description;
            inValue.Body.permissionMask = permissionMask;
            ((UserGroupSoap)(this)).AddRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRoleDefResponse UserGroupSoap.AddRoleDef(AddRoleDefRequest request)
        {
            return base.Channel.AddRoleDef(request);
        }
        
        public void AddRoleDef(string roleName, string description, ulong permissionMask)
        {
            AddRoleDefRequest inValue = new AddRoleDefRequest();
            inValue.Body = new AddRoleDefRequestBody();
            inValue.Body.roleName = roleName;
            inValue.Body.description = description;
            inValue.Body.permissionMask = permissionMask;
            ((UserGroupSoap)(this)).AddRoleDef(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRoleInfoResponse UserGroupSoap.UpdateRoleInfo(UpdateRoleInfoRequest request)
        {
            return base.Channel.UpdateRoleInfo(request);
        }
        
        public void UpdateRoleInfo(string oldRoleName, string roleName, string description, int permissionMask)
        {
            UpdateRoleInfoRequest inValue = new UpdateRoleInfoRequest();
            inValue.Body = new UpdateRoleInfoRequestBody();
            inValue.Body.oldRoleName = oldRoleName;
            inValue.Body.roleName = roleName;
            inValue.Body.description = description;
            inValue.Body.permissionMask = permissionMask;
            ((UserGroupSoap)(this)).UpdateRoleInfo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRoleDefInfoResponse UserGroupSoap.UpdateRoleDefInfo(UpdateRoleDefInfoRequest request)
        {
            return base.Channel.UpdateRoleDefInfo(request);
        }
        
        public void UpdateRoleDefInfo(string oldRoleName, string roleName, string description, ulong permissionMask)
        {
            UpdateRoleDefInfoRequest inValue = new UpdateRoleDefInfoRequest();
            inValue.Body = new UpdateRoleDefInfoRequestBody();
            inValue.Body.oldRoleName = oldRoleName;
            inValue.Body.roleName = roleName;
            inValue.Body.description = description;
            inValue.Body.permissionMask = permissionMask;
            ((UserGroupSoap)(this)).UpdateRoleDefInfo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveRoleResponse UserGroupSoap.RemoveRole(RemoveRoleRequest request)
        {
            return base.Channel.RemoveRole(request);
        }
        
        public void RemoveRole(string roleName)
        {
            RemoveRoleRequest inValue = new RemoveRoleRequest();
            inValue.Body = new RemoveRoleRequestBody();
            inValue.Body.roleName = roleName;
            ((UserGroupSoap)(this)).RemoveRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserLoginFromEmailResponse UserGroupSoap.GetUserLoginFromEmail(GetUserLoginFromEmailRequest request)
        {
            return base.Channel.GetUserLoginFromEmail(request);
        }
        
        public System.Xml.XmlElement GetUserLoginFromEmail(System.Xml.XmlElement emailXml)
        {
            GetUserLoginFromEmailRequest inValue = new GetUserLoginFromEmailRequest();
            inValue.Body = new GetUserLoginFromEmailRequestBody();
            inValue.Body.emailXml = emailXml;
            GetUserLoginFromEmailResponse retVal = ((UserGroupSoap)(this)).GetUserLoginFromEmail(inValue);
            return retVal.Body.GetUserLoginFromEmailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRolesAndPermissionsForCurrentUserResponse UserGroupSoap.GetRolesAndPermissionsForCurrentUser(GetRolesAndPermissionsForCurrentUserRequest request)
        {
            return base.Channel.GetRolesAndPermissionsForCurrentUser(request);
        }
        
        public System.Xml.XmlElement GetRolesAndPermissionsForCurrentUser()
        {
            GetRolesAndPermissionsForCurrentUserRequest inValue = new GetRolesAndPermissionsForCurrentUserRequest();
            inValue.Body = new GetRolesAndPermissionsForCurrentUserRequestBody();
            GetRolesAndPermissionsForCurrentUserResponse retVal = ((UserGroupSoap)(this)).GetRolesAndPermissionsForCurrentUser(inValue);
            return retVal.Body.GetRolesAndPermissionsForCurrentUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRolesAndPermissionsForSiteResponse UserGroupSoap.GetRolesAndPermissionsForSite(GetRolesAndPermissionsForSiteRequest request)
        {
            return base.Channel.GetRolesAndPermissionsForSite(request);
        }
        
        public System.Xml.XmlElement GetRolesAndPermissionsForSite()
        {
            GetRolesAndPermissionsForSiteRequest inValue = new GetRolesAndPermissionsForSiteRequest();
            inValue.Body = new GetRolesAndPermissionsForSiteRequestBody();
            GetRolesAndPermissionsForSiteResponse retVal = ((UserGroupSoap)(this)).GetRolesAndPermissionsForSite(inValue);
            return retVal.Body.GetRolesAndPermissionsForSiteResult;
        }
    }
}
