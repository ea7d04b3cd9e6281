<%@ WebService Language="C#" Class="LANNONIADataFeedTest" %>
// Stand-in for the remote LANNONIADataFeedTest service that LANNONIADataFeedTestProxy calls: answers from what it received and logs the call.
using System.Web.Services;

[WebService(Namespace = "http://GPGW.EventMatrix.com/LANNONIADataFeedTest")]
public class LANNONIADataFeedTest : WebService
{
    [WebMethod] public string Test(string payload) { return Calls.Log("LANNONIADataFeedTest.Test", payload); }
}
