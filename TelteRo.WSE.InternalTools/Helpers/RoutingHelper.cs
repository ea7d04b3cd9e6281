/*
 * Forwards a payload to every URL configured for a user's cached target domain. It uses a web
 * service proxy class loaded by reflection from the assembly and type names stored on the domain.
 * RouteMessage takes the domain from TargetDomainHelper's cache, so ValidateAndLoadTargetDomain
 * must already have run for the same username and domain string. It then builds the proxy and
 * passes it to RouteDomain, which calls the domain's proxy method once per URL, reusing the same
 * proxy object, and concatenates the string results.
 */
using System;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Reflection;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Messaging;
using TelteRo.WSE.InternalTools.Constants;
using TelteRo.WSE.InternalTools.Exceptions;
using TelteRo.WSE.DataAccessObject;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.Util.Tracing;

namespace TelteRo.WSE.InternalTools.Helpers
{
    public class RoutingHelper
    {
        /// <summary>
        /// Read once when the type is first used. A missing setting converts to 0; a non-numeric
        /// value makes the type initializer throw. The value is in milliseconds.
        /// </summary>
        static private int proxyTimeout = Convert.ToInt32(ConfigurationSettings.AppSettings["ProxyTimeout"]);
    
        public static string RouteMessage(string username, string targetDomain, string payload)
        {
            HttpWebClientProtocol proxy = null;

            try
            {
                // Returns null when the pair was never loaded. The proxy creation below then fails
                // with a NullReferenceException, which becomes a GPiRoutingException.
                TargetDomain domain = TargetDomainHelper.GetUserActionTargetDomain(username, targetDomain);
                proxy = GetWebServiceProxy(domain);
                TraceWrapper.TraceInfo("Proxy created");
                return RouteDomain(domain, proxy, payload);
            }
            catch (System.SystemException e)
            {
                // Only SystemException is wrapped; other exceptions leave RouteMessage unchanged.
                TraceWrapper.TraceError("Failed to init proxy: " + e.ToString());
                throw new GPiRoutingException(e.ToString());
            }
        }

        public static string RouteDomain(TargetDomain domain, HttpWebClientProtocol proxy, string payload)
        {
            String resultString = "";

            // URLs are called in their stored order. Results are appended with no separator, e.g.
            // "A" then "B" gives "AB".
            foreach (TargetDomainUrl url in domain.Urls)
            {
                try
                {
                    proxy.Url = url.Url;
                    proxy.Timeout = proxyTimeout;
                    // Builds the argument list with the payload first and the URL's stored
                    // arguments placed at their own indexes.
                    object[] argsObject = WrapPayloadArgument(url.Arguments, payload);
                    // Looks up the domain's method by name on the proxy's runtime type. The cast
                    // throws when the method returns a non-string, and that error is caught below
                    // like any other.
                    object result = proxy.GetType().InvokeMember(domain.ProxyMethod, BindingFlags.InvokeMethod, null, proxy, argsObject);
                    resultString += (string)result;
                }
                catch (Exception e)
                {
                    TraceWrapper.TraceError("Exception on " + url.Url + " for: " + e.ToString());
                    // The exception text goes into the result in place of a reply, and the loop
                    // moves on to the next URL.
                    resultString += e.ToString();
                }
            }

            return resultString;
         }

        private static string[] WrapPayloadArgument(TargetDomainUrlArgument[] args, string payload)
        {
            // One slot per stored argument plus slot 0 for the payload. Slots that no argument
            // names stay null.
            String[] arguments = new String[args.Length + 1];
            arguments[0] = payload;

            foreach (TargetDomainUrlArgument arg in args)
            {
                // For example, arguments with indexes 1 and 2 give [payload, v1, v2]. An index of
                // 0 replaces the payload, and an index past the count throws.
                arguments[arg.ArgumentIndex] = arg.ArgumentValue;
            }

            return arguments;
        }

        private static HttpWebClientProtocol GetWebServiceProxy(TargetDomain td)
        {
            AssemblyName assemblyName = new AssemblyName();
            assemblyName.Name = td.ProxyAssembly;
            // Loads by simple name only, so the proxy assembly has to be resolvable from the
            // application's probing paths.
            Assembly proxyAssembly = Assembly.Load(assemblyName);
            Type type = proxyAssembly.GetType(td.ProxyType);
            // Calls the type's parameterless constructor, including a non-public one. The type
            // must derive from HttpWebClientProtocol, or the cast throws.
            return (HttpWebClientProtocol)type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, new object[0]);
        }
    }
}
