<%@ WebService Language="C#" Class="DataFeed" %>
// Stand-in for the remote DataFeed service that DataFeedProxy and DataFeedProxyWse call: answers from what it received and logs the call.
using System.Web.Services;

[WebService(Namespace = "http://GPGW.EventMatrix.com/GPDataFeed")]
public class DataFeed : WebService
{
    [WebMethod] public string Push(string request, string datafeedId) { return Calls.Log("DataFeed.Push", request, datafeedId); }
    [WebMethod] public string AddDataFeed(int id) { return Calls.Log("DataFeed.AddDataFeed", id); }
    [WebMethod] public string UpdateDataFeed(int id) { return Calls.Log("DataFeed.UpdateDataFeed", id); }
    [WebMethod] public void AddMessageListener(string listener) { Calls.Log("DataFeed.AddMessageListener", listener); }
    [WebMethod] public void RemoveMessageListener(string listener) { Calls.Log("DataFeed.RemoveMessageListener", listener); }
}
