<%@ WebService Language="C#" Class="iTVOrderSubmit" %>
// Stand-in for SOLVOFEN's iTVOrderSubmit service that SOLVOFENOrderSubmitProxy calls: answers from what it received,
// the AuthenticationHeader's values included, and logs the call.
using System.Web.Services;
using System.Web.Services.Protocols;

[WebService(Namespace = "http://webservices.solvofen.com/iTVOrderSubmit")]
public class iTVOrderSubmit : WebService
{
    public AuthenticationHeader Authentication;

    [WebMethod, SoapHeader("Authentication")]
    public string iTVSubmitOrder(string xmlString)
    {
        return Calls.Log("iTVOrderSubmit.iTVSubmitOrder", xmlString, Authentication.SubscriberId, Authentication.SubscriberKey, Authentication.TransactionId);
    }
}

[System.Xml.Serialization.XmlRoot(Namespace = "http://webservices.solvofen.com/iTVOrderSubmit")]
public class AuthenticationHeader : SoapHeader
{
    public string SubscriberId;
    public string SubscriberKey;
    public string TransactionId;
}
