using System.Diagnostics;

namespace TordeNia.Common.Log
{
    /// <summary>
    /// A log sink; FileLog and EventLog implement it.
    /// </summary>
    public interface ILog
    {
        void Write(string message);

        void Write(string message, EventLogEntryType type);

        void Write(LogMsg message);

        void Write(LogMsg message, EventLogEntryType type);
    }
}
