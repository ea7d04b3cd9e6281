/*
 * Pairs a target domain id with one IP address string, stored exactly as given with no parsing or
 * format check.
 */
namespace TelteRo.WSE.DataAccessObject.Domain
{
	/// <summary>
	/// Summary description for TargetDomainIPRange.
	/// </summary>
	public class TargetDomainIPRange
	{
		private int	m_TargetDomainId;
		private string m_IPAddress;

		public TargetDomainIPRange() {}

		public int TargetDomainId 
		{
			get { return m_TargetDomainId;  }
			set	{ m_TargetDomainId = value; }
		}

		public string IPAddress
		{
			get { return m_IPAddress;   }
			set	{ m_IPAddress = value;  }
		}
	}
}
