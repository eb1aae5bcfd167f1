/*
 * Backs a settings screen that edits a server address and ports plus SQL Server connection parts,
 * keeping them in a dynamic wrapper over an application config file and in a connection string
 * builder parsed from that file's DBConnection entry. Property setters change only these in-memory
 * copies and raise PropertyChanged, and Save writes them back to the file. SetupDb first checks
 * that the master database is reachable, then restores a backup under the chosen catalog name.
 * UpdateSql runs a GO-separated script against the connection read from a second config file.
 */
using PELVOTO.Setup.Config.ViewModels;

namespace ALROREN.AM.Setup.Setting.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using TordeNia.Common;
    using TordeNia.Common.Configuration;
    using TordeNia.Common.Data;
    using System.Windows;
    using System.Windows.Input;

    public class ConfigViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Dynamic so config entries read as properties resolved at runtime; Save casts it back to
        /// AppConfigDynamic to persist it.
        /// </summary>
        private dynamic _acssConfig;

        /// <summary>
        /// Holds the editable connection string; DataSource, Catalog, UserID and Password read and
        /// write it directly, and Save turns it back into DBConnection.
        /// </summary>
        private SqlConnectionStringBuilder _sb;

        private string _binPath;
        private string _conn;

        public ConfigViewModel()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The config, backup and script paths below are all resolved relative to this
            // assembly's directory, not the working directory.
            _binPath = Path.GetDirectoryName(assembly.Location);
            _acssConfig = new AppConfigDynamic(Path.Combine(_binPath, "ALROREN.AM.Monitor.exe.config"));
            _sb = new SqlConnectionStringBuilder(_acssConfig.DBConnection);

            this._conn = this._sb.ConnectionString;
        }

        public string ServerIP
        {
            get
            {
                return this._acssConfig.ServerIP;
            }

            set
            {
                // Raises PropertyChanged only when the value really differs, so a binding that
                // writes back the same value causes no extra notification.
                if (value != this._acssConfig.ServerIP)
                {
                    this._acssConfig.ServerIP = value;
                    this.OnPropertyChanged("ServerIP");
                }
            }
        }

        public string ServerPort
        {
            get
            {
                return this._acssConfig.ServerPort;
            }

            set
            {
                if (value != this._acssConfig.ServerPort)
                {
                    this._acssConfig.ServerPort = value;
                    this.OnPropertyChanged("ServerPort");
                }
            }
        }

        public string LocalPort
        {
            get
            {
                return this._acssConfig.LocalPort;
            }

            set
            {
                if (value != this._acssConfig.LocalPort)
                {
                    this._acssConfig.LocalPort = value;
                    this.OnPropertyChanged("LocalPort");
                }
            }
        }

        public string DataSource
        {
            get
            {
                return this._sb.DataSource;
            }

            set
            {
                // Editing a connection part changes only the builder; nothing reaches the config
                // file until Save runs.
                if (value != this._sb.DataSource)
                {
                    this._sb.DataSource = value;
                    this.OnPropertyChanged("DataSource");
                }
            }
        }

        public string Catalog
        {
            get
            {
                return this._sb.InitialCatalog;
            }

            set
            {
                if (value != this._sb.InitialCatalog)
                {
                    this._sb.InitialCatalog = value;
                    this.OnPropertyChanged("Catalog");
                }
            }
        }

        public string UserID
        {
            get
            {
                return this._sb.UserID;
            }

            set
            {
                if (value != this._sb.UserID)
                {
                    this._sb.UserID = value;
                    this.OnPropertyChanged("UserID");
                }
            }
        }

        public string Password
        {
            get
            {
                return this._sb.Password;
            }

            set
            {
                if (value != this._sb.Password)
                {
                    this._sb.Password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }

        public void Save()
        {
            // Copies the server values and the builder's current connection string into the
            // wrapper, then writes the wrapper, including values set earlier through the setters,
            // to disk.
            this._acssConfig.ServerIP = this.ServerIP;
            this._acssConfig.ServerPort = this.ServerPort;
            this._acssConfig.DBConnection = this._sb.ConnectionString;
            (this._acssConfig as AppConfigDynamic).Save();
        }

        /// <summary>
        /// Create the OnPropertyChanged method to raise the event
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null when nobody has subscribed, so the check makes raising with no
            // listeners do nothing.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void SetupDb()
        {
            // The backup is looked up in an install folder beside the bin directory.
            string bakPath = Path.Combine(_binPath, "..\\install\\TordeNiaCardSystem.bak");

            // Probes master rather than Catalog because the target database may not exist yet; a
            // failed probe stops the restore with an exception.
            var result= this.TestConn("master");
            if (!result)
                throw new Exception("DB Connect Fail");
            this.SetupDb(bakPath);
        }

        /// <summary>
        /// 恢复数据库
        /// </summary>
        protected virtual void SetupDb(string bakPath)
        {
            // Finds the directory of master's data file by reversing its path and cutting at the
            // last backslash: C:\Data\master.mdf has length 18 and the backslash is 11th in the
            // reversed text, so LEFT keeps 18-11+1 = 8 characters, C:\Data\. The data and log
            // files are moved there as Catalog.MDF and Catalog.LDF, and REPLACE overwrites an
            // existing database of that name.
            string command = @"use master
                                    declare @a varchar(300),@b varchar(300),@c varchar(300)
                                    select @c=(select left(filename,len(filename)-CHARINDEX('\', reverse(filename))+1) from sysdatabases
                                    where name='master' )
                                    select @a=@c+'{2}.MDF'
                                    select @b=@c+'{2}.LDF'

                                    RESTORE DATABASE [{0}] 
                                        FROM DISK = N'{1}'
                                        WITH
                                        MOVE 'TordeniaYKT' TO @a,
                                        MOVE 'TordeniaYKT_Log' TO @b,
                                        file=1 ,NOUNLOAd,REPLACE,STATS=10";

            string catalog = this.Catalog ?? string.Empty;
            // Placeholder 0 sits in brackets, so ] is doubled; 1 and 2 sit in quoted literals, so
            // ' is doubled. A catalog a]b'c gives [a]]b'c] and 'a]b''c.MDF'.
            string restorDb = string.Format(command, catalog.Replace("]", "]]"), (bakPath ?? string.Empty).Replace("'", "''"), catalog.Replace("'", "''"));
            var connBuilder = new SqlConnectionStringBuilder();
            connBuilder.ConnectionString = this._sb.ConnectionString;

            // The copy connects to master, matching the script's use master, while _sb keeps the
            // catalog the user entered.
            connBuilder.InitialCatalog = "master";

            using (DbContext dbContext = new DbContext(connBuilder.ConnectionString))
            {
                dbContext.Excute(restorDb);
            }
        }

        public bool TestConn()
        {
            return this.TestConn(this.Catalog);
        }

        /// <summary>
        /// Works on a copy of the connection string so the probed catalog never changes _sb.
        /// </summary>
        protected bool TestConn(string catalog)
        {
            var connBuilder = new SqlConnectionStringBuilder();
            connBuilder.ConnectionString = this._sb.ConnectionString;
            connBuilder.InitialCatalog = catalog;

            try
            {
                // Any exception from creating the context or running the trivial query yields
                // false instead of propagating.
                using (DbContext dbContext = new DbContext(connBuilder.ConnectionString))
                {
                    dbContext.Excute("select 1");
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand UpdateSql
        {
            get
            {
                // A new command object is built on each read of the property.
                return new RelayCommand(UpdateSqlAction);
            }
        }

        private void UpdateSqlAction()
        {
            // Both the script and a web.config two levels above bin must exist; the script runs
            // against that file's DBConnection, not the connection edited on this screen.
            string path = Path.Combine(_binPath, "..\\updatesql\\updatesql2.sql");
            string webPath = Path.Combine(_binPath, "../../web.config");
            if (!File.Exists(path) || !File.Exists(webPath))
            {
                MessageBox.Show("文件不存在，更新失败");
                return;
            }

            dynamic webConfig = new AppConfigDynamic(webPath);
            string conn = webConfig.DBConnection;

            MessageBoxResult msg = MessageBox.Show("是否确认更新脚本?", "提示", MessageBoxButton.YesNo);

            if (msg == MessageBoxResult.Yes)
            {
                try
                {
                    List<string> updatesql = new List<string>();
                    using (StreamReader SR = new StreamReader(File.OpenRead(path)))
                    {
                        string Statement;
                        // Splits the script into GO-delimited batches; an empty batch, such as one
                        // between two consecutive GO lines, comes back as an empty string and is
                        // skipped.
                        while ((Statement = this.readNextStatementFromStream(SR)) != null)
                        {
                            if (!string.IsNullOrWhiteSpace(Statement))
                                updatesql.Add(Statement);
                        }
                    }

                    StringBuilder sbe = new StringBuilder();
                    foreach (string sql in updatesql)
                    {
                        // Each batch gets its own context and a failing batch does not stop later
                        // ones; messages are joined with no separator and shown together after all
                        // batches ran, and the success message is then skipped.
                        using (DbContext context = new DbContext(conn))
                        {
                            try
                            {
                                context.Excute(sql);
                            }
                            catch (Exception e)
                            {
                                sbe.Append(e.Message);
                            }
                        }
                    }
                    if (sbe.Length > 0)
                        throw new Exception(sbe.ToString());
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return;
                }
                MessageBox.Show("更新成功");
            }
        }

        /// <summary>
        /// Returns the lines up to the next GO line, excluding it, each followed by a newline;
        /// returns null only when the stream is already at its end with nothing buffered.
        /// </summary>
        private string readNextStatementFromStream(StreamReader reader)
        {
            var sbExecute = new StringBuilder();
            while (true)
            {
                string line = reader.ReadLine();
                if (line == null)
                {
                    if (sbExecute.Length > 0)
                        return sbExecute.ToString();
                    else
                        return null;
                }
                // Only trailing whitespace is trimmed and case is ignored, so go and "GO  " end a
                // batch but an indented GO or GO 5 stays in the statement text.
                if (line.TrimEnd().ToUpper() == "GO")
                    break;
                sbExecute.Append(line + Environment.NewLine);
            }
            return sbExecute.ToString();
        }
    } ///  end class
}
