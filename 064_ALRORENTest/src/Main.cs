/*
 * Test form that starts a mock HTTP listener at the URI in the text box, shows the messages it
 * raises, and runs each test routine from its own button. The constructor creates all buttons
 * through AddButton and AddTest. Closing the form stops the listener.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ALROREN.Test.HttpServer;

namespace ALROREN.Test
{
    /// <summary>
    /// 测试主窗体：启动模拟 HTTP 服务（接收平台通知），并可逐个运行 Program 中的测试例程
    /// </summary>
    public class Main : Form
    {
        private readonly TextBox _uri = new TextBox { Text = "http://127.0.0.1:9023/", Dock = DockStyle.Top };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly ListBox _log = new ListBox { Dock = DockStyle.Fill };

        public Main()
        {
            Text = "ALROREN.Test";
            Width = 800;
            Height = 600;
            Controls.Add(_log);
            // Docked controls are laid out starting from the last one added, so the URI box takes
            // the top edge, the button panel sits below it and the list fills what remains.
            Controls.Add(_buttons);
            Controls.Add(_uri);

            AddButton("启动模拟服务", StartServer);
            AddButton("停止模拟服务", () => MockHttpServer.Instance.Stop());
            AddTest("TestGetStates", Program.TestGetStates);
            AddTest("TestMCardInfo", Program.TestMCardInfo);
            AddTest("TestPlsMapInfo", Program.TestPlsMapInfo);
            AddTest("TestCatUploadInData", Program.TestCatUploadInData);
            AddTest("TestCatUploadOutData", Program.TestCatUploadOutData);
            AddTest("TestCatUpdatePlsMap", Program.TestCatUpdatePlsMap);
            AddTest("TestCatNoticeUnlockcar", Program.TestCatNoticeUnlockcar);

            // BeginInvoke queues the list update onto the form's thread, so the listener can raise
            // OnMonitor from any thread without touching the control directly.
            MockHttpServer.Instance.OnMonitor += (s, e) => BeginInvoke(new Action(() => _log.Items.Add(e.Message)));
            FormClosed += (s, e) => MockHttpServer.Instance.Stop();
        }

        private void StartServer()
        {
            MockHttpServer.Instance.ServerUri = _uri.Text;
            int status = MockHttpServer.Instance.Start();
            // A Start result of 0 counts as success; any other value is shown as a failed start.
            _log.Items.Add(_uri.Text + (status == 0 ? " 已启动" : " 启动失败"));
        }

        private void AddButton(string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => action();
            _buttons.Controls.Add(button);
        }

        // 测试例程多为循环，在后台线程运行
        private void AddTest(string name, ThreadStart test)
        {
            // Every click starts a new thread, so two clicks run two copies of the routine at
            // once; background threads do not keep the process alive after the form closes.
            AddButton(name, () => new Thread(test) { IsBackground = true, Name = name }.Start());
        }
    }
}
