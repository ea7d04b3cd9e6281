/*
 * Holds one argument of a target domain: the domain id, the argument's index and its string value,
 * each stored unchecked.
 */
namespace TelteRo.WSE.DataAccessObject.Domain
{
	/// <summary>
	/// Summary description for TargetDomainArgument.
	/// </summary>
	public class TargetDomainArgument
	{
		private int		m_TargetDomainId;
		private int		m_ArgumentIndex;
		/// <summary>
		/// Stays null until ArgumentValue is assigned, since the constructor sets nothing.
		/// </summary>
		private string  m_ArgumentValue;

		public TargetDomainArgument()
		{
		}

		public int TargetDomainId 
		{
			get { return m_TargetDomainId; }                 
			set { m_TargetDomainId = value; }
		}
        
		public int ArgumentIndex
		{
			get { return m_ArgumentIndex; }                 
			set { m_ArgumentIndex = value; }
		}
        
		public string ArgumentValue 
		{
			get { return m_ArgumentValue; }                 
			set { m_ArgumentValue = value; }
		}
	}
}
