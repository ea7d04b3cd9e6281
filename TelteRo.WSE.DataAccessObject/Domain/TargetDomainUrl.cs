/*
 * Holds one URL of a target domain: its id, its text and an array of its arguments, all plain
 * properties.
 */
namespace TelteRo.WSE.DataAccessObject.Domain
{
	/// <summary>
	/// Summary description for TargetDomainUrl.
	/// </summary>
	public class TargetDomainUrl
	{
		private int					m_TargetDomainUrlId;
		private string				m_TargetDomainUrl;

		/// <summary>
		/// Null until set; the arguments' UrlId values are not checked against this URL's Id.
		/// </summary>
		private TargetDomainUrlArgument[]	m_TargetDomainUrlArguments;

		public int Id
		{
			get { return m_TargetDomainUrlId; }
			set	{ m_TargetDomainUrlId = value;  }
		}

		public string Url
		{
			get { return m_TargetDomainUrl; }
			set	{ m_TargetDomainUrl = value;  }
		}

		public TargetDomainUrlArgument[] Arguments
		{
			get { return m_TargetDomainUrlArguments; }
			set	{ m_TargetDomainUrlArguments = value;  }
		}

		public TargetDomainUrl() {}
	}
}
