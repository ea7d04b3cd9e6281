/*
 * Client proxy for a SOAP data-feed service. Each public method puts its arguments into an object
 * array and hands them to the inherited Invoke or BeginInvoke under a web-method name, then casts
 * element 0 of the result array to string. The attributes on each synchronous method give the SOAP
 * action, the namespaces and the wrapped literal layout that the base class uses to build the
 * request. Push2, Push3 and Push4 send one request to several feed ids, making one Push call after
 * another and joining the replies with spaces. The only state is the endpoint Url set in the
 * constructor.
 */
namespace TelteRo.WSE.TellaRel {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataFeedServiceSoap", Namespace="http://GPGW.EventMatrix.com/GPDataFeed")]
    public class DataFeedProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public DataFeedProxy() {
			// Default endpoint for every call on this instance; callers can reassign the Url
			// property after construction to reach another host.
			this.Url = "http://10.10.1.123/TelteRo.Webservice.DataFeed/DatafeedService.asmx";
        }
        
        /// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/Push", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Push(string request, string datafeedId) {
            // The array order must match the web method's parameter order, request first and then
            // the feed id, because the base class writes them as child elements of the wrapped
            // Push element.
            object[] results = this.Invoke("Push", new object[] {
                        request,
                        datafeedId});
            // The reply value sits at index 0 of the results; if it deserializes to null, the cast
            // gives a null string instead of throwing.
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/Push", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string Push2(string request, string datafeedId1, string datafeedId2) {
			// Invoke is given the name Push, so each call goes out as a plain Push with the same
			// request text and one id. The calls run one after another, so if a later call throws,
			// the earlier pushes have already completed and their replies are lost with the
			// exception.
			object[] results = this.Invoke("Push", new object[] {
															request,
															datafeedId1});
			object[] results2 = this.Invoke("Push", new object[] {
															request,
															datafeedId2});
			// Replies are joined with one space in call order, e.g. "A" and "B" give "A B"; a null
			// reply adds an empty string, so null and "B" give " B".
			return ((string)(results[0])) + " " + ((string)(results2[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/Push", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string Push3(string request, string datafeedId1, string datafeedId2, string datafeedId3) {
			// Same pattern as Push2 with three sequential Push calls; the order of the ids sets
			// the order of the words in the result.
			object[] results = this.Invoke("Push", new object[] {
															request,
															datafeedId1});
			object[] results2 = this.Invoke("Push", new object[] {
															request,
															datafeedId2});
			object[] results3 = this.Invoke("Push", new object[] {
															request,
															datafeedId3});
			// Three replies give two separators, e.g. "A", "B", "C" give "A B C". A reply that
			// itself contains spaces cannot be told apart from the separators.
			return ((string)(results[0])) + " " + ((string)(results2[0])) + " " + ((string)(results3[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/Push", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string Push4(string request, string datafeedId1, string datafeedId2, string datafeedId3, string datafeedId4) {
			// No id is checked or skipped, so a null or repeated id is still sent as its own Push
			// call.
			object[] results = this.Invoke("Push", new object[] {
															request,
															datafeedId1});
			object[] results2 = this.Invoke("Push", new object[] {
															request,
															datafeedId2});
			object[] results3 = this.Invoke("Push", new object[] {
															request,
															datafeedId3});
			object[] results4 = this.Invoke("Push", new object[] {
															request,
															datafeedId4});
			return ((string)(results[0])) + " " + ((string)(results2[0])) + " " + ((string)(results3[0])) + " " + ((string)(results4[0]));
		}

        /// <remarks/>
        public System.IAsyncResult BeginPush(string request, string datafeedId, System.AsyncCallback callback, object asyncState) {
            // Returns at once with a handle that must later be passed to EndPush; callback and
            // asyncState go to the base class unchanged.
            return this.BeginInvoke("Push", new object[] {
                        request,
                        datafeedId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPush(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call if it has not finished and rethrows any failure from
            // it, so errors from the asynchronous Push appear here and not in BeginPush.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/AddDataFeed", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddDataFeed(int id) {
            object[] results = this.Invoke("AddDataFeed", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddDataFeed(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDataFeed", new object[] {
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddDataFeed(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/UpdateDataFeed", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateDataFeed(int id) {
            object[] results = this.Invoke("UpdateDataFeed", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDataFeed(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDataFeed", new object[] {
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUpdateDataFeed(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/AddMessageListener", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddMessageListener(string listener) {
            // Nothing is returned, so the results from Invoke are ignored; success shows only as
            // the absence of an exception.
            this.Invoke("AddMessageListener", new object[] {
                        listener});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddMessageListener(string listener, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddMessageListener", new object[] {
                        listener}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddMessageListener(System.IAsyncResult asyncResult) {
            // Called only to wait for completion and to surface any error, since there is no
            // result to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GPGW.EventMatrix.com/GPDataFeed/RemoveMessageListener", RequestNamespace="http://GPGW.EventMatrix.com/GPDataFeed", ResponseNamespace="http://GPGW.EventMatrix.com/GPDataFeed", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveMessageListener(string listener) {
            this.Invoke("RemoveMessageListener", new object[] {
                        listener});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveMessageListener(string listener, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveMessageListener", new object[] {
                        listener}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveMessageListener(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
