using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Adobe.FM.SharePoint.Connector.UserGroupService
{
  [GeneratedCode("System.ServiceModel", "3.0.0.0")]
  [DebuggerStepThrough]
  [DataContract]
  public class UpdateRoleDefInfoResponseBody
  {
  }
}
