/*
 * Carries one target domain record: its id, owning contact id, info text, proxy assembly, type and
 * method names, an X.509 description, signing and encryption flags, arrays of URLs and IP entries,
 * and the owning Contact object. Every member is a plain get/set property with no checks.
 */
namespace TelteRo.WSE.DataAccessObject.Domain
{
	/// <summary>
	/// Summary description for TargetDomain.
	/// </summary>
	public class TargetDomain
	{
		private int						m_TargetDomainId;
		private int						m_ContactId;
		private string					m_TargetDomainInfo;
		private string					m_ProxyAssembly;
		private string					m_ProxyType;
		private string					m_ProxyMethod;
		private string					m_X509Description;
		private bool					m_IsDigitallySigned;
		private bool					m_IsEncrypted;

		/// <summary>
		/// The constructor leaves both arrays null, so readers must handle null as well as an empty
		/// array.
		/// </summary>
		private TargetDomainUrl[]		m_Urls;
		private TargetDomainIPRange[]	m_IPRange;
		/// <summary>
		/// Kept apart from m_ContactId; setting one never updates the other, so nothing here keeps
		/// them matching.
		/// </summary>
		private Contact					m_UserContact;

		public TargetDomain()
		{
			// Info starts as an empty string rather than null, unlike the other string fields,
			// which stay null until set.
			m_TargetDomainInfo  = "";
			m_IsDigitallySigned = false;
			m_IsEncrypted       = false;
		}

		public int TargetDomainId 
		{
			get { return m_TargetDomainId;  }
			set	{ m_TargetDomainId = value; }
		}

		public int ContactId
		{
			get { return m_ContactId;  }
			set	{ m_ContactId = value; }
		}

		public string TargetDomainInfo
		{
			get { return m_TargetDomainInfo; }
			set	{ m_TargetDomainInfo = value;}
		}

		public string ProxyAssembly {
			get { return m_ProxyAssembly;  }
			set	{ m_ProxyAssembly = value; }
		}

		public string ProxyType {
			get { return m_ProxyType;  }
			set	{ m_ProxyType = value; }
		}

		public string ProxyMethod {
			get { return m_ProxyMethod;  }
			set	{ m_ProxyMethod = value; }
		}

		public string X509Description {
			get { return m_X509Description;  }
			set	{ m_X509Description = value; }
		}

		public bool IsEncrypted 
		{
			get { return m_IsEncrypted;	 }
			set	{ m_IsEncrypted = value; }
		}

		public bool IsDigitallySigned 
		{
			get { return m_IsDigitallySigned;  }
			set	{ m_IsDigitallySigned = value; }
		}

		public TargetDomainUrl[] Urls 
		{
			get { return m_Urls;  }
			set	{ m_Urls = value; }
		}

		public TargetDomainIPRange[] IPRange 
		{
			get { return m_IPRange;	 }
			set	{ m_IPRange = value; }
		}

		public Contact UserContact 
		{
			get { return m_UserContact;  }
			set	{ m_UserContact = value; }
		}
	}
}
