using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DataAccessObject.Interfaces
{
	/// <summary>
	/// Summary description for ITargetDomainIPRangeDAO.
	/// </summary>
	public interface ITargetDomainIPRangeDAO
	{
		/// <summary>
		/// Uses the same login and info pair as the target domain lookup.
		/// </summary>
		TargetDomainIPRange[] GetTargetDomainIPsByUserAndInfo(string loginId, string targetDomainInfo);
	}
}
