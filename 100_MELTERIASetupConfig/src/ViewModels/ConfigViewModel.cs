/*
 * Loads the web.config one folder above the running assembly and exposes its network settings and
 * the parts of its DBConnection string as bindable properties. Each setter raises PropertyChanged
 * only when the value actually changes. Edits to the database fields live only in a
 * SqlConnectionStringBuilder until Save copies the rebuilt string back into the config and writes
 * it out. SetupDb first checks that master is reachable, then restores a backup from the install
 * folder. ExecUpdateSQL splits an update script into batches at GO lines and runs each batch.
 * TestConn probes a catalog by running "select 1".
 */
using TordeNia.Common;
using TordeNia.Common.Configuration;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;

namespace MELTERIA.Setup.Config.ViewModels
{
    public class ConfigViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Kept only in memory, starting at 1; Save writes nothing from it.
        /// </summary>
        int _version = 1;
        /// <summary>
        /// Member access is resolved at runtime, so a misspelled setting name still compiles and
        /// fails only when it is read or written.
        /// </summary>
        dynamic _bsConfig;
        dynamic _acssConfig;
        /// <summary>
        /// Holds the connection being edited; DataSource, Catalog, UserID and Password read and
        /// write it directly.
        /// </summary>
        SqlConnectionStringBuilder _sb;
        string _conn;
        string _binPath;
        public ConfigViewModel()
        {
            var asm = Assembly.GetExecutingAssembly();
            _binPath = Path.GetDirectoryName(asm.Location);
            // Resolved from the assembly folder rather than the working directory, so
            // bin\..\web.config is found wherever the program is started from.
            var path = Path.Combine(_binPath, "..\\web.config");
            _bsConfig = new AppConfigDynamic(path);
            var _connStr = _bsConfig.DBConnection;
            // A malformed DBConnection value throws here, so construction fails.
            _sb = new SqlConnectionStringBuilder(_connStr);
            _conn = _sb.ConnectionString;
        }
        public bool IsNeutral
        {
            // Only the exact string "1" reads as true; any other stored value reads as false.
            get { return _bsConfig.IsNeutral == "1"; }
            set
            {
                string strVal = value ? "1" : "0";
                // The comparison uses the normalized "1"/"0" form, so a stored value such as "yes"
                // reads as false, and setting false still rewrites it as "0".
                if (_bsConfig.IsNeutral != strVal)
                {
                    _bsConfig.IsNeutral = strVal;
                    OnPropertyChanged("IsNeutral");
                }
            }
        }
        public string ServerIP
        {
            get { return _bsConfig.ServerIP; }
            set
            {
                // Skipping equal values keeps two-way bindings from raising change events for no
                // change.
                if (_bsConfig.ServerIP != value)
                {
                    _bsConfig.ServerIP = value;
                    OnPropertyChanged("ServerIP");
                }
            }
        }
        public string ServerPort
        {
            get { return _bsConfig.ServerPort; }
            set
            {
                if (_bsConfig.ServerPort != value)
                {
                    _bsConfig.ServerPort = value;
                    OnPropertyChanged("ServerPort");
                }
            }
        }
        public string LocalPort
        {
            get { return _bsConfig.LocalPort; }
            set
            {
                if (_bsConfig.LocalPort != value)
                {
                    _bsConfig.LocalPort = value;
                    OnPropertyChanged("LocalPort");
                }
            }
        }
        public string GateWay
        {
            get { return _bsConfig.GateWay; }
            set
            {
                if (_bsConfig.GateWay != value)
                {
                    _bsConfig.GateWay = value;
                    OnPropertyChanged("GateWay");
                }
            }
        }
        public string SubNetMask
        {
            get { return _bsConfig.SubNetMask; }
            set
            {
                if (_bsConfig.SubNetMask != value)
                {
                    _bsConfig.SubNetMask = value;
                    OnPropertyChanged("SubNetMask");
                }
            }
        }

        public string DataSource
        {
            get { return _sb.DataSource; }
            set
            {
                // Changes stay in the builder and reach the config file only through Save.
                if (value != _sb.DataSource)
                {
                    _sb.DataSource = value;
                    OnPropertyChanged("DataSource");
                }
            }
        }
        public string Catalog
        {
            get { return _sb.InitialCatalog; }
            set
            {
                if (value != _sb.InitialCatalog)
                {
                    _sb.InitialCatalog = value;
                    OnPropertyChanged("Catalog");
                }
            }
        }
        public string UserID
        {
            get { return _sb.UserID; }
            set
            {
                if (value != _sb.UserID)
                {
                    _sb.UserID = value;
                    OnPropertyChanged("UserID");
                }
            }
        }
        public string Password
        {
            get { return _sb.Password; }
            set
            {
                if (value != _sb.Password)
                {
                    _sb.Password = value;
                    OnPropertyChanged("Password");
                }
            }
        }
        public IEnumerable<KeyValuePair<int, string>> Versions
        {
            get
            {
                // Keys match the values held by Version, so a selector can bind its selected key
                // to Version.
                yield return new KeyValuePair<int, string>(1, "old version_BS Enter/Exit Control");
                yield return new KeyValuePair<int, string>(2, "new version_BS Enter/Exit Control");
            }
        }
        public int Version
        {
            get { return _version; }
            set
            {
                if (value != _version)
                {
                    _version = value;
                    OnPropertyChanged("Version");
                }
            }
        }
        protected string DbFile { get { return "TordeNiaCardSystem.bak"; } }

