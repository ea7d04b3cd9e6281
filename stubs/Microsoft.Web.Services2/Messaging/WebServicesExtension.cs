// Stand-in for the WSE 2.0 pipeline (see Soap.cs): a SoapExtension registered in web.config. On a request
// it builds the SoapContext from the envelope's headers, hands each UsernameToken to the configured
// UsernameTokenManager, runs the configured input filters in order and makes the context the web method's
// RequestSoapContext.Current; on a response it runs the configured output filters. Both are named in the
// microsoft.web.services2 section (security/securityTokenManager@type, filters/input|output/add@type).
using System;
using System.Configuration;
using System.IO;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services2.Security.Tokens;

namespace Microsoft.Web.Services2.Messaging
{
    public class WebServicesExtension : SoapExtension
    {
        private Stream m_Wire;
        private MemoryStream m_Buffer;

        public override object GetInitializer(Type serviceType) { return null; }
        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute) { return null; }
        public override void Initialize(object initializer) {}

        public override Stream ChainStream(Stream stream)
        {
            m_Wire = stream;
            m_Buffer = new MemoryStream();
            return m_Buffer;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            bool server = message is SoapServerMessage;
            if (message.Stage == SoapMessageStage.BeforeDeserialize)
            {
                m_Wire.CopyTo(m_Buffer);
                if (server)
                    Receive();
                m_Buffer.Position = 0;
            }
            else if (message.Stage == SoapMessageStage.AfterSerialize)
            {
                if (server)
                    Send();
                m_Buffer.Position = 0;
                m_Buffer.CopyTo(m_Wire);
            }
        }

        private SoapEnvelope Envelope(bool isRequest)
        {
            SoapEnvelope envelope = new SoapEnvelope();
            m_Buffer.Position = 0;
            envelope.Load(m_Buffer);
            new SoapContext(envelope, isRequest);
            return envelope;
        }

        private void Receive()
        {
            SoapEnvelope envelope = Envelope(true);
            XmlNode managerType = Section().SelectSingleNode("security/securityTokenManager/@type");
            UsernameTokenManager manager = managerType == null ? null : (UsernameTokenManager)Create(managerType.Value);
            foreach (SecurityToken token in envelope.Context.Security.Tokens)
                if (token is UsernameToken && manager != null)
                    manager.VerifyToken((UsernameToken)token);
            foreach (XmlAttribute filter in Section().SelectNodes("filters/input/add/@type"))
                ((SoapInputFilter)Create(filter.Value)).ProcessMessage(envelope);
            RequestSoapContext.Current = envelope.Context;
        }

        private void Send()
        {
            SoapEnvelope envelope = Envelope(false);
            foreach (XmlAttribute filter in Section().SelectNodes("filters/output/add/@type"))
                ((SoapOutputFilter)Create(filter.Value)).ProcessMessage(envelope);
        }

        private static XmlNode Section()
        {
            return (XmlNode)ConfigurationManager.GetSection("microsoft.web.services2");
        }

        private static object Create(string typeName)
        {
            return Activator.CreateInstance(Type.GetType(typeName, true));
        }
    }

    // Hands the microsoft.web.services2 section to the pipeline as it stands.
    public class WebServicesConfiguration : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }
}
