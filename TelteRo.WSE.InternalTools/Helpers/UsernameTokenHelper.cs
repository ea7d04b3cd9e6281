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

        protected override String AuthenticateToken(UsernameToken userName)
        {

            if (userName == null)
            {
                throw new System.ArgumentNullException();
            }

            CheckPassword(userName);
            return userName.Password;

        }

        private String LookUpPassword(String username)
        {
            String tempstr = AbstractDAOFactory.GetDAOFactory().GetContactDAO().GetPasswordForUsername(username);

            if (tempstr.Length == 0)
                throw new System.Security.SecurityException("No password found in database for username");

            return tempstr;
        }

        private void CheckPassword(UsernameToken userName)
        {
            try
            {
                if (userName.Password != LookUpPassword(userName.Username))
                {
                    SecurityHelper.AddError(userName.Id, TelteRo.WSE.InternalTools.Constants.ErrorCodes.PASSWORD);
                }
            }
            catch (Exception e)
            {
                TraceWrapper.TraceError(e.ToString());
                SecurityHelper.AddError(userName.Id, TelteRo.WSE.InternalTools.Constants.ErrorCodes.USERNAME);
            }
        }

    }
}
