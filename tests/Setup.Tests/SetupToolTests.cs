using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Setup.Tests
{
    /// <summary>
    /// The setup tools' jobs that need no window: each edits the settings of the program the tree builds.
    /// </summary>
    public class SetupToolTests
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static string Setting(string configFile, string key) =>
            XDocument.Load(configFile).Descendants("add").First(a => (string)a.Attribute("key") == key).Attribute("value").Value;

        [Fact]
        public void AccessSetupEditsTheAccessMonitorsSettings()
        {
            // the tool edits the config of the access monitor (107) that sits beside it
            string config = Path.Combine(Bin, "ALROREN.AM.Monitor.exe.config");
            File.Copy(Path.Combine(Root, "107_ALRORENAMMonitor", "App.config"), config, true);

            var model = new ALROREN.AM.Setup.Setting.ViewModels.ConfigViewModel();
            Assert.Equal("127.0.0.1", model.ServerIP);
            Assert.Equal("AlrorenMonitor", model.Catalog);
            model.ServerIP = "127.0.0.2";
            model.ServerPort = "4670";
            model.Save();

            Assert.Equal("127.0.0.2", Setting(config, "ServerIP"));
            Assert.Equal("4670", Setting(config, "ServerPort"));
            Assert.Contains("Initial Catalog=AlrorenMonitor", Setting(config, "DBConnection"));
        }

        [Fact]
        public void CentreSetupReadsTheParkClientsSettings()
        {
            // the tool edits the config of the park client (057) that holds the centre's section (its Save ends in a WPF
            // message box, which Mono lacks: only the load and the edit of the document run here)
            File.Copy(Path.Combine(Root, "057_ALRORENClientUI", "App.config"), Path.Combine(Bin, "ALROREN.Client.UI.exe.config"), true);

            var model = new ALROREN.Center.Setup.Config.ViewModels.ConfigViewModel();
            Assert.Equal("127.0.0.1", model.CenterIP);
            Assert.True(model.CatEnabled);
            Assert.StartsWith("http://127.0.0.1:", model.CatWebServiceUrl);
            model.CatEnabled = false;   // also turns off the cloud heartbeat job it names
            Assert.False(model.CatEnabled);
        }
    }
}
