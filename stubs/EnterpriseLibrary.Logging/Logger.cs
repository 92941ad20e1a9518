// Stand-in for the Enterprise Library Logging package, which no package registry here serves.
// It holds only the Logger.Write forms that the library calls, and writes each entry to
// System.Diagnostics.Trace.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries, with their category and severity, to the trace listeners.
    /// </summary>
    public static class Logger
    {
        public static void Write(string message)
        {
            Write(message, "General");
        }

        public static void Write(string message, string category)
        {
            Write(message, category, 0, 0, TraceEventType.Information);
        }

        public static void Write(string message, string category, int priority, int eventId, TraceEventType severity)
        {
            Trace.WriteLine(string.Format("{0} [{1}] priority {2}, event {3}: {4}", severity, category, priority, eventId, message));
        }
    }
}
