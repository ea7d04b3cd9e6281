/*
 * Loads a TargetDomain with its URLs, IP list and contact through the DAO factory, and caches it
 * in a static two-level table keyed by username, then by target domain string.
 * ValidateAndLoadTargetDomain fills the cache and GetUserActionTargetDomain reads it. A domain
 * becomes visible to readers only after a load for the same pair, and a reload replaces the entry.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using TelteRo.WSE.InternalTools.Exceptions;
using TelteRo.WSE.DataAccessObject.Abstract;
using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.InternalTools.Helpers
{
	public class TargetDomainHelper
	{
        /// <summary>
        /// Username maps to an inner Hashtable of domain string to TargetDomain. Writers lock the
        /// outer table; readers do not.
        /// </summary>
        public static Hashtable m_UserActionTable = new Hashtable();

        public static void ValidateAndLoadTargetDomain(String username, String targetdomaininfo)
        {
            TargetDomain td;

            // If no domain comes back, the property assignments below throw. SecurityInputFilter
            // records that failure as TARGETDOMAIN_DATABASE.
            td = AbstractDAOFactory.GetDAOFactory().GetTargetDomainDAO().GetTargetDomainByUserAndInfo(username, targetdomaininfo);
            
            td.Urls = AbstractDAOFactory.GetDAOFactory().GetTargetDomainUrlArgumentDAO().GetTargetDomainUrlArgByUserAndInfo(username, targetdomaininfo);

            td.IPRange = AbstractDAOFactory.GetDAOFactory().GetTargetDomainIPRangeDAO().GetTargetDomainIPsByUserAndInfo(username, targetdomaininfo);

            td.UserContact = AbstractDAOFactory.GetDAOFactory().GetContactDAO().GetContactByLoginId(username);

            // The domain is cached only after every DAO call has succeeded, so a partly loaded
            // domain is never stored.
            SetUserActionTargetDomain(username, targetdomaininfo, td);
        }

         public static TargetDomain GetUserActionTargetDomain(String username, String targetdomainstring)
        {
            // Returns null when either the username or the domain string has no entry.
            if(m_UserActionTable.ContainsKey(username))
                if (((Hashtable)m_UserActionTable[username]).ContainsKey(targetdomainstring))
                    return (TargetDomain)((Hashtable)m_UserActionTable[username])[targetdomainstring];

            return null;
        }

        private static void SetUserActionTargetDomain(String username, String targetdomainstring, TargetDomain td)
        {
            lock (m_UserActionTable)
            {

                // The inner table is created on the first domain loaded for a user.
                if (!m_UserActionTable.ContainsKey(username))
                    m_UserActionTable[username] = new Hashtable();

                ((Hashtable)m_UserActionTable[username])[targetdomainstring] = td;
            }
        }
    }
}
