/*
 * Checks each proxy type the gateway can load by routing a payload through the gateway to one stub
 * service and comparing the answer with what the stub says it received. Every route seeds a new
 * login and domain, so the proxy type, method and URL arguments come from that domain's rows. The
 * last two tests cover retries against an address where nothing answers, and proxy methods that
 * routing does not reach, which are called directly in a separate application domain.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TelteRo.WSE.GalroRia;
using TelteRo.WSE.TellaRel;
using Xunit;

namespace TelteRo.Tests
{
    public class ProxyTests
    {
        private readonly string payload = Guid.NewGuid().ToString("N");

        // Routes the payload through the gateway to one URL of a stand-in service, with these URL arguments.
        private string Route(string type, string method, string url, params string[] arguments)
        {
            string login = Db.NewLogin();
            // Proxy types in the GalroRia namespace are loaded from that assembly; all others come
            // from TellaRel.
            string assembly = type.StartsWith("TelteRo.WSE.GalroRia") ? "TelteRo.WSE.GalroRia" : "TelteRo.WSE.TellaRel";
            // A relative url is placed under the stubs base. The arguments follow it and become
            // URL arguments 1, 2 and so on.
            Gateway.Domain(login, assembly, type, method, new[] { url.StartsWith("http") ? url : Gateway.Stubs + url }.Concat(arguments).ToArray());
            return Gateway.Route(login, "secret", "news", payload);
        }

        private string Push(string id)
        {
            return "DataFeed.Push(" + payload + ", " + id + ")";
        }

        [Fact]
        public void DataFeedPushesOncePerFeedId()
        {
            const string type = "TelteRo.WSE.TellaRel.DataFeedProxy";
            // Push2 with a and b makes two pushes joined by a space, "DataFeed.Push(payload, a)
            // DataFeed.Push(payload, b)". Push3 and Push4 extend this to three and four feed ids.
            Assert.Equal(Push("a") + " " + Push("b"), Route(type, "Push2", "DataFeed.asmx", "a", "b"));
            Assert.Equal(Push("a") + " " + Push("b") + " " + Push("c"), Route(type, "Push3", "DataFeed.asmx", "a", "b", "c"));
            Assert.Equal(string.Join(" ", new[] { "a", "b", "c", "d" }.Select(Push)), Route(type, "Push4", "DataFeed.asmx", "a", "b", "c", "d"));
            // The Wse variant's Push takes a single feed id.
            Assert.Equal(Push("e"), Route("TelteRo.WSE.TellaRel.DataFeedProxyWse", "Push", "DataFeed.asmx", "e"));
        }

        [Fact]
        public void PayloadIsAddedAndRemovedAsMessageListener()
        {
            // These methods answer an empty string, so the calls are checked in calls.log instead.
            Assert.Equal("", Route("TelteRo.WSE.TellaRel.DataFeedProxy", "AddMessageListener", "DataFeed.asmx"));
            Assert.Equal("", Route("TelteRo.WSE.TellaRel.DataFeedProxy", "RemoveMessageListener", "DataFeed.asmx"));
            Assert.Equal("DataFeed.AddMessageListener(" + payload + ")\nDataFeed.RemoveMessageListener(" + payload + ")", Gateway.Calls(payload));
        }

        [Fact]
        public void FlowControlPushesFlushesAndUpdates()
        {
            const string type = "TelteRo.WSE.TellaRel.FlowControlProxyWse";
            Assert.Equal("FlowControl.Push(" + payload + ", f)", Route(type, "Push", "FlowControl.asmx", "f"));
            Assert.Equal("FlowControl.Flush(" + payload + ")", Route(type, "Flush", "FlowControl.asmx"));
            Assert.Equal("FlowControl.UpdateDataFeed(" + payload + ")", Route(type, "UpdateDataFeed", "FlowControl.asmx"));
        }

        [Fact]
        public void LANNONIADataFeedIsTested()
        {
            Assert.Equal("LANNONIADataFeedTest.Test(" + payload + ")", Route("TelteRo.WSE.TellaRel.LANNONIADataFeedTestProxy", "Test", "LANNONIADataFeedTest.asmx"));
        }

        [Fact]
        public void SOLVOFENOrdersCarryTheAuthenticationHeader()
        {
            // The answer ends with host, a colon and digits that vary, so it is matched as a
            // pattern rather than compared.
            Assert.Matches("^iTVOrderQuote.iTVQuoteOrder\\(" + payload + ", sub, key, host:\\d+\\)$",
                Route("TelteRo.WSE.TellaRel.SOLVOFENQuote.SOLVOFENOrderQuoteProxy", "iTVQuoteOrder", "iTVOrderQuote.asmx", "sub", "key", "host"));
            Assert.Matches("^iTVOrderSubmit.iTVSubmitOrder\\(" + payload + ", sub, key, host:\\d+\\)$",
                Route("TelteRo.WSE.TellaRel.SOLVOFENSubmit.SOLVOFENOrderSubmitProxy", "iTVSubmitOrder", "iTVOrderSubmit.asmx", "sub", "key", "host"));
        }

        [Fact]
        public void OnAirPollsAreSpawnedVotedAndCounted()
        {
            // Each method's answer names the stub, the method and the payload it received.
            foreach (string method in new[] { "SpawnOnAirPoll", "InsertFakeVote_QA", "RequestOnAirPollResults" })
                Assert.Equal("GWOnAirPollsAPI." + method + "(" + payload + ")", Route("TelteRo.WSE.GalroRia.GWOnAirPollsAPI", method, "GWOnAirPollsAPI.asmx"));
        }

        [Fact]
        public void OnAirPollsTryThreeTimesThenAnswerInconclusive()
        {
            string trace = Gateway.Run + "logs/trace.log";
            // Only trace lines written after this point are searched, so errors left by earlier
            // tests are not counted.
            long before = File.Exists(trace) ? new FileInfo(trace).Length : 0;
            // Nothing answers at port 9 here, so every call fails and the proxy finally answers
            // GE100.
            Assert.Equal("GE100: Recived message properly.  Destination service handling inconclusive.",
                Route("TelteRo.WSE.GalroRia.GWOnAirPollsAPI", "SpawnOnAirPoll", "http://127.0.0.1:9/GWOnAirPollsAPI.asmx"));
            // Opened with FileShare.ReadWrite, since the gateway may still hold the trace log open
            // for writing.
            using (FileStream file = new FileStream(trace, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                file.Position = before;
                // Exactly three traced WebException errors show three attempts.
                Assert.Equal(3, Regex.Matches(new StreamReader(file).ReadToEnd(), " Error: 0 : System.Net.WebException").Count);
            }
        }

        [Fact]
        public void MethodsNoRouteReachesAnswerWhenCalledDirectly()
        {
            // in a domain of its own: on Mono, a web service client takes over its domain's configuration
            Assert.Equal(new[] { "DataFeed.AddDataFeed(7)", "DataFeed.UpdateDataFeed(8)", "DataFeed.AddDataFeed(9)", "GWOnAirPollsAPI.RequestOnAirPollResultsDelta()" },
                Db.InDomain(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, CallDirectly));
        }

        /// <summary>
        /// Runs inside the new domain. Results go back through the domain's "answer" data, which
        /// Db.InDomain returns.
        /// </summary>
        private static void CallDirectly()
        {
            DataFeedProxy feeds = new DataFeedProxy { Url = Gateway.Stubs + "DataFeed.asmx" };
            // EndAddDataFeed(BeginAddDataFeed(9, ...)) drives the asynchronous pair, which gives
            // the same kind of answer as AddDataFeed.
            AppDomain.CurrentDomain.SetData("answer", new[] { feeds.AddDataFeed(7), feeds.UpdateDataFeed(8), feeds.EndAddDataFeed(feeds.BeginAddDataFeed(9, null, null)),
                new GWOnAirPollsAPI { Url = Gateway.Stubs + "GWOnAirPollsAPI.asmx" }.RequestOnAirPollResultsDelta() });
        }
    }
}
