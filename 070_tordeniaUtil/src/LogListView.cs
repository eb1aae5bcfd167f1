/*
 * A WinForms ListView that shows a numbered log. Init sets up a details view with four columns
 * whose headers come from Config. Info and Error add a row with the number, current time, message
 * and a localized type label, and error rows are shown in red. The Error overloads combine an
 * optional leading message with an exception's message and stack trace into one text before
 * calling AddLog. The row counter is static, so all LogListView instances share one numbering, and
 * ClearLog resets it for all of them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace tordenia.Util
{
    public class LogListView : ListView
    {
        static int _logNo = 0;

        public void Init()
        {
            // Clear removes both columns and items, so calling Init again does not duplicate the
            // columns.
            this.Clear();
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HideSelection = true;
            this.Columns.Add(Config.Get("lb.log.info.no"), 50);
            this.Columns.Add(Config.Get("lb.log.info.date"), 130);
            this.Columns.Add(Config.Get("lb.log.info.desc"), 300);
            this.Columns.Add(Config.Get("lb.log.info.type"), 100);
        }

        public void Info(LogType type, string message)
        {
            AddLog(type, message, false);
        }

        public void Error(LogType type, Exception e)
        {
            Error(type, string.Empty, e);
        }

        /// <summary>
        /// Example: message "Save failed" with an exception "Timeout" gives "Save
        /// failed\r\nTimeout\r\n" followed by the stack trace. With no exception the result is
        /// "Save failed\r\n", because null formats as empty. When both are missing the logged
        /// message is null.
        /// </summary>
        public void Error(LogType type, string message, Exception e)
        {
            string strEx = null;
            if (e != null)
            {
                strEx = string.Format("{0}\r\n{1}", e.Message, e.StackTrace);
            }
            if (!string.IsNullOrEmpty(message))
            {
                strEx = string.Format("{0}\r\n{1}", message, strEx);
            }
            Error(type, strEx);
        }

        public void Error(LogType type, string message)
        {
             AddLog(type, message, true);
        }

        void AddLog(LogType type, string message, bool isError)
        {
            // The counter is increased before the item is built, so the first row after a reset is
            // numbered 1.
            _logNo++;
            ListViewItem item = new ListViewItem(_logNo.ToString());
            item.SubItems.Add(DateUtil.Format(DateTime.Now));
            item.SubItems.Add(message);
            // A LogType without a case below leaves the type column empty.
            string strType = "";
            switch (type)
            {
                case LogType.SystemInit:
                    strType = Config.Get("lb.log.type.systemInit");
                    break;
                case LogType.ClientConnection:
                    strType = Config.Get("lb.log.type.clientConnection");
                    break;
                case LogType.HealthCheck:
                    strType = Config.Get("lb.log.type.healthCheck");
                    break;
                case LogType.DBAccessor:
                    strType = Config.Get("lb.log.type.dbAccessor");
                    break;
                case LogType.PackageSend:
                    strType = Config.Get("lb.log.type.packageSend");
                    break;
                case LogType.PackageReceive:
                    strType = Config.Get("lb.log.type.packageReceive");
                    break;
                case LogType.PackageResponse:
                    strType = Config.Get("lb.log.type.packageResponse");
                    break;
                case LogType.SystemStatus:
                    strType = Config.Get("lb.log.type.systemStatus");
                    break;
                case LogType.Upload:
                    strType = Config.Get("lb.log.type.upload");
                    break;
            }
            item.SubItems.Add(strType);
            if (isError)
            {
                item.ForeColor = Color.Red;
            }
            this.Items.Add(item);
            //滚动到最后一个项
            try
            {
                // Setting TopItem scrolls the view so the new row is at the top. Any exception
                // from this is swallowed, so scrolling can never make logging throw.
                this.TopItem = item;
            }
            catch { }
        }

        /// <summary>
        /// Removes the rows but keeps the columns, and restarts the shared numbering.
        /// </summary>
        public void ClearLog()
        {
            this.Items.Clear();
            _logNo = 0;
        }
    }
}
