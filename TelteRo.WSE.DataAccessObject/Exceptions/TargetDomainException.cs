using System;

namespace TelteRo.WSE.DataAccessObject.Exceptions
{
	/// <summary>
	/// This exception is describes exceptions that occur when creating
	/// or retrieving target domain definitions.
	/// </summary>
	public class TargetDomainException:ApplicationException
	{
		public TargetDomainException() {}
		public TargetDomainException(string msg):base(msg){}
		/// <summary>
		/// Passing the cause keeps it as InnerException, so the original failure is not lost.
		/// </summary>
		public TargetDomainException(string msg, Exception e):base(msg, e){}
	}
}
