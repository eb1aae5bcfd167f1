/*
 * Edits the settings of the UI executable's config file, which sits beside this assembly.
 * Connection-string parts live in a SqlConnectionStringBuilder, DeviceID and wsNo live in fields,
 * and Mode, IsOnline and Angle are read and written straight through the dynamic config object.
 * Each setter raises PropertyChanged only when the value really changes. TestConn chooses the
 * online or offline connection, probes it, and then loads the terminal list into Devices. Save
 * copies the builder and field values back into the config object before calling its Save.
 */
using TordeNia.Common.Configuration;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.IO;

namespace TordeNia.Touch.Config.ViewModels
{
    public class ConfigViewModel:INotifyPropertyChanged
    {
        /// <summary>
        /// Members such as DBConnection and Mode are resolved at run time, so a misspelt key still
        /// compiles.
        /// </summary>
        readonly dynamic _config;
        readonly string _dir;
        /// <summary>
        /// Holds edited connection parts until Save writes its ConnectionString back to the config.
        /// </summary>
        readonly SqlConnectionStringBuilder _sb;
        string _conn;
        /// <summary>
        /// Stays null until TestConn succeeds; the Devices getter turns null into an empty sequence
        /// for binding.
        /// </summary>
        IEnumerable<object> _devices;
        string _deviceId,_wsNo;
        List<object> _modes;
        public ConfigViewModel()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Uses the assembly's own folder, so the config file is found whatever the working
            // directory is.
            _dir = Path.GetDirectoryName(assembly.Location);
            var uiconfig = Path.Combine(_dir, "TordeNia.Touch.UI.exe.config");
            _config = new AppConfigDynamic(uiconfig);
            // A malformed DBConnection value makes the builder throw here, so construction fails.
            _sb = new SqlConnectionStringBuilder(_config.DBConnection);
            _conn = _sb.ConnectionString;
            _deviceId = _config.DeviceID;
            _wsNo = _config.wsNo;
        }

        public string DataSource
        {
            get { return _sb.DataSource; }
            set 
            {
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

        public IEnumerable<object> Devices
        {
            get
            {
                if (_devices == null)
                    return Enumerable.Empty<object>();
                return _devices;
            }
        }

        public IEnumerable<object> Modes
        {
            get
            {
                // Built once on first read; later reads return the same list of three ID/Name
                // pairs with IDs "0" to "2".
                if (_modes == null)
                {
                    _modes = new List<object>();
                    _modes.Add(new { ID = "0", Name = "车位引导" });
                    _modes.Add(new { ID = "1", Name = "视频引导" });
                    _modes.Add(new { ID = "2", Name = "定位引导" });
                }
                return _modes;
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

        public string DeviceID
        {
            get { return _deviceId; }
            set { 
                if(value != _deviceId)
                {
                    _deviceId = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        public string wsNo
        {
            get { return _wsNo; }
            set {
                if (value != _wsNo)
                {
                    _wsNo = value;                    
                    OnPropertyChanged("wsNo");
                }
            }
        }

        public string Mode
        {
            get
            {
               return _config.Mode;
            }
            set
            {
                if (value != _config.Mode)
                {
                    _config.Mode = value;
                    OnPropertyChanged("Mode");
                }
            }
        }
        public bool IsOnline
        {
            get
            {
                // Stored as the strings "1" and "0"; any value other than "1", including null,
                // reads as false.
                return (_config.IsOnline == "1");
            }
            set
            {
                string states = value ? "1" : "0";
                if (states != _config.IsOnline)
                {
                    _config.IsOnline = states;
                    OnPropertyChanged("IsOnline");                    
                }
                // Runs even when the state did not change, so setting false always forces Mode to
                // "2", the last entry in Modes.
                if (!value)
                    this.Mode = "2";
            }
        }

        public string Angle
        {
            get
            {
                return _config.Angle;
            }
            set
            {
                if (value != _config.Angle)
                {
                    _config.Angle = value;
                    OnPropertyChanged("Angle");
                }
            }
        }

        public IEnumerable<string> Angles
        {
            get
            {
                // Each enumeration of this iterator yields the same four rotation values in order.
                yield return "0";
                yield return "90";
                yield return "180";
                yield return "270";
            }
        }
        public string OfflineConnection
        {
            get 
            {
                return _config.OfflineConnection; 
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void Save()
        {
            // Mode, IsOnline and Angle need no copying because their setters already wrote to the
            // config object.
            _config.DBConnection = _sb.ConnectionString;
            _config.DeviceID = DeviceID;
            _config.wsNo = wsNo;
            (_config as AppConfigDynamic).Save();
        }

        /// <summary>
        /// The null check keeps the call from failing when no view has subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged!=null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool TestConn()
        {
            // Offline mode tests the stored OfflineConnection and ignores edits made to the
            // builder.
            string cn = IsOnline ? _sb.ConnectionString : OfflineConnection;
            // A null catalog probes the connection string exactly as given.
            bool ok = TestConn(null, cn);
            if (!ok)
            {
                throw new Exception("与数据库连接失败");
            }
            // In offline mode the catalog check is skipped and counted as passed.
            if (IsOnline)
                ok = TestConn(Catalog, cn);
            else
                ok = true;
            if (!ok)
            {
                throw new Exception(string.Format("找不到数据库{0}", Catalog));
            }

            // Columns are aliased to ID and Name, the same shape as the Modes items, so both lists
            // bind alike.
            var sql = "select TerminalNo ID,FullName Name from PLS_Terminal";
            IEnumerable<object> devices = null;
            using (var db = CreateDbContext(cn))
            {
                devices = db.Query(sql);                
            }
            _devices = devices;
            // Devices changes only here, so views see a new terminal list only after a successful
            // test.
            OnPropertyChanged("Devices");

            return ok;
        }

        DbContext CreateDbContext(string cn)
        {
            var sb = new SqlConnectionStringBuilder(cn);
            DbContext db = null;
            // A data source ending in ".sdf" is handed over as a connection object; any other
            // source is passed to DbContext as a string.
            if (sb.DataSource.EndsWith(".sdf"))
            {
                db = new DbContext(new System.Data.SqlClient.SqlConnection(cn));

            }
            else
            {
                db = new DbContext(cn);
            }
            return db;
        }

        protected bool TestConn(string catalog, string cn)
        {
            var sb = new SqlConnectionStringBuilder();
            sb.ConnectionString = cn;
            if (!string.IsNullOrWhiteSpace(catalog))
                sb.InitialCatalog = catalog;
            // Any exception from opening or querying becomes false; the public TestConn turns that
            // into the thrown message.
            try
            {
                using (var ctx = CreateDbContext(cn))
                {
                    ctx.Excute("select 1");
                }                                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }    
}
