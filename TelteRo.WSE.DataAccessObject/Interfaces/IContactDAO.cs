/*
 * Declares contact lookups by login id or numeric id, and fetching a password by login id.
 */
using System.Security.Cryptography;

using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DataAccessObject.Interfaces
{
	/// <summary>
	/// Summary description for IContactDAO.
	/// </summary>
	public interface IContactDAO
	{
		string		GetPasswordForUsername( string loginId );
		Contact		GetContactByContactId( int contactId );
		Contact		GetContactByLoginId( string loginId );
	}
}
