namespace Adobe.FM.SharePoint.Connector.VersionsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName="VersionsService.VersionsSoap")]
    public interface VersionsSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/GetVersions", ReplyAction="*")]
        GetVersionsResponse GetVersions(GetVersionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteVersion", ReplyAction="*")]
        DeleteVersionResponse DeleteVersion(DeleteVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sharepoint/soap/DeleteAllVersions", ReplyAction="*")]
        DeleteAllVersionsResponse DeleteAllVersions(DeleteAllVersionsRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetVersions")]
        public GetVersionsRequestBody Body;
        
        public GetVersionsRequest() {
        }
        
        public GetVersionsRequest(GetVersionsRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetVersionsResponse")]
        public GetVersionsResponseBody Body;
        
        public GetVersionsResponse() {
        }
        
        public GetVersionsResponse(GetVersionsResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetVersionsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileName;
        
        public GetVersionsRequestBody() {
        }
        
        public GetVersionsRequestBody(string fileName) {
            this.fileName = fileName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="DeleteVersion")]
        public DeleteVersionRequestBody Body;
        
        public DeleteVersionRequest() {
        }
        
        public DeleteVersionRequest(DeleteVersionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="DeleteVersionResponse")]
        public DeleteVersionResponseBody Body;
        
        public DeleteVersionResponse() {
        }
        
        public DeleteVersionResponse(DeleteVersionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteVersionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string fileVersion;
        
        public DeleteVersionRequestBody() {
        }
        
        public DeleteVersionRequestBody(string fileName, string fileVersion) {
            this.fileName = fileName;
            this.fileVersion = fileVersion;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteVersionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement DeleteVersionResult;
        
        public DeleteVersionResponseBody() {
        }
        
        public DeleteVersionResponseBody(System.Xml.XmlElement DeleteVersionResult) {
            this.DeleteVersionResult = DeleteVersionResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAllVersionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="DeleteAllVersions")]
        public DeleteAllVersionsRequestBody Body;
        
        public DeleteAllVersionsRequest() {
        }
        
        public DeleteAllVersionsRequest(DeleteAllVersionsRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAllVersionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="DeleteAllVersionsResponse")]
        public DeleteAllVersionsResponseBody Body;
        
        public DeleteAllVersionsResponse() {
        }
        
        public DeleteAllVersionsResponse(DeleteAllVersionsResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteAllVersionsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileName;
        
        public DeleteAllVersionsRequestBody() {
        }
        
        public DeleteAllVersionsRequestBody(string fileName) {
            this.fileName = fileName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteAllVersionsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement DeleteAllVersionsResult;
        
        public DeleteAllVersionsResponseBody() {
        }
        
        public DeleteAllVersionsResponseBody(System.Xml.XmlElement DeleteAllVersionsResult) {
            this.DeleteAllVersionsResult = DeleteAllVersionsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class VersionsSoapClient : System.ServiceModel.ClientBase<VersionsSoap>, VersionsSoap {
        
        public VersionsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionsResponse VersionsSoap.GetVersions(GetVersionsRequest request) {
            return base.Channel.GetVersions(request);
        }
        
        public System.Xml.XmlElement GetVersions(string fileName) {
            GetVersionsRequest inValue = new GetVersionsRequest();
            inValue.Body = new GetVersionsRequestBody();
            inValue.Body.fileName = fileName;
            GetVersionsResponse retVal = ((VersionsSoap)(this)).GetVersions(inValue);
            return retVal.Body.GetVersionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteVersionResponse VersionsSoap.DeleteVersion(DeleteVersionRequest request) {
            return base.Channel.DeleteVersion(request);
        }
        
        public System.Xml.XmlElement DeleteVersion(string fileName, string fileVersion) {
            DeleteVersionRequest inValue = new DeleteVersionRequest();
            inValue.Body = new DeleteVersionRequestBody();
            inValue.Body.fileName = fileName;
            inValue.Body.fileVersion = fileVersion;
            DeleteVersionResponse retVal = ((VersionsSoap)(this)).DeleteVersion(inValue);
            return retVal.Body.DeleteVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteAllVersionsResponse VersionsSoap.DeleteAllVersions(DeleteAllVersionsRequest request) {
            return base.Channel.DeleteAllVersions(request);
        }
        
        public System.Xml.XmlElement DeleteAllVersions(string fileName) {
            DeleteAllVersionsRequest inValue = new DeleteAllVersionsRequest();
            inValue.Body = new DeleteAllVersionsRequestBody();
            inValue.Body.fileName = fileName;
            DeleteAllVersionsResponse retVal = ((VersionsSoap)(this)).DeleteAllVersions(inValue);
            return retVal.Body.DeleteAllVersionsResult;
        }
    }

}
