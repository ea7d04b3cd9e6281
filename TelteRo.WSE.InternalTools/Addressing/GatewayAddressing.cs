/*
 * Client proxy, built on WSE's WebServicesClientProtocol, that posts a single string to a gateway
 * addressing service through two operations, ProcessReply and ProcessFault. Each operation has a
 * blocking call and a Begin/End asynchronous pair. The target URL is fixed when the proxy is
 * constructed. Both operations use document/literal wrapped encoding in the same namespace, so the
 * string travels as the only child of a wrapper element named after the operation. For the
 * asynchronous form, the IAsyncResult returned by Begin must be handed to the matching End call to
 * finish the exchange.
 */
using System;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Web.Services;
using System.ComponentModel;
using Microsoft.Web.Services2;

namespace TelteRo.WSE.InternalTools.Addressing
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GatewayAddressingSoap", Namespace="http://gateway.example/Addressing")]
    public class AddressingProxyWse : Microsoft.Web.Services2.WebServicesClientProtocol {

        /// <remarks/>
        public AddressingProxyWse(string url) {
            // Every call below goes to this URL. AddressingHelper supplies the absolute URI taken
            // from a ReplyTo or FaultTo header.
            this.Url = url;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gateway.example/Addressing/ProcessFault", RequestNamespace="http://gateway.example/Addressing", ResponseNamespace="http://gateway.example/Addressing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ProcessFault(string faultMessage) {
            // Invoke serializes the string as the wrapped parameter and blocks until the service
            // answers. A SOAP fault comes back as a SoapException.
            this.Invoke("ProcessFault", new object[] {
                        faultMessage});
        }

        /// <remarks/>
        public System.IAsyncResult BeginProcessFault(string faultMessage, System.AsyncCallback callback, object asyncState) {
            // Returns at once. The callback later receives the IAsyncResult, and asyncState is
            // carried through unchanged.
            return this.BeginInvoke("ProcessFault", new object[] {
                        faultMessage}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndProcessFault(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginProcessFault completes and rethrows any error
            // that call raised.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gateway.example/Addressing/ProcessReply", RequestNamespace="http://gateway.example/Addressing", ResponseNamespace="http://gateway.example/Addressing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ProcessReply(string replyMessage) {
            // Same request shape as ProcessFault, but sent with the ProcessReply SOAP action.
            this.Invoke("ProcessReply", new object[] {
                        replyMessage});
        }

        /// <remarks/>
        public System.IAsyncResult BeginProcessReply(string replyMessage, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of ProcessReply. The result must be passed to EndProcessReply.
            return this.BeginInvoke("ProcessReply", new object[] {
                        replyMessage}, callback, asyncState);
        }

        /// <remarks/>
        public void EndProcessReply(System.IAsyncResult asyncResult) {
            // Waits for the call started by BeginProcessReply and surfaces its error, if any.
            this.EndInvoke(asyncResult);
        }
    }
}
