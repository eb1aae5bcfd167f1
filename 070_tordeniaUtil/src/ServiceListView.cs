/*
 * A WinForms ListView listing hosted services in name, status and address columns; Ctrl+C copies
 * the selected rows as tab-separated text. AddService and StopService first change the service
 * through ServiceListViewItem.Start or Stop, then append a new row showing its resulting status.
 * So each call adds a row and leaves earlier rows for the same service in place.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;

namespace tordenia.Util
{
    public class ServiceListView:ListView
    {
        public ServiceListView()
        {
            this.KeyDown += new KeyEventHandler(ServiceListView_KeyDown);
        }

        void ServiceListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Each subitem is followed by a tab and rows are joined by \r\n, so two rows A/Started
            // and B/Stopped copy as "A\tStarted\t\r\nB\tStopped\t". With no selection the
            // clipboard is left unchanged.
            if (e.Control && e.KeyCode == Keys.C && this.SelectedItems != null)
            {
                String sb = String.Empty;
                foreach (ListViewItem item in this.SelectedItems)
                {
                    // This tells the first row from the rest only because every copied row adds at
                    // least one tab, so the text is non-empty after the first row.
                    if (!String.IsNullOrEmpty(sb))
                    {
                        sb += "\r\n";
                    }
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        sb += subItem.Text;
                        sb += "\t";
                    }
                }
                if (!String.IsNullOrEmpty(sb))
                {
                    Clipboard.SetText(sb);
                }
            }
        }

        public void Init()
        {
            this.Clear();
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HideSelection = true;
            this.Columns.Add(Config.Get("lb.service.name"), 300);
            this.Columns.Add(Config.Get("lb.service.status"), 100);
            this.Columns.Add(Config.Get("lb.service.address"), 350);
        }
        /// <summary>
        /// 增加服务
        /// </summary>
        /// <param name="serviceItem"></param>
        public void AddService(ServiceListViewItem serviceItem)
        {
            // Start runs before the row is built so the row shows the status Start produced, Start
            // or Failed.
            serviceItem.Start();
            this.AddItem(serviceItem);
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void StopService(ServiceListViewItem serviceItem)
        {
            serviceItem.Stop();
            this.AddItem(serviceItem);
        }

        public void ClearService()
        {
            this.Items.Clear();
        }

        private void AddItem(ServiceListViewItem serviceItem)
        {
            ListViewItem item = new ListViewItem(serviceItem.Name);
            // Setting Name lets rows be looked up by service name in Items; repeated Add and Stop
            // calls create several rows with the same name.
            item.Name = serviceItem.Name;
            string strStatus = string.Empty;

            // A status without a case here shows as empty text.
            switch (serviceItem.Status)
            {
                case ServiceStatus.Start:
                    strStatus = Config.Get("lb.service.status.start");
                    break;
                case ServiceStatus.Stop:
                    strStatus = Config.Get("lb.service.status.stop");
                    break;
                case ServiceStatus.Failed:
                    strStatus = Config.Get("lb.service.status.failed");
                    break;
            }
            item.SubItems.Add(strStatus);
            item.SubItems.Add(serviceItem.Address);
            this.Items.Add(item);

            //滚动到最后一个项
            try
            {
                // As in LogListView, this scrolls the new row into view and ignores any failure to
                // do so.
                this.TopItem = item;
            }
            catch { }
        }
    }
}
