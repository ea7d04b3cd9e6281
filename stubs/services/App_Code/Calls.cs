// Part of the stand-ins for the remote web services the proxies call (stubs/services/), which can't be had here.
using System;
using System.IO;
using System.Web;

public static class Calls
{
    private static readonly object Lock = new object();

    // Appends the call (service.method and what it received) as one line to calls.log and answers with that line.
    public static string Log(string call, params object[] received)
    {
        string line = call + "(" + string.Join(", ", received) + ")";
        lock (Lock)
            File.AppendAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "calls.log"), line + Environment.NewLine);
        return line;
    }
}
