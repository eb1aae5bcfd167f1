/*
 * Backs a WPF setup screen that edits a site's settings and upgrades its database. The constructor
 * loads settings from the config file one folder above the executable and the connection string
 * from the one two folders above, and then picks the database version. The UpdateSql command uses
 * that version to choose a script, splits it into batches and runs each one. Save writes the
 * chosen version and the port back to the settings file.
 */
using TordeNia.Common.Configuration;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace PELVOTO.Setup.Config.ViewModels
{
    public class ConfigViewModel : INotifyPropertyChanged
    {
        private dynamic _bsConfig;
        private string _binPath;
        private string _conn;

        private int _version;

        public ConfigViewModel()
        {
            var webcfgroot = Assembly.GetExecutingAssembly();
            _binPath = Path.GetDirectoryName(webcfgroot.Location);

            // The paths are resolved from the directory of the running assembly, not the current
            // working directory, so the tool finds the same files wherever it is launched from.
            var websiteConfig = Path.Combine(_binPath, "..\\web.config");
            _bsConfig = new AppConfigDynamic(websiteConfig);

            var databaseConfig = Path.Combine(_binPath, "..\\..\\web.config");
            dynamic data = new AppConfigDynamic(databaseConfig);
            // _conn must be set before DetectDBVersion runs, because that method opens its
            // connection with it.
            _conn = data.DBConnection;

            DetectDBVersion();
        }

        /// <summary>
        /// Counts the user tables named Park_InPark or Park_RepeatCharge. Version 2 is chosen only
        /// when both are found. For example, if only Park_InPark exists, one row comes back and the
        /// version stays 1.
        /// </summary>
        private void DetectDBVersion()
        {
            int ver = 1; //v1
            var sql = @"select isnull(id,0) id 
                            from dbo.sysobjects 
                            where name in ('Park_InPark','Park_RepeatCharge') and xtype = 'U'";
            using (var dbCtx = new DbContext(_conn))
            {
                var res = dbCtx.Query(sql);
                if (res != null && res.Count() == 2)
                {
                    ver = 2; //v2
                }
            }

            Version = ver;
        }

        #region Public properties

        public string LocalPort
        {
            get
            {
                return _bsConfig.LocalPort;
            }
            set
            {

                // Changes are raised only when the value differs, so setting the same port again
                // does not notify the view.
                if (_bsConfig.LocalPort != value)
                {
                    _bsConfig.LocalPort = value;

                    OnPropertyChanged("LocalPort");
                }
            }
        }

        public ICommand UpdateSql
        {
            get
            {
                // A new command object is built on every read. Each one runs the same
                // UpdateSqlAction against this instance.
                return new RelayCommand(
                    new Action(UpdateSqlAction)
                );
            }
        }

        public IEnumerable<KeyValuePair<int, string>> Versions
        {
            // The keys match the values that Version takes, so a list bound to this can select the
            // detected version.
            get
            {
                yield return new KeyValuePair<int, string>(1, "BS Enter/Exit Control");
                yield return new KeyValuePair<int, string>(2, "testing_C#_BS Enter/Exit Control");
            }
        }

        public int Version
        {
            get
            {
                return _version;
            }
            set
            {
                if (value != _version)
                {
                    _version = value;

                    OnPropertyChanged("Version");
                }
            }
        }

        public bool EnableVersion
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region private methond
        /// <summary>
        /// The current Version chooses which script runs. The user must confirm before anything is
        /// executed.
        /// </summary>
        private void UpdateSqlAction()
        {
            string sqlpath = string.Empty;
            if (this.Version == 1)
            {
                sqlpath = Path.Combine(_binPath, "..\\updatesql\\updatesql2.sql");
            }
            if (Version == 2)
            {
                sqlpath = Path.Combine(_binPath, "..\\updatesql\\park.v2.sql");
            }

            if (!File.Exists(sqlpath))
            {
                MessageBox.Show("The file not exist,update failed");
                return;
            }

            MessageBoxResult dr = MessageBox.Show("Are you sure you update the script?", "Tips", MessageBoxButton.YesNo);
            if (dr == MessageBoxResult.Yes)
            {
                try
                {
                    var statements = new List<string>();
                    using (var reader = new StreamReader(File.OpenRead(sqlpath)))
                    {
                        string statement = string.Empty;
                        // A whitespace-only batch, such as the one between two consecutive GO
                        // lines, is skipped rather than sent to the server.
                        while ((statement = readNextStatementFromStream(reader)) != null)
                        {
                            if (!string.IsNullOrWhiteSpace(statement))
                                statements.Add(statement);
                        }
                    }

                    StringBuilder sbErr = new StringBuilder();
                    foreach (string stmt in statements)
                    {
                        // Each batch gets its own connection, and errors are collected instead of
                        // rethrown. A failing batch therefore does not stop the later ones, and
                        // all the messages are shown together once every batch has run.
                        using (var dbCtx = new DbContext(_conn))
                        {
                            try
                            {
                                dbCtx.Excute(stmt);
                            }
                            catch (Exception ex)
                            {
                                sbErr.Append(ex.Message);
                            }
                        }
                    }

                    if (sbErr.Length > 0)
                        throw new Exception(sbErr.ToString());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

                MessageBox.Show("Update successful");
            }
        }

        /// <summary>
        /// Collects lines until one reads GO, ignoring case and surrounding spaces. The GO line
        /// itself is dropped. For example, the lines "A", "GO", "B" yield "A" plus a newline, then
        /// "B" plus a newline, and then null once the stream is empty.
        /// </summary>
        private string readNextStatementFromStream(StreamReader reader)
        {
            var sb = new StringBuilder();
            while (true)
            {
                string lineOfText = reader.ReadLine();
                if (lineOfText == null)
                {
                    if (sb.Length > 0)
                        return sb.ToString();
                    else
                        return null;
                }

                if (lineOfText.Trim().ToUpper() == "GO")
                    break;

                sb.Append(lineOfText + Environment.NewLine);
            }

            return sb.ToString();
        }

        public void Save()
        {
            // The selected version is stored as Park_WorkMode before the settings file is written.
            _bsConfig.Park_WorkMode = Version;
            (_bsConfig as AppConfigDynamic).Save();
        }
        #endregion

        #region property changed
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
