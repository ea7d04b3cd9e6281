namespace TelteRo.WSE.TellaRel.SOLVOFENQuote {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.solvofen.com/iTVOrderQuote")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://webservices.solvofen.com/iTVOrderQuote", IsNullable=false)]
    public class AuthenticationHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string SubscriberId;
        
        /// <remarks/>
        public string SubscriberKey;
        
        /// <remarks/>
        public string TransactionId;
    }
}
