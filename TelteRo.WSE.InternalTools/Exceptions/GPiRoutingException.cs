/*
 * Thrown by RoutingHelper.RouteMessage when domain lookup, proxy creation or the forwarded call
 * fails with a SystemException. All three constructors pass straight to Exception.
 */
using System;

namespace TelteRo.WSE.InternalTools.Exceptions
{
    public class GPiRoutingException : Exception
    {
        #region Constructors

        public GPiRoutingException()
            : base()
        {
        }

        public GPiRoutingException(String msg)
            : base(msg)
        {
        }

        public GPiRoutingException(String msg, Exception e)
            : base(msg, e)
        {
        }

        #endregion
    }
}
