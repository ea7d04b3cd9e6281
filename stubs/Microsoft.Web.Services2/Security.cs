// Stand-in for WSE 2.0's WS-Security header (see Soap.cs). It does no cryptography: tokens, signatures
// and encrypted keys are read from the wsse:Security header as they stand, neither verified nor decrypted.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Microsoft.Web.Services2.Security.Tokens;

namespace Microsoft.Web.Services2.Security
{
    public class Security
    {
        public const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        public Security(XmlElement header, SoapEnvelope envelope)
        {
            Tokens = new List<SecurityToken>();
            Elements = new List<ISecurityElement>();
            if (header == null)
                return;
            foreach (XmlElement element in header.SelectNodes("*"))
            {
                if (element.LocalName == "UsernameToken")
                    Tokens.Add(new UsernameToken { Id = Id(element), Username = Text(element, "Username"), Password = Text(element, "Password") });
                else if (element.LocalName == "BinarySecurityToken" && element.GetAttribute("ValueType").EndsWith("X509v3"))
                    Tokens.Add(new X509SecurityToken { Id = Id(element), Certificate = new X509.X509Certificate(Convert.FromBase64String(element.InnerText)) });
                else if (element.LocalName == "Timestamp")
                    Timestamp = new Timestamp { Id = Id(element) };
            }
            XmlElement body = envelope.DocumentElement["Body", envelope.DocumentElement.NamespaceURI];
            foreach (XmlElement element in header.SelectNodes("*"))
            {
                if (element.LocalName == "Signature")
                {
                    MessageSignature signature = new MessageSignature { SigningToken = Referenced(element) };
                    foreach (XmlAttribute uri in element.SelectNodes("*[local-name()='SignedInfo']/*[local-name()='Reference']/@URI"))
                        if (body != null && uri.Value == "#" + body.GetAttribute("Id", WsuNamespace))
                            signature.SignatureOptions |= SignatureOptions.IncludeSoapBody;
                    Elements.Add(signature);
                }
                else if (element.LocalName == "EncryptedKey")
                {
                    SecurityToken token = Referenced(element);
                    if (token is X509SecurityToken)
                        Elements.Add(new EncryptedData { SecurityToken = token });
                }
            }
        }

        public List<SecurityToken> Tokens { get; private set; }
        public List<ISecurityElement> Elements { get; private set; }
        public Timestamp Timestamp { get; private set; }

        // The wsu:Id of an element; WSE makes one up where the sender gave none.
        private static string Id(XmlElement element)
        {
            string id = element.GetAttribute("Id", WsuNamespace);
            return id.Length > 0 ? id : "SecurityToken-" + Guid.NewGuid();
        }

        private static string Text(XmlElement element, string name)
        {
            XmlElement child = element[name, WsseNamespace];
            return child == null ? "" : child.InnerText;
        }

        // The token that an element's KeyInfo names with a wsse:Reference URI="#Id".
        private SecurityToken Referenced(XmlElement element)
        {
            XmlAttribute uri = (XmlAttribute)element.SelectSingleNode("*[local-name()='KeyInfo']//*[local-name()='Reference']/@URI");
            return uri == null ? null : Tokens.Find(token => "#" + token.Id == uri.Value);
        }
    }

    /// <summary>
    /// This stub's Timestamp keeps only the wsu:Id. The WSE timestamp also carries Created and
    /// Expires times, and this stub does not read them from the header.
    /// </summary>
    public class Timestamp
    {
        public string Id { get; set; }
    }

    public interface ISecurityElement
    {
    }

    public class EncryptedData : ISecurityElement
    {
        public SecurityToken SecurityToken { get; set; }
    }

    public class MessageSignature : ISecurityElement
    {
        public SignatureOptions SignatureOptions { get; set; }
        public SecurityToken SigningToken { get; set; }
    }

    [Flags]
    public enum SignatureOptions
    {
        IncludeNone = 0,
        IncludeSoapBody = 1
    }
}

namespace Microsoft.Web.Services2.Security.X509
{
    public class X509Certificate : X509Certificate2
    {
        public X509Certificate(byte[] rawData) : base(rawData) {}

        // The common name of the certificate's subject.
        public string FriendlyDisplayName
        {
            get { return GetNameInfo(X509NameType.SimpleName, false); }
        }
    }
}

namespace Microsoft.Web.Services2.Security.Tokens
{
    public abstract class SecurityToken
    {
        public string Id { get; set; }
    }

    public class UsernameToken : SecurityToken
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class X509SecurityToken : SecurityToken
    {
        public X509.X509Certificate Certificate { get; set; }
    }

    public abstract class UsernameTokenManager
    {
        // Returns the password the token must carry.
        protected abstract string AuthenticateToken(UsernameToken token);

        public void VerifyToken(UsernameToken token)
        {
            // This stub only compares the expected password with the token's Password text as it
            // stands. WSE's token manager also accepts a hashed password digest built from the
            // nonce and creation time, and this stub does not compute that digest, so such a token
            // fails here.
            if (AuthenticateToken(token) != token.Password)
                throw new System.Security.SecurityException("The security token could not be authenticated or authorized");
        }
    }
}
