/*
 * Reads every IP address entry stored for a login and target domain info through one stored
 * procedure. It returns them as an array holding one TargetDomainIPRange per result row, in table
 * order. The connection string is read from application settings in the constructor.
 */
using System;

using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.WSE.DataAccessObject.Exceptions;
using TelteRo.WSE.DataAccessObject.Interfaces;
using Microsoft.ApplicationBlocks.Data2;

namespace TelteRo.WSE.DatabaseDAO
{
	public class TargetDomainIPRangeDbDAO :  ITargetDomainIPRangeDAO
	{
		private String m_Connection;

		public TargetDomainIPRangeDbDAO()
		{
			m_Connection = ConfigurationSettings.AppSettings[DatabaseDAOConstants.CONNECTION_KEY];
		}

		#region ITargetDomainIPRangeDAO Members

		// If there is no IP address entries, the TargetDomainIPRange array is null
		public TargetDomainIPRange[] GetTargetDomainIPsByUserAndInfo(string loginId, string targetDomainInfo)
		{
			return GetTargetDomainIPsFromDb(loginId, targetDomainInfo);
		}

		#endregion

		private TargetDomainIPRange[] GetTargetDomainIPsFromDb(string loginId, string targetDomainInfo)
		{
			SqlParameter[] sqlParm = new SqlParameter[2];
			sqlParm[0] = new SqlParameter("@LoginId", loginId);
			sqlParm[1] = new SqlParameter("@TargetDomainInfo", targetDomainInfo);
            
			// execute stored procedure
			DataSet dataSet = SqlHelper.ExecuteDataset(m_Connection,CommandType.StoredProcedure,DatabaseDAOConstants.SP_TARGETDOMAINIPS_BY_LOGININFO,sqlParm);
			DataTable table = dataSet.Tables[0];
            
			// When there are no rows the method returns null rather than an empty array, so
			// callers must check for null before iterating.
			if(table.Rows.Count == 0)
			{
				return null;
			}

			// The array is sized to the row count; for example, three rows produce a three-element
			// array filled by index i.
			TargetDomainIPRange[] ipRange = new TargetDomainIPRange[table.Rows.Count];

			for(int i = 0; i < table.Rows.Count; i ++)
			{
				DataRow dRow = table.Rows[i];

				TargetDomainIPRange range = new TargetDomainIPRange();
            
				// Only TargetDomainId and IPAddress are mapped from each row.
				range.TargetDomainId = (int)dRow["TargetDomainId"];
				range.IPAddress = (String)dRow["IPAddress"];

				ipRange[i] = range;				   
			}
			return ipRange;   
		}

	}
}
