using System;

namespace TelteRo.WSE.DataAccessObject.Exceptions
{
	/// <summary>
	/// This exception is throw when a Find* is unable to find an
	/// the requested target domain.
	/// </summary>
	public class FinderException:ApplicationException
	{
		/// <summary>
		/// Derives from ApplicationException, so a catch for that type also catches this one.
		/// </summary>
		public FinderException() {}
		public FinderException( string msg ) : base( msg ) {}

		public FinderException( string msg, Exception e ) : base( msg, e ) {}
	}
}
