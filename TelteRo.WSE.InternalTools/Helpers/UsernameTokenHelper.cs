/*
 * WSE username token manager that checks a token's password against the one stored for its
 * username through the contact DAO. A wrong password or a failed lookup does not throw.
 * CheckPassword instead records PASSWORD or USERNAME in SecurityHelper's error table under the
 * token's Id, and AuthenticateToken returns the token's own password either way.
 */
using System;
using System.Security;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;
using TelteRo.Util.Tracing;
using TelteRo.WSE.DataAccessObject;
using TelteRo.WSE.InternalTools.Helpers;
using TelteRo.WSE.DataAccessObject.Abstract;

namespace TelteRo.WSE.InternalTools.Helpers
{
    public class UsernameTokenHelper : UsernameTokenManager
    {

        public UsernameTokenHelper()
            : base()
        {
        }

        protected override String AuthenticateToken(UsernameToken token)
        {

            if (token == null)
            {
                // A null token is the only input for which AuthenticateToken throws.
                throw new System.ArgumentNullException();
            }

            CheckPassword(token);
            return token.Password;

        }

        private String LookUpPassword(String username)
        {
            String password = AbstractDAOFactory.GetDAOFactory().GetContactDAO().GetPasswordForUsername(username);

            // An empty stored password throws, and CheckPassword records it as USERNAME. A null
            // result would also throw here and be recorded the same way.
            if (password.Length == 0)
                throw new System.Security.SecurityException("No password found in database for username");

            return password;
        }

        private void CheckPassword(UsernameToken token)
        {
            try
            {
                // Ordinal, case-sensitive comparison of the password sent in the token with the
                // stored one.
                if (token.Password != LookUpPassword(token.Username))
                {
                    SecurityHelper.AddError(token.Id, TelteRo.WSE.InternalTools.Constants.ErrorCodes.PASSWORD);
                }
            }
            catch (Exception e)
            {
                TraceWrapper.TraceError(e.ToString());
                // Any lookup failure, including a database error, is recorded as USERNAME rather
                // than PASSWORD.
                SecurityHelper.AddError(token.Id, TelteRo.WSE.InternalTools.Constants.ErrorCodes.USERNAME);
            }
        }

    }
}
