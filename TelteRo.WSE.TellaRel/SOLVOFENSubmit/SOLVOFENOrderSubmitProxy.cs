/*
 * Client proxy for an order-submit service that authenticates each request with a SOAP header
 * object held on the instance. The constructor sets default subscriber values and a plain host
 * prefix as the transaction id. The SoapHeader attribute on the single-argument iTVSubmitOrder
 * makes the base class serialize that object into each request. The four-argument overloads first
 * overwrite the subscriber id, key and a tick-stamped transaction id, then send the order XML.
 * Later calls without credentials keep reusing whatever values were stored last.
 */
namespace TelteRo.WSE.TellaRel.SOLVOFENSubmit {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.Web.Services.WebServiceBindingAttribute(Name="iTVOrderSubmitSoap", Namespace="http://webservices.solvofen.com/iTVOrderSubmit")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SOLVOFENOrderSubmitProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Default header values, read only by the constructor; the submit overloads with
        /// credentials replace them on the instance.
        /// </summary>
        private const string SUBSCRIBER_ID = "YOUR_SUBSCRIBER_ID";
        private const string SUBSCRIBER_KEY = "YOUR_SUBSCRIBER_KEY";
        private const string TRANSACTION_ID_HOST = "GPi";

        /// <summary>
        /// Named by string in the SoapHeader attribute, so the field name and that string must stay
        /// identical for the header to go out.
        /// </summary>
        public AuthenticationHeader AuthenticationHeaderValue;
        /// <remarks/>
        public SOLVOFENOrderSubmitProxy() {
			//set timeout to 5 min for async
			base.Timeout = 300000;
			// no config support so hard coding the URL here, config code can be added if desired
			base.Url = "https://203.0.113.10/iTV/iTVOrderSubmit.asmx";
			
			// The header object exists from construction, so the plain submit overload can send it
			// without any earlier setup.
			this.AuthenticationHeaderValue = new SOLVOFENSubmit.AuthenticationHeader();
			
			AuthenticationHeaderValue.SubscriberId = SUBSCRIBER_ID;
			AuthenticationHeaderValue.SubscriberKey = SUBSCRIBER_KEY;
			AuthenticationHeaderValue.TransactionId = TRANSACTION_ID_HOST;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.solvofen.com/iTVOrderSubmit/iTVSubmitOrder", RequestNamespace="http://webservices.solvofen.com/iTVOrderSubmit", ResponseNamespace="http://webservices.solvofen.com/iTVOrderSubmit", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string iTVSubmitOrder(string xmlString) {
            object[] results = this.Invoke("iTVSubmitOrder", new object[] {
                        xmlString});
            return ((string)(results[0]));
        }
        
        public string iTVSubmitOrder(string xmlString, string subscriberId, string subscriberKey, string transactionHost) {
			this.AuthenticationHeaderValue.SubscriberId = subscriberId;
			this.AuthenticationHeaderValue.SubscriberKey = subscriberKey;
			// Transaction id is the host prefix, a colon and the current tick count, e.g. "H" with
			// 12345 ticks gives "H:12345"; the values stay on the instance after the call.
			this.AuthenticationHeaderValue.TransactionId = transactionHost + ":" + System.DateTime.Now.Ticks.ToString();
			return this.iTVSubmitOrder(xmlString);
        }

        /// <remarks/>
        public System.IAsyncResult BeginiTVSubmitOrder(string xmlString, System.AsyncCallback callback, object asyncState) {
            // Uses the header exactly as it stands now, either the defaults or the values from the
            // last credential overload.
            return this.BeginInvoke("iTVSubmitOrder", new object[] {
                        xmlString}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginiTVSubmitOrder(string xmlString, string subscriberId, string subscriberKey, string transactionHost, System.AsyncCallback callback, object asyncState) {
			this.AuthenticationHeaderValue.SubscriberId = subscriberId;
			this.AuthenticationHeaderValue.SubscriberKey = subscriberKey;
			// Stamps the header before BeginInvoke so the asynchronous request carries these
			// credentials.
			this.AuthenticationHeaderValue.TransactionId = transactionHost + ":" + System.DateTime.Now.Ticks.ToString();
            return this.BeginInvoke("iTVSubmitOrder", new object[] {
                        xmlString}, callback, asyncState);
        }

        /// <remarks/>
        public string EndiTVSubmitOrder(System.IAsyncResult asyncResult) {
            // Waits for the submit call if needed and rethrows its error; the reply string is at
            // index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
