/*
 * Holds the application-settings keys and stored procedure names that the database DAO classes
 * pass to ConfigurationSettings and SqlHelper, so each name is spelled in one place.
 */
using System;

namespace TelteRo.WSE.DatabaseDAO
{
    public class DatabaseDAOConstants
    {
        public DatabaseDAOConstants()
        {
        }

        // app config keys
        public const String CONNECTION_KEY = "TelteRo.WSE.DatabaseDAO.Connection";
        public const String PROXYTIMEOUT_KEY =  "ProxyTimeout";

        // StoredProcs
        public const String SP_CONTACT_BY_LOGIN = "GatewayContactSelect_ByLoginId";
        /// <summary>
        /// This procedure and the login-id procedure above back the two GetContactFromDb overloads
        /// in ContactDbDAO.
        /// </summary>
        public const String SP_CONTACT_BY_CONTACT = "GatewayContactSelect_ByContactId";
        public const String SP_TARGETDOMAIN_BY_LOGININFO = "GatewayTargetDomainSelect_ByLoginAndInfo";
        public const String SP_TARGETDOMAINARG_BY_LOGININFO = "GatewayTargetDomainArgSelect_ByLoginAndInfo";
        public const String SP_TARGETDOMAINURL_BY_LOGININFO = "GatewayTargetDomainSelectUrl_ByLoginAndInfo";
        public const String SP_TARGETDOMAINURL_BY_URLID = "GatewayTargetDomainSelectUrlArgs_ByUrlId";
        public const String SP_TARGETDOMAINIPS_BY_LOGININFO = "GatewayTargetDomainIPsSelect_ByLoginAndInfo";
    }
}
