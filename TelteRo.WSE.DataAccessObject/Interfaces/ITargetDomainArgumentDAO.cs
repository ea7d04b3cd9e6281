/*
 * Declares fetching an array of target domain arguments by login id and domain info.
 */
using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DataAccessObject.Interfaces
{
	public interface ITargetDomainArgumentDAO
	{
		TargetDomainArgument[] GetTargetDomainArgByUserAndInfo(string loginId, string targetDomainInfo);
	}
}
