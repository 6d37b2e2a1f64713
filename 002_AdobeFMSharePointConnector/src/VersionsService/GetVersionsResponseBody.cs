/*
 * Data contract carrying the versions list returned by the service as raw XML, in the SharePoint
 * SOAP namespace.
 */
namespace Adobe.FM.SharePoint.Connector.VersionsService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Xml;

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0"), DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetVersionsResponseBody
    {
        /// <summary>
        /// With EmitDefaultValue false, a null result is left out of the serialized body.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public XmlElement GetVersionsResult;

        public GetVersionsResponseBody()
        {
        }

        public GetVersionsResponseBody(XmlElement GetVersionsResult)
        {
            this.GetVersionsResult = GetVersionsResult;
        }
    }
}
