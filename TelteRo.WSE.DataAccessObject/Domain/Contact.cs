/*
 * Holds one contact's numeric id, login id and password as plain get/set properties, with no
 * checks, so unset values stay zero or null.
 */
namespace TelteRo.WSE.DataAccessObject.Domain
{
	/// <summary>
	/// Summary description for Contact.
	/// </summary>
	public class Contact
	{
		private int			m_ContactId;
		private string		m_LoginId;
		private string		m_Password;

		public Contact()
		{
		}

		public int ContactId 
		{
			get { return m_ContactId;  }
			set	{ m_ContactId = value; }
		}

		public string Password
		{
			get { return m_Password;  }
			set	{ m_Password = value; }
		}

		public string LoginId 
		{
			get { return m_LoginId;   }
			set	{ m_LoginId = value; }
		}
	}
}
