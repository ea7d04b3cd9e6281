<%@ WebService Language="C#" Class="FlowControl" %>
// Stand-in for the remote FlowControl service that FlowControlProxyWse calls: answers from what it received and logs the call.
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class FlowControl : WebService
{
    [WebMethod] public string Push(string request, string datafeedId) { return Calls.Log("FlowControl.Push", request, datafeedId); }
    [WebMethod] public string Flush(string datafeedId) { return Calls.Log("FlowControl.Flush", datafeedId); }
    [WebMethod] public string UpdateDataFeed(string datafeedId) { return Calls.Log("FlowControl.UpdateDataFeed", datafeedId); }
}
