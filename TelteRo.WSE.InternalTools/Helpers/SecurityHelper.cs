/*
 * Static checks that SecurityInputFilter runs over a request's WSE security context, plus a
 * process-wide table of error texts keyed by message ID. GetUsername and GetTargetDomainInfo pull
 * the sender's name and requested domain from the message. The three Validate methods compare the
 * message with a loaded TargetDomain and throw SecurityException on a mismatch, and return
 * silently when the domain does not require that check. AddError, RemoveError and GetError manage
 * the table. It is shared by all requests and keeps one entry per ID, the latest written.
 */
using System;
using System.Collections;
using System.Web.Services;
using System.Security;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;
using Microsoft.Web.Services2.Messaging;
using TelteRo.WSE.InternalTools.Constants;
using TelteRo.WSE.InternalTools.Exceptions;
using TelteRo.WSE.DataAccessObject;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.Util.Tracing;

namespace TelteRo.WSE.InternalTools.Helpers
{
    public class SecurityHelper
    {
        /// <summary>
        /// Maps an ID to one ErrorCodes text. Writes take a lock on the table itself; GetError
        /// reads without taking it.
        /// </summary>
        private static Hashtable m_ErrorTable = new Hashtable();

        public static String GetUsername(SoapContext context)
        {
            UsernameToken Cred;

            Cred = GetSecurityCredentials(context);

            // Null means no token in the message had both a non-empty username and a non-empty
            // password.
            if (Cred == null)
            {
                // This SOAP message does not contain a username token
                throw new SecurityException("SOAP message had no username and/or password");
            }

            return Cred.Username;
        }

        public static String GetTargetDomainInfo(SoapContext context)
        {
            // Takes the inner XML of the first header element with this tag name, so any markup
            // inside it is kept. When no such element exists, the list indexer gives null and this
            // line throws, which the filter records as TARGETDOMAIN_MISSING.
            string tdInfo = context.Envelope.Header.GetElementsByTagName("TargetDomainInfo")[0].InnerXml;

            if (tdInfo == null || tdInfo.Length == 0)
            {
                // This SOAP message does not contain a target domain token
                throw new SecurityException("SOAP message did not have TargetDomain");
            }

            return tdInfo;
        }

        public static UsernameToken GetSecurityCredentials(SoapContext context)
        {
            // Returns the first username token with a non-empty name and password, skipping any
            // that have either part empty.
            foreach (SecurityToken tk in context.Security.Tokens)
            {

                // Look for a username token
                if (tk is UsernameToken)
                {
                    UsernameToken utoken = (UsernameToken)tk;
                    if (utoken.Username.Length > 0 && utoken.Password.Length > 0)
                    {
                        return (utoken);
                    }
                }

            }

            return null;
        }

        public static void ValidateEncryption(SoapContext context, String username, TargetDomain td)
        {
            // Only the first EncryptedData element decides. The certificate's friendly name must
            // equal the fixed text "GPEncryption", unlike the signature check, which uses a value
            // from the domain.
            if (td.IsEncrypted)
            {
                foreach (ISecurityElement secElem in context.Security.Elements)
                {
                     if (secElem is EncryptedData)
                     {
                        EncryptedData encData = secElem as EncryptedData;

                        // Throws InvalidCastException when the data was encrypted with a token
                        // that is not an X509 certificate token.
                        string encryptedWith = ((X509SecurityToken)encData.SecurityToken).Certificate.FriendlyDisplayName;

                        if (encryptedWith == "GPEncryption")
                            return;
                        else
                            throw new System.Security.SecurityException("Required X509 Certificate for encryption did not match");
                    }
                }

                // Reached only when no security element was EncryptedData.
                throw new System.Security.SecurityException("Required X509 Certificate for encryption was not found - there was no encryption");
             }
        }

        public static void ValidateDigitalSignature(SoapContext context, String username, TargetDomain td)
        {
            if (td.IsDigitallySigned)
            {
                foreach (ISecurityElement secElem in context.Security.Elements)
                {
                    if (secElem is MessageSignature)
                    {
                        MessageSignature sig = secElem as MessageSignature;

                        // Signatures that do not cover the SOAP body are ignored. The first one
                        // that does cover it decides pass or fail.
                        if ((sig.SignatureOptions & SignatureOptions.IncludeSoapBody) != 0)
                        {
                            string signedWith =  ((X509SecurityToken)sig.SigningToken).Certificate.FriendlyDisplayName;

                            // Exact, case-sensitive match against the certificate description
                            // stored for the domain.
                            if (signedWith == td.X509Description)
                            {
                                return;
                            }
                            else
                                throw new System.Security.SecurityException("Required X509 Certificate for the Digital Signature did not match");
                        }
                    }
                }

                throw new System.Security.SecurityException("Required X509 Certificate for the Digital Signature did not found - there was no signature");
            }
        }

        public static void ValidateIPAddress(String fromIP, String username, TargetDomain td)
        {
            // A null list means no IP restriction. A non-null but empty list rejects every sender.
            if (td.IPRange != null)
            {
                foreach(TargetDomainIPRange tdirange in td.IPRange)
                {
                    if (fromIP.CompareTo(tdirange.IPAddress) == 0)
                        return;
                }

                throw new System.Security.SecurityException("Required the host of sender to be from specific IP, but was not");
            }
        }

        public static void AddError(String messageUID, String errorMessage)
        {
            lock (m_ErrorTable)
            {
                // Assigning through the indexer replaces any earlier error stored for the same ID.
                m_ErrorTable[messageUID] = errorMessage;
            }
        }

        public static void RemoveError(String messageUID)
        {
            lock (m_ErrorTable)
            {
                // Removing an ID that has no entry does nothing.
                m_ErrorTable.Remove(messageUID);
            }
        }

        public static String GetError(String messageUID)
        {
            // Returns null when nothing was recorded for this ID.
            if (m_ErrorTable.ContainsKey(messageUID))
                return (String)m_ErrorTable[messageUID];

            return null;
        }

        public static String GetUniqueId(SoapContext context)
        {
            String id;

            // Without addressing headers, the security timestamp's Id is used. With them, the ID
            // comes from the MessageID URI's local path, or from the text of its target element
            // when one is set.
            if (context.Addressing == null)
            {
                id = context.Security.Timestamp.Id;
            }
            else if (context.Addressing.MessageID.TargetElement == null)
            {
                // Using Addressing
                id = context.Addressing.MessageID.Value.LocalPath;
            }
            else
            {
                // Using WS-Security
                id = context.Addressing.MessageID.TargetElement.InnerText;
            }

            // The message cannot be tracked without an ID, so this fails instead of returning
            // null.
            if (id == null)
                throw new GPiSecurityException("No uniqueId (from MessageId or TimestampId) found");

            return id;
        }
    }
}
