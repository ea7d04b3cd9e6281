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
			m_Connection = ConfigurationSettings.AppSettings["TelteRo.WSE.DatabaseDAO.Connection"];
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

			DataTable dtTemp = SqlHelper.ExecuteDataset(m_Connection,
				CommandType.StoredProcedure,
				"GatewayTargetDomainArgSelect_ByLoginAndInfo",
				sqlParams).Tables[0];

			if (dtTemp.Rows.Count == 0)
				return null;

			TargetDomainArgument[] arrReturn = new TargetDomainArgument[dtTemp.Rows.Count];
			for (int i=0;i<dtTemp.Rows.Count;i++)
			{
				DataRow drCurrent = dtTemp.Rows[i];

				TargetDomainArgument objTargetDomainArg = new TargetDomainArgument();
				objTargetDomainArg.TargetDomainId = (int)drCurrent["TargetDomainId"];
				objTargetDomainArg.ArgumentIndex = (int)drCurrent["ArgumentIndex"];
				objTargetDomainArg.ArgumentValue = (string)drCurrent["ArgumentValue"];

				arrReturn[i] = objTargetDomainArg;
			}

			return arrReturn;
		}
	}
}
