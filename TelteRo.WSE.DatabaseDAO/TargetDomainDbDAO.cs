/*
 * Fetches the target domain configuration for a login and domain-info string through one stored
 * procedure, mapping the first returned row onto a TargetDomain. The connection string comes
 * either from the caller or from application settings. A lookup succeeds only when a row exists
 * and its TargetDomainInfo compares equal to the requested value; otherwise FinderException is
 * thrown.
 */
using System;
using System.Data;
using Microsoft.ApplicationBlocks.Data2;
using System.Configuration;
using System.Data.SqlClient;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.WSE.DataAccessObject.Exceptions;
using TelteRo.WSE.DataAccessObject.Interfaces;

namespace TelteRo.WSE.DatabaseDAO
{
    public class TargetDomainDbDAO: ITargetDomainDAO
    {
        private String m_Connection;

        /// <summary>
        /// Lets a caller supply the connection string directly instead of reading it from
        /// application settings.
        /// </summary>
        public TargetDomainDbDAO(String connectionString)
        {
            m_Connection = connectionString;
        }

        public TargetDomainDbDAO()
        {
            m_Connection = ConfigurationSettings.AppSettings[DatabaseDAOConstants.CONNECTION_KEY];

        }

        #region ITargetDomainDAO Members

        public TargetDomain GetTargetDomainByUserAndInfo(string username, string targetDomainInfo)
        {
            return GetTargetDomainFromDb(username,targetDomainInfo);
        }

        #endregion

        private TargetDomain GetTargetDomainFromDb(String loginId, String targetDomainInfo)
        {
            SqlParameter[] sqlParm = new SqlParameter[2];
            sqlParm[0] = new SqlParameter("@LoginId", loginId);
            sqlParm[1] = new SqlParameter("@TargetDomainInfo", targetDomainInfo);
            
            // execute stored procedure
            DataTable table = null;
            // Database errors are written to the console and then rethrown with their original
            // stack, so callers still see the failure.
            try
            {
                DataSet dataSet = SqlHelper.ExecuteDataset(m_Connection,CommandType.StoredProcedure,DatabaseDAOConstants.SP_TARGETDOMAIN_BY_LOGININFO, sqlParm);
                table = dataSet.Tables[0];
            }
            catch(Exception e)
            {
                System.Console.WriteLine(e.ToString());
                throw;
            }
            
            if(table.Rows.Count == 0)
            {
                throw new FinderException("TargetDomain not found in Database for loginid " + loginId);
            }
            // return the single targetDomain
            DataRow dRow = table.Rows[0];

            TargetDomain domain = new TargetDomain();
            
            // Columns are cast directly, so a DBNull value throws InvalidCastException. The
            // IsSigned column feeds IsDigitallySigned.
            domain.TargetDomainId = (int)dRow["TargetDomainId"];
            domain.ContactId = (int)dRow["ContactId"];
            domain.TargetDomainInfo = (String)dRow["TargetDomainInfo"];
            domain.ProxyAssembly = (String)dRow["ProxyAssembly"];
            domain.ProxyType = (String)dRow["ProxyType"];
            domain.ProxyMethod = (String)dRow["ProxyMethod"];
            domain.IsEncrypted = (bool)dRow["IsEncrypted"];
            domain.IsDigitallySigned = (bool)dRow["IsSigned"];
            domain.X509Description = (String)dRow["X509Description"];

            // Rejects a row whose domain info differs from the requested one. CompareTo uses a
            // culture-sensitive comparison, so "abc" against "ABC" gives a non-zero result and the
            // lookup fails.
            if(domain.TargetDomainInfo.CompareTo(targetDomainInfo) != 0)
            {
                throw new FinderException("TargetDomain not found in Database for loginid " + loginId);
            }

            return domain;
        }        
    }
}
