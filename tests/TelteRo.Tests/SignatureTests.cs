/*
 * Checks how the gateway treats a message according to the WS-Security header it carries. Each
 * case sets up a DataFeed domain for a login, uses SQL to set signing or encryption rules on that
 * login's target domain, and then routes a random payload with a header built from a throwaway
 * certificate and XML fragments. A case passes if the result is either the proxied call text or a
 * GE error code.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TelteRo.Tests
{
    public class SignatureTests
    {
        /// <summary>
        /// The '#cert' reference points to the wsu:Id that Token gives its BinarySecurityToken, so
        /// every fragment names that certificate.
        /// </summary>
        private const string KeyInfo = "<ds:KeyInfo xmlns:ds='http://www.w3.org/2000/09/xmldsig#'><wsse:SecurityTokenReference><wsse:Reference URI='#cert'/></wsse:SecurityTokenReference></ds:KeyInfo>";
        private const string EncryptedKey = "<xenc:EncryptedKey xmlns:xenc='http://www.w3.org/2001/04/xmlenc#'>" + KeyInfo + "</xenc:EncryptedKey>";
        private string login = Db.NewLogin();
        /// <summary>
        /// A random hex value, so the expected call string belongs to this test instance only.
        /// </summary>
        private readonly string payload = Guid.NewGuid().ToString("N");

        // A wsse:BinarySecurityToken holding a new self-signed certificate with this common name, made by openssl.
        private static string Token(string commonName)
        {
            string file = Path.GetTempFileName();
            // The private key goes to /dev/null and only the DER certificate is kept. WaitForExit
            // makes sure the file is complete before it is read.
            Process.Start(new ProcessStartInfo("openssl", "req -x509 -newkey rsa:1024 -nodes -days 1 -keyout /dev/null -outform DER -out " + file + " -subj /CN=" + commonName)
                { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            string certificate = Convert.ToBase64String(File.ReadAllBytes(file));
            File.Delete(file);
            return "<wsse:BinarySecurityToken wsu:Id='cert' ValueType='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3'>" + certificate + "</wsse:BinarySecurityToken>";
        }

        /// <summary>
        /// Carries only a Reference URI, with no digest or signature value, so the cases vary only
        /// the referenced element and the certificate.
        /// </summary>
        private static string Signature(string reference)
        {
            return "<ds:Signature xmlns:ds='http://www.w3.org/2000/09/xmldsig#'><ds:SignedInfo><ds:Reference URI='" + reference + "'/></ds:SignedInfo>" + KeyInfo + "</ds:Signature>";
        }

        private string Route(string security, string rule)
        {
            Gateway.Domain(login, "TelteRo.WSE.TellaRel", "TelteRo.WSE.TellaRel.DataFeedProxy", "Push", new[] { Gateway.Stubs + "DataFeed.asmx", "f" });
            // The rule text is spliced into the SET clause and applies to the target domains of
            // this login's contacts.
            Db.Scalar("UPDATE TargetDomain t JOIN Contact c ON c.ContactId = t.ContactId SET " + rule + " WHERE c.LoginId = @p0", login);
            return Gateway.Route(login, "secret", "news", payload, null, security);
        }

        [Fact]
        public void SignedOverTheBodyWithTheDomainsCertificateIsRouted()
        {
            // The trailing "f" is the second value passed to Gateway.Domain in Route.
            Assert.Equal("DataFeed.Push(" + payload + ", f)", Route(Token("partner") + Signature("#body"), "IsSigned = TRUE, X509Description = 'partner'"));
        }

        [Fact]
        public void SignatureWithAnotherCertificateOrWithoutTheBodyOrNoneIsInvalid()
        {
            const string rule = "IsSigned = TRUE, X509Description = 'partner'";
            Assert.Equal("GE06: Invalid Digital Signature", Route(Token("other") + Signature("#body"), rule));
            // A fresh login gives the next case its own domain and rule.
            login = Db.NewLogin();
            Assert.Equal("GE06: Invalid Digital Signature", Route(Token("partner") + Signature("#elsewhere"), rule));
            login = Db.NewLogin();
            // A token with no Signature element at all.
            Assert.Equal("GE06: Invalid Digital Signature", Route(Token("partner"), rule));
        }

        [Fact]
        public void EncryptedForGPEncryptionIsRouted()
        {
            Assert.Equal("DataFeed.Push(" + payload + ", f)", Route(Token("GPEncryption") + EncryptedKey, "IsEncrypted = TRUE"));
        }

        [Fact]
        public void EncryptedForAnotherCertificateOrNotEncryptedIsAnError()
        {
            Assert.Equal("GE04: Encryption Error", Route(Token("other") + EncryptedKey, "IsEncrypted = TRUE"));
            login = Db.NewLogin();
            // The certificate is right, but there is no EncryptedKey.
            Assert.Equal("GE04: Encryption Error", Route(Token("GPEncryption"), "IsEncrypted = TRUE"));
        }
    }
}
