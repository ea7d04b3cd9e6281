/*
 * Holds the texts that the security checks store against a message or token ID when a check fails.
 * Each text starts with a short code followed by a readable reason, and as constants they are
 * compiled into every caller.
 */
namespace TelteRo.WSE.InternalTools.Constants
{
    public class ErrorCodes
    {
        public const string SECURITYTOKEN = "GE01: Invalid Security Token";
        public const string PASSWORD = "GE02: Invalid Password";
        public const string USERNAME = "GE03: Invalid Username";
        public const string ENCRYPTION = "GE04: Encryption Error";
        public const string IPADDRESS = "GE05: Invalid IP Address";
        public const string SIGNATURE = "GE06: Invalid Digital Signature";
        /// <summary>
        /// Recorded when loading the domain for the username and TargetDomainInfo pair fails, as
        /// opposed to the header being absent (GE08).
        /// </summary>
        public const string TARGETDOMAIN_DATABASE = "GE07: Invalid Target Domain";
        public const string TARGETDOMAIN_MISSING = "GE08: Missing Target Domain";
        public const string TARGETDOMAINSERVICE = "GE09: Invalid Target Domain Service";
        public const string SOAPMESSAGE = "GE10: Invalid SOAP Message";
    }
}
