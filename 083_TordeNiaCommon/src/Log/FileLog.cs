/*
 * Writes log messages to one text file per day by queueing them and appending from a background
 * thread. Write enqueues a message and calls StartWrite, whose first call starts a loop for the
 * life of the process. The loop dequeues messages, formats those that carry a thread id, and
 * appends them to a date-named file in Dir. The EventLogEntryType overloads ignore the type.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.IO;

namespace TordeNia.Common.Log
{
    public class FileLog:ILog
    {
        private string _dir = null;
        /// <summary>
        /// Shared between callers of Write and the writer thread; ConcurrentQueue lets both sides
        /// use it without locks.
        /// </summary>
        private ConcurrentQueue<LogMsg> _logMsgQueue = new ConcurrentQueue<LogMsg>();
        /// <summary>
        /// Set once and never reset, so later writes only enqueue.
        /// </summary>
        private bool _isWriting = false;

        public FileLog() { }
        public FileLog(string path)
        {
            this._dir = path;
        }
        protected virtual string GenFileName() { return this.GenFileName(DateTime.Now); }
        protected virtual string GenFileName(DateTime time)
        {
            // The name derives from the date alone, giving one file per day; subclasses can
            // override the scheme.
            return time.ToString("yyyy-MM-dd")+"-log.txt";
        }
        public string Dir
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_dir))
                {
                    // An empty path falls back to the folder of the assembly holding this class,
                    // and the result is cached.
                    _dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                return _dir;
            }
        }

        public void Write(string message)
        {
            LogMsg logMsg = new LogMsg();
            logMsg.Content = message;

            this.Write(logMsg);
        }

        public void Write(string message, EventLogEntryType type)
        {
            this.Write(message);
        }



        public void Write(LogMsg message)
        {
            this._logMsgQueue.Enqueue(message);
            this.StartWrite();
        }

        public void Write(LogMsg message, EventLogEntryType type)
        {
            this.Write(message);
        }

        private void StartWrite()
        {
            if (this._isWriting)
            {
                return;
            }
            this._isWriting = true;
            Thread thread = new Thread(() =>
            {
                string content = null;
                string path = null;
                while (true)
                {
                    try
                    {
                        LogMsg logMsg = null;
                        // TryDequeue leaves logMsg null when the queue is empty; the loop then
                        // sleeps for 1 ms and polls again, since it has no exit.
                        this._logMsgQueue.TryDequeue(out logMsg);
                        if (logMsg == null)
                        {
                            //CPU极度空闲的时候
                            Thread.Sleep(1);
                            continue;
                        }
                        // A thread id of 0 marks a bare message from Write(string). It is written
                        // raw, with no timestamp or line break, to the file for the current date.
                        if (logMsg.ThreadId == 0)
                        {
                            content = logMsg.Content;
                            path = Path.Combine(Dir, this.GenFileName());
                        }
                        else
                        {
                            // Messages from Logger carry a time, a thread id and a level, so
                            // thread 7 at INFO gives a line of the form time, [7], INFO, a dash
                            // and the text. The file is chosen by LogTime, so a message stamped
                            // just before midnight goes into that day's file even if it is written
                            // after midnight.
                            content = string.Format("{0} [{1}] {2} - {3}\r\n", logMsg.LogTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), logMsg.ThreadId, logMsg.LogType.ToString(), logMsg.Content);
                            path = Path.Combine(Dir, this.GenFileName(logMsg.LogTime));
                        }

                        try
                        {
                            File.AppendAllText(path, content, Encoding.UTF8);
                        }
                        catch
                        {
                            // When an append fails, the directory is created and the write retried
                            // once; if the directory already existed, the message is dropped.
                            if (!Directory.Exists(Dir))
                            {
                                try
                                {
                                    Directory.CreateDirectory(Dir);
                                    File.AppendAllText(path, content, Encoding.UTF8);
                                }
                                catch
                                {
                                }
                            }
                        }
                        content = null;
                    }
                    catch (Exception e)
                    {
                        // Any other error is printed to the console, and the loop continues with
                        // the next message.
                        Console.WriteLine(e.Message);
                    }

                }

            });
            // A background thread does not keep the process alive, so messages still queued at
            // exit are not written.
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
