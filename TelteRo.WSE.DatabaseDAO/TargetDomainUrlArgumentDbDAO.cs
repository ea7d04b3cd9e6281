/*
 * Builds the list of URLs configured for a login and target domain info, together with each URL's
 * arguments. One stored procedure returns the URL rows. Then, for each URL, a second procedure is
 * run with its UrlId to load the argument rows, so a result with n URLs costs n + 1 database
 * calls. The connection string is either passed in or read from application settings.
 */
using System;
using System.Configuration;
using System.Data;
using Microsoft.ApplicationBlocks.Data2;
using System.Data.SqlClient;
using TelteRo.WSE.DataAccessObject.Interfaces;
using TelteRo.WSE.DataAccessObject.Exceptions;
using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DatabaseDAO
{
    public class TargetDomainUrlArgumentDbDAO: ITargetDomainUrlArgumentDAO
    {
        private String m_Connection;

        public TargetDomainUrlArgumentDbDAO(String connectionString)
        {
            m_Connection = connectionString;
        }

        public TargetDomainUrlArgumentDbDAO()
        {
            m_Connection = ConfigurationSettings.AppSettings[DatabaseDAOConstants.CONNECTION_KEY];

        }

        #region ITargetDomainUrlArgumentDAO Members

        public TargetDomainUrl[] GetTargetDomainUrlArgByUserAndInfo(string loginId, string targetDomainInfo)
        {
            SqlParameter[] sqlParm = new SqlParameter[2];
            sqlParm[0] = new SqlParameter("@LoginId", loginId);
            sqlParm[1] = new SqlParameter("@TargetDomainInfo", targetDomainInfo);
            
            // execute stored procedure
            DataSet dataset = SqlHelper.ExecuteDataset(m_Connection,CommandType.StoredProcedure,DatabaseDAOConstants.SP_TARGETDOMAINURL_BY_LOGININFO, sqlParm);
            DataTable urlTable = dataset.Tables[0];

            // Unlike the IP range lookup, an empty result here throws FinderException instead of
            // returning null.
            if(urlTable.Rows.Count == 0)
            {
                throw new FinderException("No urls for TargetDomain found in Database for loginid " + loginId + " and targetDomainInfo " + targetDomainInfo);
            }
            
            TargetDomainUrl[] urls = new TargetDomainUrl[urlTable.Rows.Count];
            // Write position into urls; after the loop it equals the row count, so the array has
            // no empty slots.
            int urlCount = 0;

            foreach(DataRow urlRow in urlTable.Rows)
            {
                TargetDomainUrl url = new TargetDomainUrl();
                url.Id = (int)urlRow["UrlId"];
                url.Url = (String)urlRow["Url"];

                SqlParameter[] sqlUrlParm = new SqlParameter[1];
                sqlUrlParm[0] = new SqlParameter("@UrlId", url.Id);

                // execute stored procedure
                DataTable argsTable = SqlHelper.ExecuteDataset(m_Connection,CommandType.StoredProcedure, DatabaseDAOConstants.SP_TARGETDOMAINURL_BY_URLID, sqlUrlParm).Tables[0];
                // A URL with no argument rows gets an empty array, not null.
                TargetDomainUrlArgument[] arguments = new TargetDomainUrlArgument[argsTable.Rows.Count];

                int argumentCount = 0;
                // create arg for each row in results and add to array
                foreach(DataRow argRow in argsTable.Rows)
                {
                    TargetDomainUrlArgument argument = new TargetDomainUrlArgument();
                    // UrlId is copied from the parent URL rather than read from the argument row.
                    argument.UrlId = url.Id;
                    // ArgumentIndex is taken as stored; the array keeps the row order the
                    // procedure returns, not the order of this index.
                    argument.ArgumentIndex = (int)argRow["ArgumentIndex"];
                    argument.ArgumentValue = (String)argRow["ArgumentValue"];

                    arguments[argumentCount++] = argument;
                }
                url.Arguments = arguments;
                urls[urlCount++] = url;
            }
            return urls;
        }
        #endregion
    }
}
