namespace Adobe.FM.SharePoint.Connector.ViewsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class UpdateViewResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateViewResult;
        
        public UpdateViewResponseBody() {
        }
        
        public UpdateViewResponseBody(System.Xml.XmlElement UpdateViewResult) {
            this.UpdateViewResult = UpdateViewResult;
        }
    }
    

}
namespace Adobe.FM.SharePoint.Connector.ViewsService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateViewHtmlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string listName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string viewName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public System.Xml.XmlElement viewProperties;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.Xml.XmlElement toolbar;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.Xml.XmlElement viewHeader;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public System.Xml.XmlElement viewBody;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public System.Xml.XmlElement viewFooter;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public System.Xml.XmlElement viewEmpty;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public System.Xml.XmlElement rowLimitExceeded;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public System.Xml.XmlElement query;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public System.Xml.XmlElement viewFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public System.Xml.XmlElement aggregations;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public System.Xml.XmlElement formats;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public System.Xml.XmlElement rowLimit;
        
        public UpdateViewHtmlRequestBody() {
        }
        
        public UpdateViewHtmlRequestBody(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit) {
            this.listName = listName;
            this.viewName = viewName;
            this.viewProperties = viewProperties;
            this.toolbar = toolbar;
            this.viewHeader = viewHeader;
            this.viewBody = viewBody;
            this.viewFooter = viewFooter;
            this.viewEmpty = viewEmpty;
            this.rowLimitExceeded = rowLimitExceeded;
            this.query = query;
            this.viewFields = viewFields;
            this.aggregations = aggregations;
            this.formats = formats;
            this.rowLimit = rowLimit;
        }
    }
}


namespace Adobe.FM.SharePoint.Connector.ViewsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateViewHtmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement UpdateViewHtmlResult;
        
        public UpdateViewHtmlResponseBody() {
        }
        
        public UpdateViewHtmlResponseBody(System.Xml.XmlElement UpdateViewHtmlResult) {
            this.UpdateViewHtmlResult = UpdateViewHtmlResult;
        }
    }
}


namespace Adobe.FM.SharePoint.Connector.ViewsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateViewHtml2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string listName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string viewName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public System.Xml.XmlElement viewProperties;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.Xml.XmlElement toolbar;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.Xml.XmlElement viewHeader;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public System.Xml.XmlElement viewBody;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public System.Xml.XmlElement viewFooter;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public System.Xml.XmlElement viewEmpty;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public System.Xml.XmlElement rowLimitExceeded;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public System.Xml.XmlElement query;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public System.Xml.XmlElement viewFields;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public System.Xml.XmlElement aggregations;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public System.Xml.XmlElement formats;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public System.Xml.XmlElement rowLimit;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string openApplicationExtension;
        
        public UpdateViewHtml2RequestBody() {
        }
        
        public UpdateViewHtml2RequestBody(string listName, string viewName, System.Xml.XmlElement viewProperties, System.Xml.XmlElement toolbar, System.Xml.XmlElement viewHeader, System.Xml.XmlElement viewBody, System.Xml.XmlElement viewFooter, System.Xml.XmlElement viewEmpty, System.Xml.XmlElement rowLimitExceeded, System.Xml.XmlElement query, System.Xml.XmlElement viewFields, System.Xml.XmlElement aggregations, System.Xml.XmlElement formats, System.Xml.XmlElement rowLimit, string openApplicationExtension) {
            this.listName = listName;
            this.viewName = viewName;
            this.viewProperties = viewProperties;
            this.toolbar = toolbar;
            this.viewHeader = viewHeader;
            this.viewBody = viewBody;
            this.viewFooter = viewFooter;
            this.viewEmpty = viewEmpty;
            this.rowLimitExceeded = rowLimitExceeded;
            this.query = query;
            this.viewFields = viewFields;
            this.aggregations = aggregations;
            this.formats = formats;
            this.rowLimit = rowLimit;
            this.openApplicationExtension = openApplicationExtension;
        }
    }
}
