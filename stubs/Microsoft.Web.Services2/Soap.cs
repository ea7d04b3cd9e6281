// Stand-in for Microsoft.Web.Services2 (WSE 2.0), which no registry serves: only the members the
// project calls. It does no cryptography (see Security.cs); Messaging/WebServicesExtension.cs is the pipeline.
using System;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services2.Addressing;
using WsSecurity = Microsoft.Web.Services2.Security.Security;

namespace Microsoft.Web.Services2
{
    /// <summary>
    /// In this stub the class is empty, so proxies built on it act as a plain
    /// SoapHttpClientProtocol. The WSE 2.0 class runs its outgoing pipeline and a SoapContext on
    /// each call.
    /// </summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
    }

    public class SoapEnvelope : XmlDocument
    {
        public SoapContext Context { get; set; }

        public XmlElement Header
        {
            get { return DocumentElement[ "Header", DocumentElement.NamespaceURI ]; }
        }
    }

    public class SoapContext
    {
        public SoapContext(SoapEnvelope envelope, bool isRequest)
        {
            Envelope = envelope;
            IsRequest = isRequest;
            envelope.Context = this;
            XmlElement header = envelope.Header;
            Security = new WsSecurity(header == null ? null : header["Security", WsSecurity.WsseNamespace], envelope);
            Addressing = AddressingHeaders.Read(header);
        }

        public bool IsRequest { get; private set; }
        public SoapEnvelope Envelope { get; private set; }
        public WsSecurity Security { get; private set; }
        public AddressingHeaders Addressing { get; private set; }
    }

    public class RequestSoapContext
    {
        private const string KEY = "Microsoft.Web.Services2.RequestSoapContext";

        public static SoapContext Current
        {
            get { return (SoapContext)HttpContext.Current.Items[KEY]; }
            set { HttpContext.Current.Items[KEY] = value; }
        }
    }

    public abstract class SoapInputFilter
    {
        public abstract void ProcessMessage(SoapEnvelope envelope);
    }

    public abstract class SoapOutputFilter
    {
        public abstract void ProcessMessage(SoapEnvelope envelope);
    }
}
