/*
 * Helpers for end-to-end tests against a running gateway. They seed a domain the gateway will
 * route, post a SOAP envelope with a UsernameToken and optional addressing headers, and read back
 * the log files that the gateway and the stub services write under run/. The assembly attribute
 * turns off parallel runs, because tests share those files and some read them by length or by
 * count of matching lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelteRo.Tests
{
    // Posts envelopes to the gateway that ./run.sh started, and reads what the stand-ins and the logs received.
    public static class Gateway
    {
        public const string Stubs = "http://127.0.0.1:8080/stubs/";
        public const string Wsa = "http://schemas.xmlsoap.org/ws/2004/03/addressing";
        /// <summary>
        /// Five directories up from the test binaries, then into run/, where the log files are
        /// read.
        /// </summary>
        public static readonly string Run = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../run/");

        // A domain "news" of the login, reached from this machine.
        public static void Domain(string login, string assembly, string type, string method, params string[][] urls)
        {
            Db.Scalar("INSERT INTO TargetDomainIP VALUES (@p0, '127.0.0.1')", Db.Domain(login, "news", assembly, type, method, urls));
        }

        public static string MessageId()
        {
            return "<wsa:MessageID>uuid:" + Guid.NewGuid() + "</wsa:MessageID>";
        }

        public static string Endpoint(string name, string address)
        {
            return "<wsa:" + name + "><wsa:Address>" + address + "</wsa:Address></wsa:" + name + ">";
        }

        /// <summary>
        /// A null addressing sends a new MessageID and a From header, while an empty string sends
        /// no addressing headers. The security text is placed inside wsse:Security after the token,
        /// and a null info leaves out TargetDomainInfo. Each token gets a new wsu:Id, so errors
        /// stored under one call's token never meet another call's.
        /// </summary>
        public static string Route(string login, string password, string info, string payload, string addressing = null, string security = "")
        {
            string envelope = "<soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/' xmlns:wsa='" + Wsa + "'" +
                " xmlns:wsse='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd'" +
                " xmlns:wsu='http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd'><soap:Header>" +
                (addressing ?? MessageId() + Endpoint("From", "http://127.0.0.1/client")) +
                "<wsse:Security><wsse:UsernameToken wsu:Id='token-" + Guid.NewGuid() + "'><wsse:Username>" + login + "</wsse:Username>" +
                "<wsse:Password>" + password + "</wsse:Password></wsse:UsernameToken>" + security + "</wsse:Security>" +
                (info == null ? "" : "<TargetDomainInfo>" + info + "</TargetDomainInfo>") + "</soap:Header>" +
                "<soap:Body wsu:Id='body'><RouteMessage xmlns='http://gateway.example/Gateway'><payload>" + payload + "</payload></RouteMessage></soap:Body></soap:Envelope>";
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://gateway.example/Gateway/RouteMessage\"";
                XmlDocument response = new XmlDocument();
                response.LoadXml(client.UploadString("http://127.0.0.1:8080/Gateway.asmx", envelope));
                // RouteMessageResult holds either the services' combined answer or an error code.
                return response.GetElementsByTagName("RouteMessageResult")[0].InnerText;
            }
        }

        // The lines of a file under run/ that hold the text, waiting a little for those written after the answer.
        public static string[] Lines(string file, string text, int atLeast = 1)
        {
            string[] lines = new string[0];
            // Polls up to 50 times, 100 ms apart, so for about 5 seconds at most, and stops once
            // atLeast matching lines appear. While the file is missing, the previous result, empty
            // at first, is kept.
            for (int i = 0; i < 50 && lines.Length < atLeast; i++, Thread.Sleep(100))
                lines = File.Exists(Run + file) ? File.ReadAllLines(Run + file).Where(l => l.Contains(text)).ToArray() : lines;
            return lines;
        }

        public static string Calls(string text)
        {
            // The matching calls.log lines joined with newlines; this is empty when none arrive
            // within the wait.
            return string.Join("\n", Lines("stubs/calls.log", text));
        }
    }
}
