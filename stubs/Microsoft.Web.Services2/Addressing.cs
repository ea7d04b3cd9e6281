// Stand-in for WSE 2.0's WS-Addressing headers (see Soap.cs): read from the request's soap:Header as they stand.
using System;
using System.Xml;

namespace Microsoft.Web.Services2.Addressing
{
    public class AddressingHeaders
    {
        public const string WsaNamespace = "http://schemas.xmlsoap.org/ws/2004/03/addressing";

        public EndpointReference ReplyTo { get; set; }
        public EndpointReference FaultTo { get; set; }
        public MessageID MessageID { get; set; }

        // The addressing headers of a soap:Header, or null where it has none.
        public static AddressingHeaders Read(XmlElement header)
        {
            if (header == null || header.SelectSingleNode("wsa:*", Namespaces()) == null)
                return null;
            AddressingHeaders headers = new AddressingHeaders();
            XmlElement id = header["MessageID", WsaNamespace];
            if (id != null)
                headers.MessageID = new MessageID { Value = new Uri(id.InnerText.Trim()) };
            headers.ReplyTo = EndpointReference.Read(header["ReplyTo", WsaNamespace]);
            headers.FaultTo = EndpointReference.Read(header["FaultTo", WsaNamespace]);
            return headers;
        }

        private static XmlNamespaceManager Namespaces()
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(new NameTable());
            namespaces.AddNamespace("wsa", WsaNamespace);
            return namespaces;
        }
    }

    public class EndpointReference
    {
        public EndpointReference(Uri address)
        {
            Address = new Address { Value = address };
        }

        public Address Address { get; private set; }

        public static EndpointReference Read(XmlElement element)
        {
            XmlElement address = element == null ? null : element["Address", AddressingHeaders.WsaNamespace];
            return address == null ? null : new EndpointReference(new Uri(address.InnerText.Trim()));
        }
    }

    public class Address
    {
        public Uri Value { get; set; }
    }

    public class MessageID
    {
        public Uri Value { get; set; }
        public XmlElement TargetElement { get; set; }
    }
}
