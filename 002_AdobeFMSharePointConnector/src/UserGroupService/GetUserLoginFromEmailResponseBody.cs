using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml;

namespace Adobe.FM.SharePoint.Connector.UserGroupService
{
  [DataContract(Namespace = "http://schemas.microsoft.com/sharepoint/soap/directory/")]
  [GeneratedCode("System.ServiceModel", "3.0.0.0")]
  [DebuggerStepThrough]
  public class GetUserLoginFromEmailResponseBody
  {
    [DataMember(EmitDefaultValue = false, Order = 0)]
    public XmlElement GetUserLoginFromEmailResult;

    public GetUserLoginFromEmailResponseBody()
    {
    }

    public GetUserLoginFromEmailResponseBody(XmlElement GetUserLoginFromEmailResult)
    {
      this.GetUserLoginFromEmailResult = GetUserLoginFromEmailResult;
    }
  }
}
