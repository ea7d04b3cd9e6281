/*
 * Routes the payload of a checked WSE request to the target domain's services and answers with
 * their result or an error code. The method first reads the errors that earlier pipeline stages
 * stored under the token's Id and the message's unique id, and clears both entries. If there is no
 * error, it hands the username, the target domain info and the payload to RoutingHelper. Both
 * errors and results are also sent on to FaultTo or ReplyTo when the request carries addressing
 * headers.
 */
using System;
using System.Web.Services;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Security.Tokens;
using TelteRo.WSE.InternalTools.Constants;
using TelteRo.WSE.InternalTools.Exceptions;
using TelteRo.WSE.InternalTools.Helpers;

namespace TelteRo.WSE.InternalTools
{
    /// <summary>
    /// The gateway: answers a checked message with what the target domain's services returned.
    /// </summary>
    [WebService(Namespace = "http://gateway.example/Gateway")]
    public class Gateway : WebService
    {
        [WebMethod]
        public string RouteMessage(string payload)
        {
            SoapContext context = RequestSoapContext.Current;
            string uniqueId = SecurityHelper.GetUniqueId(context);
            UsernameToken token = SecurityHelper.GetSecurityCredentials(context);

            // an error of UsernameTokenHelper (under the token's Id) comes before one of SecurityInputFilter (under uniqueId)
            string error = (token == null ? null : SecurityHelper.GetError(token.Id)) ?? SecurityHelper.GetError(uniqueId);
            // Both stored entries are removed before either return path, so an error lives only as
            // long as this request.
            if (token != null)
                SecurityHelper.RemoveError(token.Id);
            SecurityHelper.RemoveError(uniqueId);
            if (error != null)
                return Fault(context, error);

            string result;
            try
            {
                // Only GPiRoutingException is turned into the TARGETDOMAINSERVICE error; any other
                // exception leaves the method.
                result = RoutingHelper.RouteMessage(token.Username, SecurityHelper.GetTargetDomainInfo(context), payload);
            }
            catch (GPiRoutingException)
            {
                return Fault(context, ErrorCodes.TARGETDOMAINSERVICE);
            }

            if (context.Addressing != null)
                AddressingHelper.HandleReplyTo(context, result);
            return result;
        }

        /// <summary>
        /// Errors are returned as the method's ordinary string result, not as a SOAP fault, and are
        /// copied to FaultTo only when addressing headers exist.
        /// </summary>
        private static string Fault(SoapContext context, string error)
        {
            if (context.Addressing != null)
                AddressingHelper.HandleFaultTo(context, error);
            return error;
        }
    }
}
