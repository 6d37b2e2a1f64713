namespace Adobe.FM.SharePoint.Connector.ViewsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateViewResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewResponseBody Body;
        
        public UpdateViewResponse() {
        }
        
        public UpdateViewResponse(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateViewHtmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewHtml", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlRequestBody Body;
        
        public UpdateViewHtmlRequest() {
        }
        
        public UpdateViewHtmlRequest(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateViewHtmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewHtmlResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlResponseBody Body;
        
        public UpdateViewHtmlResponse() {
        }
        
        public UpdateViewHtmlResponse(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateViewHtml2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewHtml2", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2RequestBody Body;
        
        public UpdateViewHtml2Request() {
        }
        
        public UpdateViewHtml2Request(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateViewHtml2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateViewHtml2Response", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2ResponseBody Body;
        
        public UpdateViewHtml2Response() {
        }
        
        public UpdateViewHtml2Response(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateViewHtml2ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateViewHtml2Result;
        
        public UpdateViewHtml2ResponseBody() {
        }
        
        public UpdateViewHtml2ResponseBody(System.Xml.XmlElement UpdateViewHtml2Result) {
            this.UpdateViewHtml2Result = UpdateViewHtml2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ViewsSoapClient : System.ServiceModel.ClientBase<Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap>, Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap {
        
        public ViewsSoapClient() {
        }
        
        public ViewsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ViewsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ViewsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ViewsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.GetViewResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.GetView(Adobe.FM.SharePoint.Connector.ViewsService.GetViewRequest request) {
            return base.Channel.GetView(request);
        }
        
        public System.Xml.XmlElement GetView(string listName, string viewName) {
            Adobe.FM.SharePoint.Connector.ViewsService.GetViewRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.GetViewRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.GetViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            Adobe.FM.SharePoint.Connector.ViewsService.GetViewResponse retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).GetView(inValue);
            return retVal.Body.GetViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.GetViewHtmlResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.GetViewHtml(Adobe.FM.SharePoint.Connector.ViewsService.GetViewHtmlRequest request) {
            return base.Channel.GetViewHtml(request);
        }
        
        public System.Xml.XmlElement GetViewHtml(string listName, string viewName) {
            Adobe.FM.SharePoint.Connector.ViewsService.GetViewHtmlRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.GetViewHtmlRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.GetViewHtmlRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            Adobe.FM.SharePoint.Connector.ViewsService.GetViewHtmlResponse retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).GetViewHtml(inValue);
            return retVal.Body.GetViewHtmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.DeleteViewResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.DeleteView(Adobe.FM.SharePoint.Connector.ViewsService.DeleteViewRequest request) {
            return base.Channel.DeleteView(request);
        }
        
        public void DeleteView(string listName, string viewName) {
            Adobe.FM.SharePoint.Connector.ViewsService.DeleteViewRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.DeleteViewRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.DeleteViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).DeleteView(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.AddViewResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.AddView(Adobe.FM.SharePoint.Connector.ViewsService.AddViewRequest request) {
            return base.Channel.AddView(request);
        }
        
        public System.Xml.XmlElement AddView(string listName, string viewName, System.Xml.XmlElement viewFields, System.Xml.XmlElement query, System.Xml.XmlElement rowLimit, string type, bool makeViewDefault) {
            Adobe.FM.SharePoint.Connector.ViewsService.AddViewRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.AddViewRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.AddViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewFields = viewFields;
            inValue.Body.query = query;
            inValue.Body.rowLimit = rowLimit;
            inValue.Body.type = type;
            inValue.Body.makeViewDefault = makeViewDefault;
            Adobe.FM.SharePoint.Connector.ViewsService.AddViewResponse retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).AddView(inValue);
            return retVal.Body.AddViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.GetViewCollectionResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.GetViewCollection(Adobe.FM.SharePoint.Connector.ViewsService.GetViewCollectionRequest request) {
            return base.Channel.GetViewCollection(request);
        }
        
        public System.Xml.XmlElement GetViewCollection(string listName) {
            Adobe.FM.SharePoint.Connector.ViewsService.GetViewCollectionRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.GetViewCollectionRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.GetViewCollectionRequestBody();
            inValue.Body.listName = listName;
            Adobe.FM.SharePoint.Connector.ViewsService.GetViewCollectionResponse retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).GetViewCollection(inValue);
            return retVal.Body.GetViewCollectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.UpdateView(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewRequest request) {
            return base.Channel.UpdateView(request);
        }
        
        public System.Xml.XmlElement UpdateView(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit) {
            Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewProperties = viewProperties;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.aggregations = aggregations;
            inValue.Body.formats = formats;
            inValue.Body.rowLimit = rowLimit;
            Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewResponse retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).UpdateView(inValue);
            return retVal.Body.UpdateViewResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlResponse Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.UpdateViewHtml(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlRequest request) {
            return base.Channel.UpdateViewHtml(request);
        }
        
        public System.Xml.XmlElement UpdateViewHtml(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit) {
            Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlRequest inValue = new Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlRequest();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlRequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewProperties = viewProperties;
            inValue.Body.toolbar = toolbar;
            inValue.Body.viewHeader = viewHeader;
            inValue.Body.viewBody = viewBody;
            inValue.Body.viewFooter = viewFooter;
            inValue.Body.viewEmpty = viewEmpty;
            inValue.Body.rowLimitExceeded = rowLimitExceeded;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.aggregations = aggregations;
            inValue.Body.formats = formats;
            inValue.Body.rowLimit = rowLimit;
            Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtmlResponse retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).UpdateViewHtml(inValue);
            return retVal.Body.UpdateViewHtmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2Response Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap.UpdateViewHtml2(Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2Request request) {
            return base.Channel.UpdateViewHtml2(request);
        }
        
        public System.Xml.XmlElement UpdateViewHtml2(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit, string openApplicationExtension) {
            Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2Request inValue = new Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2Request();
            inValue.Body = new Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2RequestBody();
            inValue.Body.listName = listName;
            inValue.Body.viewName = viewName;
            inValue.Body.viewProperties = viewProperties;
            inValue.Body.toolbar = toolbar;
            inValue.Body.viewHeader = viewHeader;
            inValue.Body.viewBody = viewBody;
            inValue.Body.viewFooter = viewFooter;
            inValue.Body.viewEmpty = viewEmpty;
            inValue.Body.rowLimitExceeded = rowLimitExceeded;
            inValue.Body.query = query;
            inValue.Body.viewFields = viewFields;
            inValue.Body.aggregations = aggregations;
            inValue.Body.formats = formats;
            inValue.Body.rowLimit = rowLimit;
            inValue.Body.openApplicationExtension = openApplicationExtension;
            Adobe.FM.SharePoint.Connector.ViewsService.UpdateViewHtml2Response retVal = ((Adobe.FM.SharePoint.Connector.ViewsService.ViewsSoap)(this)).UpdateViewHtml2(inValue);
            return retVal.Body.UpdateViewHtml2Result;
        }
    }
}
