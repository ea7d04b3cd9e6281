/*
 * Declares fetching a target domain's URLs as an array, by login id and info text.
 */
using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DataAccessObject.Interfaces
{
	/// <summary>
	/// Summary description for ITargetDomainUrlArgumentDAO.
	/// </summary>
	public interface ITargetDomainUrlArgumentDAO
	{
		TargetDomainUrl[] GetTargetDomainUrlArgByUserAndInfo(string loginId, string targetDomainInfo);
	}
}
