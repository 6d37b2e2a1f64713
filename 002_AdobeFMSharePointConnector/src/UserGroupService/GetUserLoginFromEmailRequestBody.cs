using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml;

namespace Adobe.FM.SharePoint.Connector.UserGroupService
{
  [DebuggerStepThrough]
  [DataContract(Namespace = "http://schemas.microsoft.com/sharepoint/soap/directory/")]
  [GeneratedCode("System.ServiceModel", "3.0.0.0")]
  public class GetUserLoginFromEmailRequestBody
  {
    [DataMember(EmitDefaultValue = false, Order = 0)]
    public XmlElement emailXml;

    public GetUserLoginFromEmailRequestBody()
    {
    }

    public GetUserLoginFromEmailRequestBody(XmlElement emailXml)
    {
      this.emailXml = emailXml;
    }
  }
}
