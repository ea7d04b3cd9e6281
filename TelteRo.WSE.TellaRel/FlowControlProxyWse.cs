/*
 * Client proxy for a flow-control web service with three operations, Push, Flush and
 * UpdateDataFeed, each offered as a blocking call and as a Begin/End asynchronous pair. Every
 * method passes its arguments to the inherited Invoke or BeginInvoke under the operation name and
 * reads the string reply from index 0 of the result array. Unlike the data-feed proxies,
 * UpdateDataFeed here takes the feed id as a string, and all operations use the namespace declared
 * in these attributes.
 */
namespace TelteRo.WSE.TellaRel {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using Microsoft.Web.Services2;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FlowControlWebserviceSoap", Namespace="http://tempuri.org/")]
    public class FlowControlProxyWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        /// <remarks/>
        public FlowControlProxyWse() {
			// Default endpoint for this instance; set Url before calling to target a different
			// deployment.
			this.Url = "http://devhost.example/TelteRo.FlowControl.Webservice/FlowControlWebservice.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Push", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Push(string request, string datafeedId) {
            // Push sends the request text and the feed id, in that order, as the two wrapped
            // parameters.
            object[] results = this.Invoke("Push", new object[] {
                        request,
                        datafeedId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPush(string request, string datafeedId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Push", new object[] {
                        request,
                        datafeedId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPush(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Flush", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Flush(string datafeedId) {
            // Flush takes only the feed id; the proxy just returns whatever reply string the
            // service sends.
            object[] results = this.Invoke("Flush", new object[] {
                        datafeedId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFlush(string datafeedId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Flush", new object[] {
                        datafeedId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndFlush(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateDataFeed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateDataFeed(string datafeedId) {
            // The id travels as a string here, so a numeric id must be converted by the caller,
            // unlike the int parameter of UpdateDataFeed in the data-feed proxies.
            object[] results = this.Invoke("UpdateDataFeed", new object[] {
                        datafeedId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDataFeed(string datafeedId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDataFeed", new object[] {
                        datafeedId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUpdateDataFeed(System.IAsyncResult asyncResult) {
            // Rethrows any error from the asynchronous call and otherwise returns its string
            // reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
