/*
 * Thrown by SecurityHelper.GetUniqueId when a message yields no ID. Because it derives from
 * SecurityException, handlers that catch SecurityException also catch it.
 */
using System;
using System.Security;

namespace TelteRo.WSE.InternalTools.Exceptions
{
    public class GPiSecurityException : SecurityException
    {
        #region Constructors

        public GPiSecurityException()
            : base()
        {
        }

        public GPiSecurityException(String msg)
            : base(msg)
        {
        }

        public GPiSecurityException(String msg, Exception e)
            : base(msg, e)
        {
        }

        #endregion
    }
}
