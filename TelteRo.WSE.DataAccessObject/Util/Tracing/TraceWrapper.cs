using System.Diagnostics;

namespace TelteRo.Util.Tracing
{
	/// <summary>
	/// Writes the gateway's trace lines to the listeners configured in system.diagnostics.
	/// </summary>
	public class TraceWrapper
	{
		/// <summary>
		/// Both methods pass the text through unchanged. The configured listeners decide where it
		/// ends up.
		/// </summary>
		public static void TraceError(string message)
		{
			Trace.TraceError(message);
		}

		public static void TraceInfo(string message)
		{
			Trace.TraceInformation(message);
		}
	}
}
