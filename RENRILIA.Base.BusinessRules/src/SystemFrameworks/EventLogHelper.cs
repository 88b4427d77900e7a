using System.Diagnostics;

namespace RENRILIA.Base.SystemFrameworks
{
    /// <summary>
    /// Records audit messages; there is no Windows event log here, so they go to System.Diagnostics.Trace.
    /// </summary>
    public class EventLogHelper
    {
        public static void LogFailureAudit(string message)
        {
            Trace.WriteLine(message, "FailureAudit");
        }
    }
}
