/*
 * Carries one log entry from Logger to FileLog: its time, managed thread id, level and text. The
 * parameterless constructor leaves ThreadId at 0, which FileLog treats as a raw, unformatted
 * message.
 */
using System;

namespace TordeNia.Common.Log
{
    public class LogMsg
    {
        public DateTime LogTime { get; set; }
        public int ThreadId { get; set; }
        public LogType LogType { get; set; }
        public string Content { get; set; }

        public LogMsg() { }
        public LogMsg(DateTime logTime, int threadId, LogType logType, string content)
        {
            this.LogTime = logTime;
            this.ThreadId = threadId;
            this.LogType = logType;
            this.Content = content;
        }
    }
}
