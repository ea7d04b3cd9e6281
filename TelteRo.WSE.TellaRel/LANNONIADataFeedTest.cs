/*
 * Client proxy with a single Test operation: it sends one payload string to the test service and
 * returns the service's string reply, either blocking through Test or asynchronously through
 * BeginTest and EndTest.
 */
namespace TelteRo.WSE.TellaRel {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.Web.Services.WebServiceBindingAttribute(Name="LANNONIADataFeedTestSoap", Namespace="http://GPGW.EventMatrix.com/LANNONIADataFeedTest")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LANNONIADataFeedTestProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public LANNONIADataFeedTestProxy() {
			// Default endpoint of the test service; reassign Url to call a different host.
			this.Url = "http://203.0.113.20/LANNONIADataFeedTest/LANNONIADataFeedTest.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/LANNONIADataFeedTest/Test", RequestNamespace="http://GPGW.EventMatrix.com/LANNONIADataFeedTest", ResponseNamespace="http://GPGW.EventMatrix.com/LANNONIADataFeedTest", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Test(string payload) {
            // The payload is the only wrapped parameter, and the reply is taken from index 0 and
            // cast to string.
            object[] results = this.Invoke("Test", new object[] {
                        payload});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTest(string payload, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Test", new object[] {
                        payload}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTest(System.IAsyncResult asyncResult) {
            // Must receive the handle returned by BeginTest; any failure of the call is rethrown
            // here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
