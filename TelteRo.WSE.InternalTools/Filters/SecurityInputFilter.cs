/*
 * WSE input filter that checks each incoming request against the target domain registered for its
 * sender. ProcessMessage gets the message ID, the username and the TargetDomainInfo header value,
 * loads and caches the domain through TargetDomainHelper, and then checks source IP, encryption
 * and signature in that order. Each step records an ErrorCodes entry under the message ID through
 * SecurityHelper.AddError and throws a SecurityException carrying the original exception text,
 * which stops the remaining steps. ProcessMessage catches and traces that exception, so the filter
 * itself never throws. The failure stays in SecurityHelper's error table, readable by message ID.
 */
using System;
using System.Web.Services;
using System.Security;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Messaging;
using TelteRo.WSE.InternalTools.Constants;
using TelteRo.WSE.InternalTools.Helpers;
using TelteRo.WSE.DataAccessObject;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.Util.Tracing;

namespace TelteRo.WSE.InternalTools.Filters
{
    public class SecurityInputFilter : SoapInputFilter
    {
        public SecurityInputFilter()
        {
        }

        public override void ProcessMessage(SoapEnvelope envelope)
        {
            SoapContext context;
            String uniqueId;
            String username;
            String tdInfo;
            TargetDomain td;

            try
            {
                context = GetSoapContext(envelope);
                // Responses pass through unchecked; only requests are validated.
                if (!context.IsRequest) return;

                // Must come first, because every later failure is stored under this ID. If it
                // throws, no error is recorded and only the catch below sees it.
                uniqueId = SecurityHelper.GetUniqueId(context);
                username = GetUsername(uniqueId, context);
                tdInfo = GetTdInfo(uniqueId, context);
                // Loads and caches the domain for this username and header value. The three checks
                // after it depend on the domain it returns.
                td = ValidateAndLoadTD(uniqueId, username, tdInfo);
                ValidateIpRange(uniqueId, context, username, td);
                ValidateEncryption(uniqueId, context, username, td);
                ValidateDigitalSignature(uniqueId, context, username, td);
            }
            catch (Exception e)
            {
                // Traces the full text, including the wrapped inner exception text from the
                // failing step.
                TraceWrapper.TraceError(e.ToString());
                envelope.CreateComment(e.ToString());
            }
        }

        private SoapContext GetSoapContext(SoapEnvelope env)
        {
            SoapContext context;

            context = env.Context;

            // Context is null when the message did not pass through the WSE pipeline.
            if (context == null)
            {
                // The SoapEnvelope is null. This is either a non-SOAP request or
                // it was called by the same SoapFormatter that protects your proxy
                throw new ApplicationException("Either a non-SOAP request was received or WSE is not properly installed for the Web application hosting the Web service.");
            }

            return context;
        }

        private string GetUsername(string uniqueId, SoapContext context)
        {
            String username = "";

            try
            {
                // Throws when no username token has both a non-empty name and password. That case
                // is recorded as USERNAME.
                username = SecurityHelper.GetUsername(context);
            }
            catch (Exception e)
            {
                SecurityHelper.AddError(uniqueId, ErrorCodes.USERNAME);
                throw new SecurityException(e.ToString());
            }

            return username;
        }

        private string GetTdInfo(string uniqueId, SoapContext context)
        {
            String tdInfo = "";

            try
            {
                // Throws when the header lacks a non-empty TargetDomainInfo element, which is
                // recorded as TARGETDOMAIN_MISSING.
                tdInfo = SecurityHelper.GetTargetDomainInfo(context);
            }
            catch (Exception e)
            {
                SecurityHelper.AddError(uniqueId, ErrorCodes.TARGETDOMAIN_MISSING);
                throw new SecurityException(e.ToString());
            }

            return tdInfo;
        }

        private TargetDomain ValidateAndLoadTD(string uniqueId, string username, string tdinfo)
        {
            TargetDomain td = null;

            try
            {
                // A failed load, e.g. no matching domain or an error in a DAO call, is recorded as
                // TARGETDOMAIN_DATABASE.
                TargetDomainHelper.ValidateAndLoadTargetDomain(username, tdinfo);
            }
            catch (Exception e)
            {
                SecurityHelper.AddError(uniqueId, ErrorCodes.TARGETDOMAIN_DATABASE);
                throw new SecurityException(e.ToString());
            }

            // Reads back the entry that the call above just cached, keyed by the same username and
            // header value.
            td = TargetDomainHelper.GetUserActionTargetDomain(username, tdinfo);

            return td;
        }

        private void ValidateEncryption(string uniqueId, SoapContext context, string username, TargetDomain td)
        {
            try
            {
                // Only enforced when the domain is marked as encrypted. Any failure is recorded as
                // ENCRYPTION.
                SecurityHelper.ValidateEncryption(context, username, td);
            }
            catch (Exception e)
            {
                SecurityHelper.AddError(uniqueId, ErrorCodes.ENCRYPTION);
                throw new SecurityException(e.ToString());
            }
        }

        private void ValidateDigitalSignature(string uniqueId, SoapContext context, string username, TargetDomain td)
        {
            try
            {
                // Only enforced when the domain requires a signature. Any failure is recorded as
                // SIGNATURE.
                SecurityHelper.ValidateDigitalSignature(context, username, td);
            }
            catch (Exception e)
            {
                SecurityHelper.AddError(uniqueId, ErrorCodes.SIGNATURE);
                throw new SecurityException(e.ToString());
            }
        }

        private void ValidateIpRange(string uniqueId, SoapContext context, string username, TargetDomain td)
        {
            try
            {
                // Reads the sender's address from the current HTTP request. Without an HTTP
                // context, the null access is caught and recorded as IPADDRESS.
                String fromIP = System.Web.HttpContext.Current.Request.UserHostAddress;

                // Returns silently when the domain has no IP list; otherwise the address must
                // equal one of its entries.
                SecurityHelper.ValidateIPAddress(fromIP, username, td);
            }
            catch (Exception e)
            {
                SecurityHelper.AddError(uniqueId, ErrorCodes.IPADDRESS);
                throw new SecurityException(e.ToString());
            }
        }
    }
}
