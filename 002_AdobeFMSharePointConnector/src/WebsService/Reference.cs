namespace Adobe.FM.SharePoint.Connector.WebsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebCollectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetWebCollection")]
        public GetWebCollectionRequestBody Body;
        
        public GetWebCollectionRequest() {
        }
        
        public GetWebCollectionRequest(GetWebCollectionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebCollectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetWebCollectionResponse")]
        public GetWebCollectionResponseBody Body;
        
        public GetWebCollectionResponse() {
        }
        
        public GetWebCollectionResponse(GetWebCollectionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebCollectionRequestBody {
        
        public GetWebCollectionRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebCollectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetWebCollectionResult;
        
        public GetWebCollectionResponseBody() {
        }
        
        public GetWebCollectionResponseBody(System.Xml.XmlElement GetWebCollectionResult) {
            this.GetWebCollectionResult = GetWebCollectionResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetWeb")]
        public GetWebRequestBody Body;
        
        public GetWebRequest() {
        }
        
        public GetWebRequest(GetWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetWebResponse")]
        public GetWebResponseBody Body;
        
        public GetWebResponse() {
        }
        
        public GetWebResponse(GetWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string webUrl;
        
        public GetWebRequestBody() {
        }
        
        public GetWebRequestBody(string webUrl) {
            this.webUrl = webUrl;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetWebResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetWebResult;
        
        public GetWebResponseBody() {
        }
        
        public GetWebResponseBody(System.Xml.XmlElement GetWebResult) {
            this.GetWebResult = GetWebResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListTemplatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetListTemplates")]
        public GetListTemplatesRequestBody Body;
        
        public GetListTemplatesRequest() {
        }
        
        public GetListTemplatesRequest(GetListTemplatesRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListTemplatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetListTemplatesResponse")]
        public GetListTemplatesResponseBody Body;
        
        public GetListTemplatesResponse() {
        }
        
        public GetListTemplatesResponse(GetListTemplatesResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListTemplatesRequestBody {
        
        public GetListTemplatesRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetListTemplatesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetListTemplatesResult;
        
        public GetListTemplatesResponseBody() {
        }
        
        public GetListTemplatesResponseBody(System.Xml.XmlElement GetListTemplatesResult) {
            this.GetListTemplatesResult = GetListTemplatesResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllSubWebCollectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetAllSubWebCollection")]
        public GetAllSubWebCollectionRequestBody Body;
        
        public GetAllSubWebCollectionRequest() {
        }
        
        public GetAllSubWebCollectionRequest(GetAllSubWebCollectionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllSubWebCollectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetAllSubWebCollectionResponse")]
        public GetAllSubWebCollectionResponseBody Body;
        
        public GetAllSubWebCollectionResponse() {
        }
        
        public GetAllSubWebCollectionResponse(GetAllSubWebCollectionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetAllSubWebCollectionRequestBody {
        
        public GetAllSubWebCollectionRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetAllSubWebCollectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetAllSubWebCollectionResult;
        
        public GetAllSubWebCollectionResponseBody() {
        }
        
        public GetAllSubWebCollectionResponseBody(System.Xml.XmlElement GetAllSubWebCollectionResult) {
            this.GetAllSubWebCollectionResult = GetAllSubWebCollectionResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebUrlFromPageUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="WebUrlFromPageUrl")]
        public WebUrlFromPageUrlRequestBody Body;
        
        public WebUrlFromPageUrlRequest() {
        }
        
        public WebUrlFromPageUrlRequest(WebUrlFromPageUrlRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebUrlFromPageUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="WebUrlFromPageUrlResponse")]
        public WebUrlFromPageUrlResponseBody Body;
        
        public WebUrlFromPageUrlResponse() {
        }
        
        public WebUrlFromPageUrlResponse(WebUrlFromPageUrlResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class WebUrlFromPageUrlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string pageUrl;
        
        public WebUrlFromPageUrlRequestBody() {
        }
        
        public WebUrlFromPageUrlRequestBody(string pageUrl) {
            this.pageUrl = pageUrl;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class WebUrlFromPageUrlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string WebUrlFromPageUrlResult;
        
        public WebUrlFromPageUrlResponseBody() {
        }
        
        public WebUrlFromPageUrlResponseBody(string WebUrlFromPageUrlResult) {
            this.WebUrlFromPageUrlResult = WebUrlFromPageUrlResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContentTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetContentTypes")]
        public GetContentTypesRequestBody Body;
        
        public GetContentTypesRequest() {
        }
        
        public GetContentTypesRequest(GetContentTypesRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContentTypesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetContentTypesResponse")]
        public GetContentTypesResponseBody Body;
        
        public GetContentTypesResponse() {
        }
        
        public GetContentTypesResponse(GetContentTypesResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypesRequestBody {
        
        public GetContentTypesRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetContentTypesResult;
        
        public GetContentTypesResponseBody() {
        }
        
        public GetContentTypesResponseBody(System.Xml.XmlElement GetContentTypesResult) {
            this.GetContentTypesResult = GetContentTypesResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContentTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetContentType")]
        public GetContentTypeRequestBody Body;
        
        public GetContentTypeRequest() {
        }
        
        public GetContentTypeRequest(GetContentTypeRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContentTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetContentTypeResponse")]
        public GetContentTypeResponseBody Body;
        
        public GetContentTypeResponse() {
        }
        
        public GetContentTypeResponse(GetContentTypeResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string contentTypeId;
        
        public GetContentTypeRequestBody() {
        }
        
        public GetContentTypeRequestBody(string contentTypeId) {
            this.contentTypeId = contentTypeId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetContentTypeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetContentTypeResult;
        
        public GetContentTypeResponseBody() {
        }
        
        public GetContentTypeResponseBody(System.Xml.XmlElement GetContentTypeResult) {
            this.GetContentTypeResult = GetContentTypeResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateContentTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="CreateContentType")]
        public CreateContentTypeRequestBody Body;
        
        public CreateContentTypeRequest() {
        }
        
        public CreateContentTypeRequest(CreateContentTypeRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateContentTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="CreateContentTypeResponse")]
        public CreateContentTypeResponseBody Body;
        
        public CreateContentTypeResponse() {
        }
        
        public CreateContentTypeResponse(CreateContentTypeResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CreateContentTypeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string displayName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parentType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public System.Xml.XmlElement newFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.Xml.XmlElement contentTypeProperties;
        
        public CreateContentTypeRequestBody() {
        }
        
        public CreateContentTypeRequestBody(string displayName, string parentType, System.Xml.XmlElement newFields, System.Xml.XmlElement contentTypeProperties) {
            this.displayName = displayName;
            this.parentType = parentType;
            this.newFields = newFields;
            this.contentTypeProperties = contentTypeProperties;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CreateContentTypeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CreateContentTypeResult;
        
        public CreateContentTypeResponseBody() {
        }
        
        public CreateContentTypeResponseBody(string CreateContentTypeResult) {
            this.CreateContentTypeResult = CreateContentTypeResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContentTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="UpdateContentType")]
        public UpdateContentTypeRequestBody Body;
        
        public UpdateContentTypeRequest() {
        }
        
        public UpdateContentTypeRequest(UpdateContentTypeRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContentTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="UpdateContentTypeResponse")]
        public UpdateContentTypeResponseBody Body;
        
        public UpdateContentTypeResponse() {
        }
        
        public UpdateContentTypeResponse(UpdateContentTypeResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string contentTypeId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement contentTypeProperties;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public System.Xml.XmlElement newFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.Xml.XmlElement updateFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.Xml.XmlElement deleteFields;
        
        public UpdateContentTypeRequestBody() {
        }
        
        public UpdateContentTypeRequestBody(string contentTypeId, System.Xml.XmlElement contentTypeProperties, System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields) {
            this.contentTypeId = contentTypeId;
            this.contentTypeProperties = contentTypeProperties;
            this.newFields = newFields;
            this.updateFields = updateFields;
            this.deleteFields = deleteFields;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateContentTypeResult;
        
        public UpdateContentTypeResponseBody() {
        }
        
        public UpdateContentTypeResponseBody(System.Xml.XmlElement UpdateContentTypeResult) {
            this.UpdateContentTypeResult = UpdateContentTypeResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContentTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="DeleteContentType")]
        public DeleteContentTypeRequestBody Body;
        
        public DeleteContentTypeRequest() {
        }
        
        public DeleteContentTypeRequest(DeleteContentTypeRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteContentTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="DeleteContentTypeResponse")]
        public DeleteContentTypeResponseBody Body;
        
        public DeleteContentTypeResponse() {
        }
        
        public DeleteContentTypeResponse(DeleteContentTypeResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string contentTypeId;
        
        public DeleteContentTypeRequestBody() {
        }
        
        public DeleteContentTypeRequestBody(string contentTypeId) {
            this.contentTypeId = contentTypeId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class DeleteContentTypeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement DeleteContentTypeResult;
        
        public DeleteContentTypeResponseBody() {
        }
        
        public DeleteContentTypeResponseBody(System.Xml.XmlElement DeleteContentTypeResult) {
            this.DeleteContentTypeResult = DeleteContentTypeResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContentTypeXmlDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="UpdateContentTypeXmlDocument")]
        public UpdateContentTypeXmlDocumentRequestBody Body;
        
        public UpdateContentTypeXmlDocumentRequest() {
        }
        
        public UpdateContentTypeXmlDocumentRequest(UpdateContentTypeXmlDocumentRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateContentTypeXmlDocumentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="UpdateContentTypeXmlDocumentResponse")]
        public UpdateContentTypeXmlDocumentResponseBody Body;
        
        public UpdateContentTypeXmlDocumentResponse() {
        }
        
        public UpdateContentTypeXmlDocumentResponse(UpdateContentTypeXmlDocumentResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeXmlDocumentRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string contentTypeId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement newDocument;
        
        public UpdateContentTypeXmlDocumentRequestBody() {
        }
        
        public UpdateContentTypeXmlDocumentRequestBody(string contentTypeId, System.Xml.XmlElement newDocument) {
            this.contentTypeId = contentTypeId;
            this.newDocument = newDocument;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateContentTypeXmlDocumentResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateContentTypeXmlDocumentResult;
        
        public UpdateContentTypeXmlDocumentResponseBody() {
        }
        
        public UpdateContentTypeXmlDocumentResponseBody(System.Xml.XmlElement UpdateContentTypeXmlDocumentResult) {
            this.UpdateContentTypeXmlDocumentResult = UpdateContentTypeXmlDocumentResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveContentTypeXmlDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="RemoveContentTypeXmlDocument")]
        public RemoveContentTypeXmlDocumentRequestBody Body;
        
        public RemoveContentTypeXmlDocumentRequest() {
        }
        
        public RemoveContentTypeXmlDocumentRequest(RemoveContentTypeXmlDocumentRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveContentTypeXmlDocumentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="RemoveContentTypeXmlDocumentResponse")]
        public RemoveContentTypeXmlDocumentResponseBody Body;
        
        public RemoveContentTypeXmlDocumentResponse() {
        }
        
        public RemoveContentTypeXmlDocumentResponse(RemoveContentTypeXmlDocumentResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RemoveContentTypeXmlDocumentRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string contentTypeId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string documentUri;
        
        public RemoveContentTypeXmlDocumentRequestBody() {
        }
        
        public RemoveContentTypeXmlDocumentRequestBody(string contentTypeId, string documentUri) {
            this.contentTypeId = contentTypeId;
            this.documentUri = documentUri;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RemoveContentTypeXmlDocumentResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement RemoveContentTypeXmlDocumentResult;
        
        public RemoveContentTypeXmlDocumentResponseBody() {
        }
        
        public RemoveContentTypeXmlDocumentResponseBody(System.Xml.XmlElement RemoveContentTypeXmlDocumentResult) {
            this.RemoveContentTypeXmlDocumentResult = RemoveContentTypeXmlDocumentResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetColumnsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetColumns")]
        public GetColumnsRequestBody Body;
        
        public GetColumnsRequest() {
        }
        
        public GetColumnsRequest(GetColumnsRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetColumnsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetColumnsResponse")]
        public GetColumnsResponseBody Body;
        
        public GetColumnsResponse() {
        }
        
        public GetColumnsResponse(GetColumnsResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetColumnsRequestBody {
        
        public GetColumnsRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetColumnsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetColumnsResult;
        
        public GetColumnsResponseBody() {
        }
        
        public GetColumnsResponseBody(System.Xml.XmlElement GetColumnsResult) {
            this.GetColumnsResult = GetColumnsResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateColumnsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="UpdateColumns")]
        public UpdateColumnsRequestBody Body;
        
        public UpdateColumnsRequest() {
        }
        
        public UpdateColumnsRequest(UpdateColumnsRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateColumnsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="UpdateColumnsResponse")]
        public UpdateColumnsResponseBody Body;
        
        public UpdateColumnsResponse() {
        }
        
        public UpdateColumnsResponse(UpdateColumnsResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateColumnsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement newFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public System.Xml.XmlElement updateFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public System.Xml.XmlElement deleteFields;
        
        public UpdateColumnsRequestBody() {
        }
        
        public UpdateColumnsRequestBody(System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields) {
            this.newFields = newFields;
            this.updateFields = updateFields;
            this.deleteFields = deleteFields;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class UpdateColumnsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateColumnsResult;
        
        public UpdateColumnsResponseBody() {
        }
        
        public UpdateColumnsResponseBody(System.Xml.XmlElement UpdateColumnsResult) {
            this.UpdateColumnsResult = UpdateColumnsResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomizedPageStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetCustomizedPageStatus")]
        public GetCustomizedPageStatusRequestBody Body;
        
        public GetCustomizedPageStatusRequest() {
        }
        
        public GetCustomizedPageStatusRequest(GetCustomizedPageStatusRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomizedPageStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetCustomizedPageStatusResponse")]
        public GetCustomizedPageStatusResponseBody Body;
        
        public GetCustomizedPageStatusResponse() {
        }
        
        public GetCustomizedPageStatusResponse(GetCustomizedPageStatusResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetCustomizedPageStatusRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileUrl;
        
        public GetCustomizedPageStatusRequestBody() {
        }
        
        public GetCustomizedPageStatusRequestBody(string fileUrl) {
            this.fileUrl = fileUrl;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetCustomizedPageStatusResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetCustomizedPageStatusResult;
        
        public GetCustomizedPageStatusResponseBody() {
        }
        
        public GetCustomizedPageStatusResponseBody(string GetCustomizedPageStatusResult) {
            this.GetCustomizedPageStatusResult = GetCustomizedPageStatusResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertFileContentStreamRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="RevertFileContentStream")]
        public RevertFileContentStreamRequestBody Body;
        
        public RevertFileContentStreamRequest() {
        }
        
        public RevertFileContentStreamRequest(RevertFileContentStreamRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertFileContentStreamResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="RevertFileContentStreamResponse")]
        public RevertFileContentStreamResponseBody Body;
        
        public RevertFileContentStreamResponse() {
        }
        
        public RevertFileContentStreamResponse(RevertFileContentStreamResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RevertFileContentStreamRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fileUrl;
        
        public RevertFileContentStreamRequestBody() {
        }
        
        public RevertFileContentStreamRequestBody(string fileUrl) {
            this.fileUrl = fileUrl;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RevertFileContentStreamResponseBody {
        
        public RevertFileContentStreamResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CustomizeCssRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="CustomizeCss")]
        public CustomizeCssRequestBody Body;
        
        public CustomizeCssRequest() {
        }
        
        public CustomizeCssRequest(CustomizeCssRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CustomizeCssResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="CustomizeCssResponse")]
        public CustomizeCssResponseBody Body;
        
        public CustomizeCssResponse() {
        }
        
        public CustomizeCssResponse(CustomizeCssResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CustomizeCssRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string cssFile;
        
        public CustomizeCssRequestBody() {
        }
        
        public CustomizeCssRequestBody(string cssFile) {
            this.cssFile = cssFile;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class CustomizeCssResponseBody {
        
        public CustomizeCssResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertCssRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="RevertCss")]
        public RevertCssRequestBody Body;
        
        public RevertCssRequest() {
        }
        
        public RevertCssRequest(RevertCssRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevertCssResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="RevertCssResponse")]
        public RevertCssResponseBody Body;
        
        public RevertCssResponse() {
        }
        
        public RevertCssResponse(RevertCssResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RevertCssRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string cssFile;
        
        public RevertCssRequestBody() {
        }
        
        public RevertCssRequestBody(string cssFile) {
            this.cssFile = cssFile;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class RevertCssResponseBody {
        
        public RevertCssResponseBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetActivatedFeaturesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetActivatedFeatures")]
        public GetActivatedFeaturesRequestBody Body;
        
        public GetActivatedFeaturesRequest() {
        }
        
        public GetActivatedFeaturesRequest(GetActivatedFeaturesRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetActivatedFeaturesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetActivatedFeaturesResponse")]
        public GetActivatedFeaturesResponseBody Body;
        
        public GetActivatedFeaturesResponse() {
        }
        
        public GetActivatedFeaturesResponse(GetActivatedFeaturesResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetActivatedFeaturesRequestBody {
        
        public GetActivatedFeaturesRequestBody() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetActivatedFeaturesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetActivatedFeaturesResult;
        
        public GetActivatedFeaturesResponseBody() {
        }
        
        public GetActivatedFeaturesResponseBody(string GetActivatedFeaturesResult) {
            this.GetActivatedFeaturesResult = GetActivatedFeaturesResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetObjectIdFromUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetObjectIdFromUrl")]
        public GetObjectIdFromUrlRequestBody Body;
        
        public GetObjectIdFromUrlRequest() {
        }
        
        public GetObjectIdFromUrlRequest(GetObjectIdFromUrlRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetObjectIdFromUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0, Name="GetObjectIdFromUrlResponse")]
        public GetObjectIdFromUrlResponseBody Body;
        
        public GetObjectIdFromUrlResponse() {
        }
        
        public GetObjectIdFromUrlResponse(GetObjectIdFromUrlResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetObjectIdFromUrlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string objectUrl;
        
        public GetObjectIdFromUrlRequestBody() {
        }
        
        public GetObjectIdFromUrlRequestBody(string objectUrl) {
            this.objectUrl = objectUrl;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public partial class GetObjectIdFromUrlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetObjectIdFromUrlResult;
        
        public GetObjectIdFromUrlResponseBody() {
        }
        
        public GetObjectIdFromUrlResponseBody(System.Xml.XmlElement GetObjectIdFromUrlResult) {
            this.GetObjectIdFromUrlResult = GetObjectIdFromUrlResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class WebsSoapClient : System.ServiceModel.ClientBase<WebsSoap>, WebsSoap {
        
        public WebsSoapClient() {
        }
        
        public WebsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWebCollectionResponse WebsSoap.GetWebCollection(GetWebCollectionRequest request) {
            return base.Channel.GetWebCollection(request);
        }
        
        public System.Xml.XmlElement GetWebCollection() {
            GetWebCollectionRequest inValue = new GetWebCollectionRequest();
            inValue.Body = new GetWebCollectionRequestBody();
            GetWebCollectionResponse retVal = ((WebsSoap)(this)).GetWebCollection(inValue);
            return retVal.Body.GetWebCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWebResponse WebsSoap.GetWeb(GetWebRequest request) {
            return base.Channel.GetWeb(request);
        }
        
        public System.Xml.XmlElement GetWeb(string webUrl) {
            GetWebRequest inValue = new GetWebRequest();
            inValue.Body = new GetWebRequestBody();
            inValue.Body.webUrl = webUrl;
            GetWebResponse retVal = ((WebsSoap)(this)).GetWeb(inValue);
            return retVal.Body.GetWebResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListTemplatesResponse WebsSoap.GetListTemplates(GetListTemplatesRequest request) {
            return base.Channel.GetListTemplates(request);
        }
        
        public System.Xml.XmlElement GetListTemplates() {
            GetListTemplatesRequest inValue = new GetListTemplatesRequest();
            inValue.Body = new GetListTemplatesRequestBody();
            GetListTemplatesResponse retVal = ((WebsSoap)(this)).GetListTemplates(inValue);
            return retVal.Body.GetListTemplatesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllSubWebCollectionResponse WebsSoap.GetAllSubWebCollection(GetAllSubWebCollectionRequest request) {
            return base.Channel.GetAllSubWebCollection(request);
        }
        
        public System.Xml.XmlElement GetAllSubWebCollection() {
            GetAllSubWebCollectionRequest inValue = new GetAllSubWebCollectionRequest();
            inValue.Body = new GetAllSubWebCollectionRequestBody();
            GetAllSubWebCollectionResponse retVal = ((WebsSoap)(this)).GetAllSubWebCollection(inValue);
            return retVal.Body.GetAllSubWebCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebUrlFromPageUrlResponse WebsSoap.WebUrlFromPageUrl(WebUrlFromPageUrlRequest request) {
            return base.Channel.WebUrlFromPageUrl(request);
        }
        
        public string WebUrlFromPageUrl(string pageUrl) {
            WebUrlFromPageUrlRequest inValue = new WebUrlFromPageUrlRequest();
            inValue.Body = new WebUrlFromPageUrlRequestBody();
            inValue.Body.pageUrl = pageUrl;
            WebUrlFromPageUrlResponse retVal = ((WebsSoap)(this)).WebUrlFromPageUrl(inValue);
            return retVal.Body.WebUrlFromPageUrlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContentTypesResponse WebsSoap.GetContentTypes(GetContentTypesRequest request) {
            return base.Channel.GetContentTypes(request);
        }
        
        public System.Xml.XmlElement GetContentTypes() {
            GetContentTypesRequest inValue = new GetContentTypesRequest();
            inValue.Body = new GetContentTypesRequestBody();
            GetContentTypesResponse retVal = ((WebsSoap)(this)).GetContentTypes(inValue);
            return retVal.Body.GetContentTypesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContentTypeResponse WebsSoap.GetContentType(GetContentTypeRequest request) {
            return base.Channel.GetContentType(request);
        }
        
        public System.Xml.XmlElement GetContentType(string contentTypeId) {
            GetContentTypeRequest inValue = new GetContentTypeRequest();
            inValue.Body = new GetContentTypeRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            GetContentTypeResponse retVal = ((WebsSoap)(this)).GetContentType(inValue);
            return retVal.Body.GetContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateContentTypeResponse WebsSoap.CreateContentType(CreateContentTypeRequest request) {
            return base.Channel.CreateContentType(request);
        }
        
        public string CreateContentType(string displayName, string parentType, System.Xml.XmlElement newFields, System.Xml.XmlElement contentTypeProperties) {
            CreateContentTypeRequest inValue = new CreateContentTypeRequest();
            inValue.Body = new CreateContentTypeRequestBody();
            inValue.Body.displayName = displayName;
            inValue.Body.parentType = parentType;
            inValue.Body.newFields = newFields;
            inValue.Body.contentTypeProperties = contentTypeProperties;
            CreateContentTypeResponse retVal = ((WebsSoap)(this)).CreateContentType(inValue);
            return retVal.Body.CreateContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContentTypeResponse WebsSoap.UpdateContentType(UpdateContentTypeRequest request) {
            return base.Channel.UpdateContentType(request);
        }
        
        public System.Xml.XmlElement UpdateContentType(string contentTypeId, System.Xml.XmlElement contentTypeProperties, System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields) {
            UpdateContentTypeRequest inValue = new UpdateContentTypeRequest();
            inValue.Body = new UpdateContentTypeRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.contentTypeProperties = contentTypeProperties;
            inValue.Body.newFields = newFields;
            inValue.Body.updateFields = updateFields;
            inValue.Body.deleteFields = deleteFields;
            UpdateContentTypeResponse retVal = ((WebsSoap)(this)).UpdateContentType(inValue);
            return retVal.Body.UpdateContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteContentTypeResponse WebsSoap.DeleteContentType(DeleteContentTypeRequest request) {
            return base.Channel.DeleteContentType(request);
        }
        
        public System.Xml.XmlElement DeleteContentType(string contentTypeId) {
            DeleteContentTypeRequest inValue = new DeleteContentTypeRequest();
            inValue.Body = new DeleteContentTypeRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            DeleteContentTypeResponse retVal = ((WebsSoap)(this)).DeleteContentType(inValue);
            return retVal.Body.DeleteContentTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContentTypeXmlDocumentResponse WebsSoap.UpdateContentTypeXmlDocument(UpdateContentTypeXmlDocumentRequest request) {
            return base.Channel.UpdateContentTypeXmlDocument(request);
        }
        
        public System.Xml.XmlElement UpdateContentTypeXmlDocument(string contentTypeId, System.Xml.XmlElement newDocument) {
            UpdateContentTypeXmlDocumentRequest inValue = new UpdateContentTypeXmlDocumentRequest();
            inValue.Body = new UpdateContentTypeXmlDocumentRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.newDocument = newDocument;
            UpdateContentTypeXmlDocumentResponse retVal = ((WebsSoap)(this)).UpdateContentTypeXmlDocument(inValue);
            return retVal.Body.UpdateContentTypeXmlDocumentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveContentTypeXmlDocumentResponse WebsSoap.RemoveContentTypeXmlDocument(RemoveContentTypeXmlDocumentRequest request) {
            return base.Channel.RemoveContentTypeXmlDocument(request);
        }
        
        public System.Xml.XmlElement RemoveContentTypeXmlDocument(string contentTypeId, string documentUri) {
            RemoveContentTypeXmlDocumentRequest inValue = new RemoveContentTypeXmlDocumentRequest();
            inValue.Body = new RemoveContentTypeXmlDocumentRequestBody();
            inValue.Body.contentTypeId = contentTypeId;
            inValue.Body.documentUri = documentUri;
            RemoveContentTypeXmlDocumentResponse retVal = ((WebsSoap)(this)).RemoveContentTypeXmlDocument(inValue);
            return retVal.Body.RemoveContentTypeXmlDocumentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetColumnsResponse WebsSoap.GetColumns(GetColumnsRequest request) {
            return base.Channel.GetColumns(request);
        }
        
        public System.Xml.XmlElement GetColumns() {
            GetColumnsRequest inValue = new GetColumnsRequest();
            inValue.Body = new GetColumnsRequestBody();
            GetColumnsResponse retVal = ((WebsSoap)(this)).GetColumns(inValue);
            return retVal.Body.GetColumnsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateColumnsResponse WebsSoap.UpdateColumns(UpdateColumnsRequest request) {
            return base.Channel.UpdateColumns(request);
        }
        
        public System.Xml.XmlElement UpdateColumns(System.Xml.XmlElement newFields, System.Xml.XmlElement updateFields, System.Xml.XmlElement deleteFields) {
            UpdateColumnsRequest inValue = new UpdateColumnsRequest();
            inValue.Body = new UpdateColumnsRequestBody();
            inValue.Body.newFields = newFields;
            inValue.Body.updateFields = updateFields;
            inValue.Body.deleteFields = deleteFields;
            UpdateColumnsResponse retVal = ((WebsSoap)(this)).UpdateColumns(inValue);
            return retVal.Body.UpdateColumnsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCustomizedPageStatusResponse WebsSoap.GetCustomizedPageStatus(GetCustomizedPageStatusRequest request) {
            return base.Channel.GetCustomizedPageStatus(request);
        }
        
        public string GetCustomizedPageStatus(string fileUrl) {
            GetCustomizedPageStatusRequest inValue = new GetCustomizedPageStatusRequest();
            inValue.Body = new GetCustomizedPageStatusRequestBody();
            inValue.Body.fileUrl = fileUrl;
            GetCustomizedPageStatusResponse retVal = ((WebsSoap)(this)).GetCustomizedPageStatus(inValue);
            return retVal.Body.GetCustomizedPageStatusResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RevertFileContentStreamResponse WebsSoap.RevertFileContentStream(RevertFileContentStreamRequest request) {
            return base.Channel.RevertFileContentStream(request);
        }
        
        public void RevertFileContentStream(string fileUrl) {
            RevertFileContentStreamRequest inValue = new RevertFileContentStreamRequest();
            inValue.Body = new RevertFileContentStreamRequestBody();
            inValue.Body.fileUrl = fileUrl;
            RevertFileContentStreamResponse retVal = ((WebsSoap)(this)).RevertFileContentStream(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomizeCssResponse WebsSoap.CustomizeCss(CustomizeCssRequest request) {
            return base.Channel.CustomizeCss(request);
        }
        
        public void CustomizeCss(string cssFile) {
            CustomizeCssRequest inValue = new CustomizeCssRequest();
            inValue.Body = new CustomizeCssRequestBody();
            inValue.Body.cssFile = cssFile;
            CustomizeCssResponse retVal = ((WebsSoap)(this)).CustomizeCss(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RevertCssResponse WebsSoap.RevertCss(RevertCssRequest request) {
            return base.Channel.RevertCss(request);
        }
        
        public void RevertCss(string cssFile) {
            RevertCssRequest inValue = new RevertCssRequest();
            inValue.Body = new RevertCssRequestBody();
            inValue.Body.cssFile = cssFile;
            RevertCssResponse retVal = ((WebsSoap)(this)).RevertCss(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivatedFeaturesResponse WebsSoap.GetActivatedFeatures(GetActivatedFeaturesRequest request) {
            return base.Channel.GetActivatedFeatures(request);
        }
        
        public string GetActivatedFeatures() {
            GetActivatedFeaturesRequest inValue = new GetActivatedFeaturesRequest();
            inValue.Body = new GetActivatedFeaturesRequestBody();
            GetActivatedFeaturesResponse retVal = ((WebsSoap)(this)).GetActivatedFeatures(inValue);
            return retVal.Body.GetActivatedFeaturesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetObjectIdFromUrlResponse WebsSoap.GetObjectIdFromUrl(GetObjectIdFromUrlRequest request) {
            return base.Channel.GetObjectIdFromUrl(request);
        }
        
        public System.Xml.XmlElement GetObjectIdFromUrl(string objectUrl) {
            GetObjectIdFromUrlRequest inValue = new GetObjectIdFromUrlRequest();
            inValue.Body = new GetObjectIdFromUrlRequestBody();
            inValue.Body.objectUrl = objectUrl;
            GetObjectIdFromUrlResponse retVal = ((WebsSoap)(this)).GetObjectIdFromUrl(inValue);
            return retVal.Body.GetObjectIdFromUrlResult;
        }
        
        public void RevertAllFileContentStreams() {
            base.Channel.RevertAllFileContentStreams();
        }
    }
}
