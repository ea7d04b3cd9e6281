/*
 * Sends a result string back to the WS-Addressing endpoints named in a request's ReplyTo and
 * FaultTo headers. It builds an AddressingProxyWse for the endpoint URI and calls its ProcessReply
 * or ProcessFault synchronously.
 */
using System;
using System.Web.Services;
using System.Security;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Messaging;
using TelteRo.WSE.InternalTools.Constants;
using TelteRo.WSE.InternalTools.Addressing;

namespace TelteRo.WSE.InternalTools.Helpers
{
    public class AddressingHelper
    {
        public static string RouteMessage(string username, string targetDomain, string payload)
        {
            return null;
        }

        public static void HandleReplyTo(SoapContext context, string returnstring)
        {
            EndpointReference replyEndpoint;
            AddressingProxyWse addrProxy;

            replyEndpoint = context.Addressing.ReplyTo;

            // Skips the call when ReplyTo is absent or its path contains "anonymous" in any letter
            // case. Under WS-Addressing, anonymous means the reply travels in the HTTP response
            // itself.
            if(replyEndpoint != null && replyEndpoint.Address.Value.AbsolutePath.ToLower().IndexOf("anonymous") < 0)
            {
                addrProxy = new AddressingProxyWse(replyEndpoint.Address.Value.AbsoluteUri);
                // Blocking call, so any network error or SOAP fault propagates to the caller of
                // HandleReplyTo.
                addrProxy.ProcessReply(returnstring);
            }
        }

        public static void HandleFaultTo(SoapContext context, string returnstring)
        {
            EndpointReference faultEndpoint;
            AddressingProxyWse faultProxy;

            faultEndpoint = context.Addressing.FaultTo;

            // Unlike ReplyTo, there is no anonymous check here, so any FaultTo header present
            // leads to a call.
            if (faultEndpoint != null)
            {
                faultProxy = new AddressingProxyWse(faultEndpoint.Address.Value.AbsoluteUri);
                faultProxy.ProcessFault(returnstring);
            }
        }
   }
}
