/*
 * Builds a service console window with the hosted-service list above the log list and start and
 * stop buttons, and warms the thread pool before the form loads. On Load it creates the WSConsoler
 * over the service list and starts the services. Closing the form stops them. StartService and
 * StopService share the _started flag, so repeated clicks do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 服务控制台主窗体: the service list (hosted services) above, the log list below, start and stop.
    /// </summary>
    public partial class Main : Form
    {
        private readonly ServiceListView lvService = new ServiceListView();
        private readonly LogListView lvLogInfo = new LogListView();
        private readonly Button btnStart = new Button();
        private readonly Button btnStop = new Button();
        /// <summary>
        /// Created only in Main_Load, so StartService and StopService rely on Load having run
        /// first.
        /// </summary>
        private WSConsoler _consoler;
        /// <summary>
        /// Set true only after both the consoler and the communicator start without throwing; the
        /// buttons follow it.
        /// </summary>
        private bool _started;

        public Main()
        {
            Text = Config.Get("lb.system.name");
            Width = 900;
            Height = 650;
            StartPosition = FormStartPosition.CenterScreen;

            btnStart.Text = "启动";
            btnStop.Text = "停止";
            btnStart.Click += (s, e) => StartService();
            btnStop.Click += (s, e) => StopService();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.Add(btnStart);
            buttons.Controls.Add(btnStop);

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 280 };
            lvService.Dock = DockStyle.Fill;
            lvLogInfo.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(lvService);
            split.Panel2.Controls.Add(lvLogInfo);
            // The fill container is added before the top-docked panel because WinForms docks the
            // last-added control first, so the buttons claim the top strip and the split fills the
            // rest.
            Controls.Add(split);
            Controls.Add(buttons);

            // Mono's WCF keeps a pool thread waiting for each hosted service, and Mono adds pool threads
            // slowly; a short burst of work lets the pool grow to the minimum set here first, so calls and
            // the HTTP host's start do not wait for it.
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            // Only the worker minimum is raised, to at least 512; a higher current minimum and the
            // completion-port minimum are kept.
            ThreadPool.SetMinThreads(Math.Max(workers, 512), ports);
            // Repeats batches of 64 short parallel items for one second so the pool creates
            // threads toward the new minimum.
            var until = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < until) Parallel.For(0, 64, i => Thread.SpinWait(100));

            Load += Main_Load;
            FormClosing += Main_FormClosing;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            lvLogInfo.Init();
            _consoler = new WSConsoler(AppType.WinForm, lvService);
            StartService();
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopService();
        }

        // the ClientCommunicator (Main.Communicator.cs)
        partial void StartCommunicator();
        partial void StopCommunicator();

        private void Log(string message)
        {
            Logger.GetRoot().Info(message);
            lvLogInfo.Info(LogType.SystemInit, message);
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        private void StartService()
        {
            if (_started) return;
            try
            {
                Log("正在启动服务......");
                _consoler.StartService();
                StartCommunicator();
                _started = true;
                btnStart.Enabled = false;
                btnStop.Enabled = true;
                // The count is the number of rows in the service list once the consoler has
                // started.
                Log(string.Format("服务已启动（{0}项）。", lvService.Items.Count));
            }
            catch (Exception ex)
            {
                // On failure _started stays false and the buttons are unchanged, so Start can be
                // tried again.
                Logger.GetRoot().Error("启动服务失败", ex);
                lvLogInfo.Error(LogType.SystemInit, "启动服务失败", ex);
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        private void StopService()
        {
            if (!_started) return;
            try
            {
                Log("正在停止服务......");
                // Stops in reverse order of start: the communicator first, then the hosted
                // services.
                StopCommunicator();
                _consoler.StopService();
                _started = false;
                btnStart.Enabled = true;
                btnStop.Enabled = false;
                Log("服务已停止。");
            }
            catch (Exception ex)
            {
                // After a failed stop _started stays true, so Stop can be retried.
                Logger.GetRoot().Error("停止服务失败", ex);
                lvLogInfo.Error(LogType.SystemInit, "停止服务失败", ex);
            }
        }
    }
}
