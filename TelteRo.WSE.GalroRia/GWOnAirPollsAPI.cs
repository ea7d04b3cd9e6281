/*
 * Wraps a SOAP web service with four string-returning operations in a client proxy. Each
 * synchronous method makes up to three attempts, traces every exception, and returns a fixed error
 * string if all attempts fail, so no exception reaches the caller. Each Begin/End pair makes one
 * asynchronous attempt with no retry or fallback. Any errors from an asynchronous call surface
 * from the End method. All calls go to the Url that the constructor sets.
 */
namespace TelteRo.WSE.GalroRia {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Microsoft.VisualBasic;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GWOnAirPollsAPISoap", Namespace="GWOnAirPollsAPI")]
    public class GWOnAirPollsAPI : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Every retry loop runs for i = 0, 1 and 2, because it uses "&lt;=". So each synchronous
        /// call makes three attempts, not two.
        /// </summary>
        private const Int32 m_RetryCount = 2;
        /// <summary>
        /// Returned in place of a reply once every attempt has thrown. A caller can only detect
        /// failure by comparing the result with this text.
        /// </summary>
        private const string m_DefaultError = "GE100: Recived message properly.  Destination service handling inconclusive.";
        private const string m_SettingsFilename = "TelteRo.WSE.GalroRia.OnAirPollSettings.xml";
        /// <summary>
        /// Assigned a fixed path by the constructor.
        /// </summary>
        private string m_ErrorFilename;
        
        /// <remarks/>
        public GWOnAirPollsAPI() {
            this.m_ErrorFilename = "C:\\log\\GWOnAirPoll_Errors.txt";
            // Invoke reads the Url property on each call, so a caller can change the endpoint
            // after construction and before calling.
            this.Url = "http://203.0.113.9/CommercialAPI/GWOnAirPollsAPI.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GWOnAirPollsAPI/RequestOnAirPollResultsDelta", RequestNamespace="GWOnAirPollsAPI", ResponseNamespace="GWOnAirPollsAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RequestOnAirPollResultsDelta() {
            // The first successful Invoke returns at once. Only an exception moves the loop on to
            // the next attempt, and there is no delay between attempts.
            for (int i = 0; i <= m_RetryCount; i++) {
                try {
                    // The operation takes no parameters, so an empty argument array is sent. The
                    // reply comes back as the first element of the results array, and the cast
                    // fails if that element is not a string.
                    object[] results = this.Invoke("RequestOnAirPollResultsDelta", new object[0]);
                    return ((string)(results[0]));
                } catch (System.Exception ex) {
                    // Any exception is traced and then swallowed, including a SOAP fault, a
                    // timeout or a failed cast. The loop then tries again.
                    TelteRo.Util.Tracing.TraceWrapper.TraceError(ex.ToString());
                }
            }
            // Reached only after all three attempts have thrown.
            return m_DefaultError;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GWOnAirPollsAPI/InsertFakeVote_QA", RequestNamespace="GWOnAirPollsAPI", ResponseNamespace="GWOnAirPollsAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertFakeVote_QA(string Input) {
            for (int i = 0; i <= m_RetryCount; i++) {
                try {
                    // Sends Input as the single wrapped parameter. The retry and fallback behavior
                    // is the same as in RequestOnAirPollResultsDelta.
                    object[] results = this.Invoke("InsertFakeVote_QA", new object[] {
                    Input});
                    return ((string)(results[0]));
                } catch (System.Exception ex) {
                    TelteRo.Util.Tracing.TraceWrapper.TraceError(ex.ToString());
                }
            }
            return m_DefaultError;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GWOnAirPollsAPI/RequestOnAirPollResults", RequestNamespace="GWOnAirPollsAPI", ResponseNamespace="GWOnAirPollsAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RequestOnAirPollResults(string Input) {
            for (int i = 0; i <= m_RetryCount; i++) {
                try {
                    // Same retry pattern. A failure on every attempt gives the default error
                    // string, not null.
                    object[] results = this.Invoke("RequestOnAirPollResults", new object[] {
                    Input});
                    return ((string)(results[0]));
                } catch (System.Exception ex) {
                    TelteRo.Util.Tracing.TraceWrapper.TraceError(ex.ToString());
                }
            }
            return m_DefaultError;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GWOnAirPollsAPI/SpawnOnAirPoll", RequestNamespace="GWOnAirPollsAPI", ResponseNamespace="GWOnAirPollsAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SpawnOnAirPoll(string Input) {
            for (int i = 0; i <= m_RetryCount; i++) {
                try {
                    // A retry resends the same Input after any exception. If an earlier attempt
                    // reached the service and only the reply failed, the service may receive the
                    // request more than once.
                    object[] results = this.Invoke("SpawnOnAirPoll", new object[] {
                    Input});
                    return ((string)(results[0]));
                } catch (System.Exception ex) {
                    TelteRo.Util.Tracing.TraceWrapper.TraceError(ex.ToString());
                }
            }
            return m_DefaultError;
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSpawnOnAirPoll(string Input, System.AsyncCallback callback, object asyncState) {
            // Starts one asynchronous attempt. Unlike SpawnOnAirPoll, this path does not retry or
            // substitute the default error string.
            return this.BeginInvoke("SpawnOnAirPoll", new object[] {
                        Input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSpawnOnAirPoll(System.IAsyncResult asyncResult) {
            // EndInvoke completes the call and raises any error from it, so failures here reach
            // the caller as exceptions.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestOnAirPollResults(string Input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestOnAirPollResults", new object[] {
                        Input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRequestOnAirPollResults(System.IAsyncResult asyncResult) {
            // Same as EndSpawnOnAirPoll: an exception from the call is raised here and is not
            // traced.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertFakeVote_QA(string Input, System.AsyncCallback callback, object asyncState) {
            // A single asynchronous attempt with no error tracing.
            return this.BeginInvoke("InsertFakeVote_QA", new object[] {
                        Input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndInsertFakeVote_QA(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestOnAirPollResultsDelta(System.AsyncCallback callback, object asyncState) {
            // Passes an empty argument array to match the parameterless operation.
            return this.BeginInvoke("RequestOnAirPollResultsDelta", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRequestOnAirPollResultsDelta(System.IAsyncResult asyncResult) {
            // Returns the first result cast to string. Errors from the call propagate to the
            // caller.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
