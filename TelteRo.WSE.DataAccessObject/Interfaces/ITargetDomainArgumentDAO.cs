using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DataAccessObject.Interfaces
{
	public interface ITargetDomainArgumentDAO
	{
		TelteRo.WSE.DataAccessObject.Domain.TargetDomainArgument[] GetTargetDomainArgByUserAndInfo(string loginId, string targetDomainInfo);
	}
}
