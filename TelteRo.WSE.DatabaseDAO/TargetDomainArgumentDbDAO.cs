/*
 * Loads the target domain arguments for a login and target domain info by running a stored
 * procedure through SqlHelper and turning each returned row into a TargetDomainArgument. The
 * connection string is read from app settings in the constructor and reused by every query.
 */
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.WSE.DataAccessObject.Interfaces;
using Microsoft.ApplicationBlocks.Data2;

namespace TelteRo.WSE.DatabaseDAO
{
	public class TargetDomainArgumentDbDAO : ITargetDomainArgumentDAO
	{
		private string m_Connection;

		public TargetDomainArgumentDbDAO()
		{
			m_Connection = ConfigurationSettings.AppSettings[DatabaseDAOConstants.CONNECTION_KEY];
		}

		public TargetDomainArgument[] GetTargetDomainArgByUserAndInfo(string loginId,
			string targetDomainInfo)
		{
			return GetTargetDomainArgFromDb(loginId, targetDomainInfo);
		}

		private TargetDomainArgument[] GetTargetDomainArgFromDb(string loginId,
			string targetDomainInfo)
		{
			SqlParameter[] sqlParams = new SqlParameter[2];
			sqlParams[0] = new SqlParameter("@LoginId", loginId);
			sqlParams[1] = new SqlParameter("@TargetDomainInfo", targetDomainInfo);

			DataTable table = SqlHelper.ExecuteDataset(m_Connection,
				CommandType.StoredProcedure,
				DatabaseDAOConstants.SP_TARGETDOMAINARG_BY_LOGININFO,
				sqlParams).Tables[0];

			// An empty result gives null rather than an empty array, so callers must check for
			// null.
			if (table.Rows.Count == 0)
				return null;

			// Array positions follow the row order the procedure returns.
			TargetDomainArgument[] arguments = new TargetDomainArgument[table.Rows.Count];
			for (int i=0;i<table.Rows.Count;i++)
			{
				DataRow drCurrent = table.Rows[i];

				TargetDomainArgument objTargetDomainArg = new TargetDomainArgument();
				// These casts require non-null columns of matching types, since a DBNull value
				// throws InvalidCastException.
				objTargetDomainArg.TargetDomainId = (int)drCurrent["TargetDomainId"];
				objTargetDomainArg.ArgumentIndex = (int)drCurrent["ArgumentIndex"];
				objTargetDomainArg.ArgumentValue = (string)drCurrent["ArgumentValue"];

				arguments[i] = objTargetDomainArg;
			}

			return arguments;
		}
	}
}
