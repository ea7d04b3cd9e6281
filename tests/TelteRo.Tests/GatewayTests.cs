/*
 * End-to-end checks of the gateway over HTTP. They cover routing to every URL of a domain, the
 * error code for each failed sender check, proxies that cannot be loaded, a message without
 * addressing headers, and the envelope and trace logs. Each test seeds a domain whose two URLs
 * point at the DataFeed stub with feed ids feed-1 and feed-2. A new payload per test lets it pick
 * out its own lines in the shared logs.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TelteRo.Tests
{
    public class GatewayTests
    {
        private const string DataFeed = Gateway.Stubs + "DataFeed.asmx";
        /// <summary>
        /// Not readonly, because a test can switch to a new login to seed a second domain.
        /// </summary>
        private string login = Db.NewLogin();
        private readonly string payload = Guid.NewGuid().ToString("N");

        private void Domain(string type = "TelteRo.WSE.TellaRel.DataFeedProxy", string assembly = "TelteRo.WSE.TellaRel")
        {
            Gateway.Domain(login, assembly, type, "Push", new[] { DataFeed, "feed-1" }, new[] { DataFeed, "feed-2" });
        }

        [Fact]
        public void GoodRequestIsRoutedOncePerUrlAndSentToReplyTo()
        {
            Domain();
            string answer = Gateway.Route(login, "secret", "news", payload,
                Gateway.MessageId() + Gateway.Endpoint("From", "http://127.0.0.1/client") + Gateway.Endpoint("ReplyTo", Gateway.Stubs + "Addressing.asmx"));
            // One Push per URL, in URL order, with the two stub answers concatenated without a
            // separator.
            Assert.Equal("DataFeed.Push(" + payload + ", feed-1)DataFeed.Push(" + payload + ", feed-2)", answer);
            // The same answer was also posted to the ReplyTo stub, which logged it as
            // ProcessReply.
            Assert.Contains("Addressing.ProcessReply(" + answer + ")", Gateway.Calls(payload));
            // without ReplyTo it is only answered; the sender's IP is the connection's, whatever From names
            Assert.Equal(answer, Gateway.Route(login, "secret", "news", payload, Gateway.MessageId() + Gateway.Endpoint("From", "http://client.example/")));
        }

        [Fact]
        public void SenderChecksAnswerTheirErrorAndSendItToFaultTo()
        {
            Domain();
            string faultTo = Gateway.Endpoint("FaultTo", Gateway.Stubs + "Addressing.asmx");
            // Errors are checked in this order: a wrong password gives GE02, an unknown login
            // GE03, a missing info GE08 and an unknown info GE07. Only the first request names a
            // FaultTo.
            Assert.Equal("GE02: Invalid Password", Gateway.Route(login, "wrong", "news", payload, Gateway.MessageId() + faultTo));
            Assert.Equal("GE03: Invalid Username", Gateway.Route(Db.NewLogin(), "secret", "news", payload));
            Assert.Equal("GE08: Missing Target Domain", Gateway.Route(login, "secret", null, payload));
            Assert.Equal("GE07: Invalid Target Domain", Gateway.Route(login, "secret", "sport", payload));
            Db.Scalar("UPDATE TargetDomainIP SET IPAddress = '10.0.0.9' WHERE TargetDomainId IN (SELECT TargetDomainId FROM TargetDomain JOIN Contact USING (ContactId) WHERE LoginId = @p0)", login);
            Assert.Equal("GE05: Invalid IP Address", Gateway.Route(login, "secret", "news", payload));
            // None of the rejected requests reached the DataFeed stub.
            Assert.DoesNotContain("DataFeed.Push", Gateway.Calls(payload));
            Assert.Contains("Addressing.ProcessFault(GE02: Invalid Password)", Gateway.Calls("GE02"));
        }

        [Fact]
        public void ProxyThatCannotBeLoadedIsAnInvalidService()
        {
            Domain("TelteRo.WSE.TellaRel.NoSuchProxy");
            Assert.Equal("GE09: Invalid Target Domain Service", Gateway.Route(login, "secret", "news", payload));
            // A fresh login keeps the second domain apart from the first, which already answers to
            // "news" under the old login.
            login = Db.NewLogin();
            Domain(assembly: "NoSuchAssembly");
            Assert.Equal("GE09: Invalid Target Domain Service", Gateway.Route(login, "secret", "news", payload));
        }

        [Fact]
        public void MessageWithoutAddressingIsCheckedUnderItsTimestamp()
        {
            Domain();
            // no addressing headers: the error is found under the Timestamp's Id
            Assert.Equal("GE08: Missing Target Domain", Gateway.Route(login, "secret", null, payload, "", "<wsu:Timestamp wsu:Id='ts-" + payload + "'/>"));
        }

        [Fact]
        public void EnvelopesAreLoggedAndTheInputLogRollsOver()
        {
            Domain();
            string input = Gateway.Run + "logs/Input.xml";
            using (FileStream file = File.OpenWrite(input))
                file.SetLength(10000001);
            Gateway.Route(login, "secret", "news", payload);
            // Each Input.xml line is a date, then a time with milliseconds and AM or PM, then " :
            // " and the whole envelope on one line.
            Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\.\d{3} [AP]M : <soap:Envelope.*" + payload, Gateway.Lines("logs/Input.xml", payload).Single());
            Assert.Single(Gateway.Lines("logs/Output.xml", payload));
            Assert.Contains("WebService Input: ", Gateway.Lines("logs/trace.log", payload).First());
            string rolled = Directory.GetFiles(Gateway.Run + "logs", "Input_*_.xml").Single();
            Assert.Equal(10000001, new FileInfo(rolled).Length);
            // Deleted so that the next run finds exactly one rolled file.
            File.Delete(rolled);
        }
    }
}
