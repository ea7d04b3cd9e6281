<%@ WebService Language="C#" Class="iTVOrderQuote" %>
// Stand-in for SOLVOFEN's iTVOrderQuote service that SOLVOFENOrderQuoteProxy calls: answers from what it received,
// the AuthenticationHeader's values included, and logs the call.
using System.Web.Services;
using System.Web.Services.Protocols;

[WebService(Namespace = "http://webservices.solvofen.com/iTVOrderQuote")]
public class iTVOrderQuote : WebService
{
    public AuthenticationHeader Authentication;

    [WebMethod, SoapHeader("Authentication")]
    public string iTVQuoteOrder(string xmlString)
    {
        return Calls.Log("iTVOrderQuote.iTVQuoteOrder", xmlString, Authentication.SubscriberId, Authentication.SubscriberKey, Authentication.TransactionId);
    }
}

[System.Xml.Serialization.XmlRoot(Namespace = "http://webservices.solvofen.com/iTVOrderQuote")]
public class AuthenticationHeader : SoapHeader
{
    public string SubscriberId;
    public string SubscriberKey;
    public string TransactionId;
}
