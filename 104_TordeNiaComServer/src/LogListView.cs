/*
 * ListView that shows numbered, timestamped log rows with a configured type label, coloring
 * warnings orange and errors red. Init must be called first, because it reads the row cap and
 * builds the four columns from configured labels. Every Info, Warn and Error call ends in AddLog,
 * which appends one row under a lock. AddLog drops the oldest row once the cap is reached, and
 * brings the new row into view unless StopScroll was called.
 */
using System;
using System.Windows.Forms;

using TordeNia.Common.Configuration;

using Color = System.Drawing.Color;

namespace tordenia.os.Util {
    public class LogListView : ListView {

        public int LogListViewMaxRow { get; private set; }

        public void Init() {
            //日志ListView中的最大行数
            try {
                // A missing or non-numeric setting falls back to a cap of 65535 rows.
                LogListViewMaxRow = int.Parse(Config.Get("LogListViewMaxRow"));
            } catch (Exception) {
                LogListViewMaxRow = 65535;
            }

            // Clear removes both columns and items, so calling Init again does not duplicate the
            // columns.
            Clear();

            View = View.Details;
            FullRowSelect = true;
            HideSelection = true;
            Columns.Add(Config.Get("lb.log.info.no"), 50);
            Columns.Add(Config.Get("lb.log.info.date"), 130);
            Columns.Add(Config.Get("lb.log.info.desc"), 450);
            Columns.Add(Config.Get("lb.log.info.type"), 100);
        }

        /// <summary>
        /// The counter and the lock are static, so row numbers continue across all LogListView
        /// instances.
        /// </summary>
        private static int _logNo = 0;
        private bool _isStopScroll = false;
        private static readonly object _delLocker = new object();

        public void Info(LogType type, string message) {
            AddLog(type, message, LogLevel.Info);
        }

        public void Warn(LogType type, string message) {
            AddLog(type, message, LogLevel.Warn);
        }

        public void Error(LogType type, Exception e) {
            Error(type, string.Empty, e);
        }

        public void Error(LogType type, string message, Exception e) {
            string content = null;
            if (e != null) {
                // When there is a message but no exception, the text ends in a line break. When
                // there is neither, the row text is null.
                content = string.Format("{0}\r\n{1}", e.Message, e.StackTrace);
            }
            if (!string.IsNullOrEmpty(message)) {
                content = string.Format("{0}\r\n{1}", message, content);
            }
            Error(type, content);
        }

        public void Error(LogType type, string message) {
            AddLog(type, message, LogLevel.Error);
        }

        private void AddLog(LogType type, string message, LogLevel logLevel) {
            try {
                lock (_delLocker) {
                    // The counter is incremented first, so the first row shows 1.
                    _logNo++;
                    ListViewItem listViewItem = new ListViewItem(_logNo.ToString());
                    listViewItem.SubItems.Add(DateUtil.Format(DateTime.Now));
                    listViewItem.SubItems.Add(message);

                    string logType = "";
                    // A LogType not listed here leaves the type column empty.
                    switch (type) {
                        case LogType.SystemInit:
                            logType = Config.Get("lb.log.type.systemInit");
                            break;
                        case LogType.ClientConnection:
                            logType = Config.Get("lb.log.type.clientConnection");
                            break;
                        case LogType.HealthCheck:
                            logType = Config.Get("lb.log.type.healthCheck");
                            break;
                        case LogType.DBAccessor:
                            logType = Config.Get("lb.log.type.dbAccessor");
                            break;
                        case LogType.PackageSend:
                            logType = Config.Get("lb.log.type.packageSend");
                            break;
                        case LogType.PackageReceive:
                            logType = Config.Get("lb.log.type.packageReceive");
                            break;
                        case LogType.PackageResponse:
                            logType = Config.Get("lb.log.type.packageResponse");
                            break;
                        case LogType.SystemStatus:
                            logType = Config.Get("lb.log.type.systemStatus");
                            break;
                        case LogType.Upload:
                            logType = Config.Get("lb.log.type.upload");
                            break;
                        case LogType.Download:
                            logType = Config.Get("lb.log.type.download");
                            break;
                    }

                    listViewItem.SubItems.Add(logType);

                    switch (logLevel) {
                        case LogLevel.Info:
                            break;
                        case LogLevel.Warn:
                            listViewItem.ForeColor = Color.Orange;
                            break;
                        case LogLevel.Error:
                            listViewItem.ForeColor = Color.Red;
                            break;
                        default:
                            // The outer catch swallows this throw, so the row is not added, but
                            // its number has already been used and numbering skips one.
                            throw new ArgumentOutOfRangeException("logLevel");
                    }

                    // With a cap of 3 and three rows, the oldest is removed before the fourth is
                    // added, so three rows remain.
                    if (Items.Count >= LogListViewMaxRow) {
                        Items.RemoveAt(0);
                    }
                    Items.Add(listViewItem);
                    if (!_isStopScroll) {
                        try {
                            // A failure here only skips the scroll; the row stays added.
                            TopItem = listViewItem;
                        } catch {

                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Because _logNo is static, the next row on any instance is numbered 1 after this call.
        /// </summary>
        public void ClearLog() {
            Items.Clear();
            _logNo = 0;
        }

        /// <summary>
        /// Only later AddLog calls are affected, so rows already shown are not scrolled again.
        /// </summary>
        public void StopScroll() {
            _isStopScroll = true;
        }

        public void StartScroll() {
            _isStopScroll = false;
        }
    }
}
