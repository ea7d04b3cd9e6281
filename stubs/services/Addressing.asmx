<%@ WebService Language="C#" Class="Addressing" %>
// Stand-in for the WS-Addressing endpoint that AddressingProxyWse calls with a ReplyTo or FaultTo: logs what it received.
using System.Web.Services;

[WebService(Namespace = "http://gateway.example/Addressing")]
public class Addressing : WebService
{
    [WebMethod] public void ProcessReply(string replyMessage) { Calls.Log("Addressing.ProcessReply", replyMessage); }
    [WebMethod] public void ProcessFault(string faultMessage) { Calls.Log("Addressing.ProcessFault", faultMessage); }
}