        /// <summary>
        /// Updates the in-memory connection entry and then writes the config file; without Save,
        /// property edits are lost.
        /// </summary>
        public void Save()
        {
            // Must come before the file save so that edited connection fields are included.
            _bsConfig.DBConnection = _sb.ConnectionString;
            (_bsConfig as AppConfigDynamic).Save();
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {

            // The check covers the case where nothing is subscribed yet.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public void SetupDb()
        {
            // For example, bin\..\install\TordeNiaCardSystem.bak.
            var dbPath = Path.Combine(_binPath, "..\\install\\", DbFile);
            var masterConn = TestConn("master");
            // An unreachable server surfaces as an exception rather than a false result, so the
            // caller has to catch it.
            if (!masterConn) throw new Exception("DB Connect Fail");
            SetupDb(dbPath);
        }
        public void ExecUpdateSQL()
        {
            var updateFile = Path.Combine(_binPath, "..\\UpdateSql\\updatesql2.sql");
            var connStr = _sb.ConnectionString;
            try
            {
                List<string> sqlSctements = new List<string>();
                // A missing script throws here; the outer catch shows the message instead of
                // rethrowing it.
                using (StreamReader reader = new StreamReader(File.OpenRead(updateFile)))
                {
                    string statement = string.Empty;
                    while ((statement = readNextStatementFromStream(reader)) != null)
                    {
                        // Empty batches, such as those produced by two GO lines in a row, are
                        // dropped.
                        if (!string.IsNullOrWhiteSpace(statement))
                            sqlSctements.Add(statement);
                    }
                }
                StringBuilder error = new StringBuilder();
                foreach (var sql in sqlSctements)
                {
                    // Each batch gets its own context, so one failure doesn't stop later batches.
                    // Error messages are concatenated with no separator.
                    using (var ctx = new DbContext(connStr))
                    {
                        try
                        {
                            ctx.Excute(sql);
                        }
                        catch (Exception ex)
                        {
                            error.Append(ex.Message);
                        }
                    }
                }
                // Turns any collected failure into an exception, so the success message appears
                // only when every batch ran without error.
                if (error.Length > 0) throw new Exception(error.ToString());
                MessageBox.Show("update successful");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        protected virtual void SetupDb(string bakPath)
        {
            // {0} is the bracketed database name, {1} the backup path and {2} the file base name.
            // The directory is cut from master's file path after the last backslash. For example,
            // C:\Data\master.mdf gives C:\Data\, so the target files become C:\Data\<catalog>.MDF
            // and .LDF. The MOVE logical names are fixed, and REPLACE overwrites any existing
            // database of that name.
            var sql = @"use master;
                                    declare @a varchar(300),@b varchar(300),@c varchar(300);
                                    select @c=(select left(filename,len(filename)-CHARINDEX('\', reverse(filename))+1) from sysdatabases
                                    where name='master' );
                                    select @a=@c+'{2}.MDF';
                                    select @b=@c+'{2}.LDF';

                                    RESTORE DATABASE [{0}] 
                                        FROM DISK = N'{1}'
                                        WITH
                                        MOVE 'TordeniaYKT' TO @a,
                                        MOVE 'TordeniaYKT_Log' TO @b,
                                        file=1 ,NOUNLOAd,REPLACE,STATS=10;";
            var catalog = Catalog ?? string.Empty;
            // Doubling ] keeps the name inside its brackets, and doubling ' keeps values inside
            // their string literals. A null catalog or path becomes empty.
            var strSql = string.Format(sql, catalog.Replace("]", "]]"), (bakPath ?? string.Empty).Replace("'", "''"), catalog.Replace("'", "''"));
            var sb = new SqlConnectionStringBuilder();
            sb.ConnectionString = _sb.ConnectionString;
            // Uses a copy, so the edited catalog in _sb is left alone. The restore runs from
            // master because the target database may not exist yet.
            sb.InitialCatalog = "master";
            using (DbContext ctx = new DbContext(sb.ConnectionString))
            {
                ctx.Excute(strSql);
            }
        }
        public bool TestConn()
        {
            // Probes whatever catalog is currently entered, before it has been saved.
            return TestConn(Catalog);
        }
        protected bool TestConn(string catalog)
        {
            var sb = new SqlConnectionStringBuilder();
            sb.ConnectionString = _sb.ConnectionString;
            // Only the catalog differs from the edited connection; server and credentials are
            // reused.
            sb.InitialCatalog = catalog;
            try
            {
                using (DbContext ctx = new DbContext(sb.ConnectionString))
                {
                    ctx.Excute("select 1");
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception, not only a connection failure, yields false, and its message is
                // discarded.
                return false;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private string readNextStatementFromStream(StreamReader reader)
        {
            // Collects lines until a GO line or the end of the stream; the GO line itself is not
            // kept.
            var sb = new StringBuilder();
            while (true)
            {
                var line = reader.ReadLine();
                if (line == null)
                {
                    // A final batch without a trailing GO is still returned; null signals that
                    // nothing is left.
                    if (sb.Length > 0)
                        return sb.ToString();
                    return null;
                }
                // Matched after trimming and without regard to case, so " go " splits the script
                // but "GO 5" is kept as SQL.
                if (line.Trim().ToUpper() == "GO") break;
                sb.Append(line + Environment.NewLine);
            }
            return sb.ToString();
        }
    }
}
