using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Adobe.FM.SharePoint.Connector.UserGroupService
{
  [GeneratedCode("System.ServiceModel", "3.0.0.0")]
  [DebuggerStepThrough]
  [DataContract(Namespace = "http://schemas.microsoft.com/sharepoint/soap/directory/")]
  public class UpdateRoleDefInfoRequestBody
  {
    [DataMember(EmitDefaultValue = false, Order = 0)]
    public string oldRoleName;
    [DataMember(EmitDefaultValue = false, Order = 1)]
    public string roleName;
    [DataMember(EmitDefaultValue = false, Order = 2)]
    public string description;
    [DataMember(Order = 3)]
    public ulong permissionMask;

    public UpdateRoleDefInfoRequestBody()
    {
    }

    public UpdateRoleDefInfoRequestBody(string oldRoleName, string roleName, string description, ulong permissionMask)
    {
      this.oldRoleName = oldRoleName;
      this.roleName = roleName;
      this.description = description;
      this.permissionMask = permissionMask;
    }
  }
}
