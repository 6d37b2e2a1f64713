using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Adobe.FM.SharePoint.Connector.UserGroupService
{
  [DataContract(Namespace = "http://schemas.microsoft.com/sharepoint/soap/directory/")]
  [GeneratedCode("System.ServiceModel", "3.0.0.0")]
  [DebuggerStepThrough]
  public class RemoveRoleRequestBody
  {
    [DataMember(EmitDefaultValue = false, Order = 0)]
    public string roleName;

    public RemoveRoleRequestBody()
    {
    }

    public RemoveRoleRequestBody(string roleName)
    {
      this.roleName = roleName;
    }
  }
}
