/*
 * Holds one argument value for a URL, keyed by the URL's id and an index; nothing here checks
 * index range, order or duplicates.
 */
namespace TelteRo.WSE.DataAccessObject.Domain
{
	/// <summary>
	/// Summary description for TargetDomainUrlArgument.
	/// </summary>
	public class TargetDomainUrlArgument
	{
		private int		m_UrlId;
		private int		m_ArgumentIndex;
		private string	m_ArgumentValue;

		public TargetDomainUrlArgument() {}

        public int UrlId
		{
			get { return m_UrlId; }
			set	{ m_UrlId = value;  }
		}

		public int ArgumentIndex
		{
			get { return m_ArgumentIndex; }
			set	{ m_ArgumentIndex = value;  }
		}

		public string ArgumentValue
		{
			get { return m_ArgumentValue; }
			set	{ m_ArgumentValue = value;  }
		}
	}
}
