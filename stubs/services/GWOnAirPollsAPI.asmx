<%@ WebService Language="C#" Class="GWOnAirPollsAPI" %>
// Stand-in for the remote on-air polls service that GWOnAirPollsAPI calls: answers from what it received and logs the call.
using System.Web.Services;

[WebService(Namespace = "GWOnAirPollsAPI")]
public class GWOnAirPollsAPI : WebService
{
    [WebMethod] public string SpawnOnAirPoll(string Input) { return Calls.Log("GWOnAirPollsAPI.SpawnOnAirPoll", Input); }
    [WebMethod] public string InsertFakeVote_QA(string Input) { return Calls.Log("GWOnAirPollsAPI.InsertFakeVote_QA", Input); }
    [WebMethod] public string RequestOnAirPollResults(string Input) { return Calls.Log("GWOnAirPollsAPI.RequestOnAirPollResults", Input); }
    [WebMethod] public string RequestOnAirPollResultsDelta() { return Calls.Log("GWOnAirPollsAPI.RequestOnAirPollResultsDelta"); }
}
