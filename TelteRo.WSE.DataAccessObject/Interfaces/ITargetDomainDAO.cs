/*
 * Declares fetching one target domain by login name and info text.
 */
using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DataAccessObject.Interfaces
{
	public interface ITargetDomainDAO
	{
		TargetDomain GetTargetDomainByUserAndInfo(string username, string targetDomainInfo);
	}
}
