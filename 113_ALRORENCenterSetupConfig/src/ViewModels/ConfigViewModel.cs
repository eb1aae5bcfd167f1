/*
 * Backs a settings screen that edits a client config file found next to the running assembly,
 * exposing its values as bindable properties. Some properties read and write XML attributes
 * directly through _doc, the XDocument taken from the dynamic config object, while others go
 * through dynamic members of _config. Setters raise PropertyChanged so bound controls refresh.
 * Save and the connection test both run CheckCatConfig first and stop on its first failed check;
 * only the config object's Save is called to persist changes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml.Linq;
using System.ComponentModel;
using System.IO;
using TordeNia.Common.Configuration;

namespace ALROREN.Center.Setup.Config.ViewModels
{
    public class ConfigViewModel : INotifyPropertyChanged
    {
        const string NUMBERS = "0,1,2,3,4,5,6,7,8,9,";

        /// <summary>
        /// Dynamic wrapper over the config file: members such as CatEnabled or CatAreaID resolve at
        /// run time, so a misspelled member only fails when that line runs.
        /// </summary>
        dynamic _config;
        string _dir;
        XDocument _doc;
        string _path;
        /// <summary>
        /// Built on first read of SystemTypes and then reused, so every read returns the same list.
        /// </summary>
        List<object> _modes;

        public ConfigViewModel()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The config path depends on where the executing assembly was loaded from, not on the
            // current working directory.
            _dir = Path.GetDirectoryName(assembly.Location);
            _path = Path.Combine(_dir, @"ALROREN.Client.UI.exe.config");
            _config = new AppConfigDynamic(_path);
            // Taken once here and shared by every XML-based property; a null Doc would make those
            // properties throw on first access.
            _doc = _config.Doc as XDocument;
        }

        public string CenterIP
        {
            get 
            {
                // First() throws if no center element exists, and Value throws if the ip attribute
                // is missing; the same holds for the other center attributes below.
                var v = _doc.Descendants("center").First().Attribute("ip").Value;
                return v;
            }
            set
            {
                _doc.Descendants("center").First().Attribute("ip").Value = value;
                OnPropertyChanged("CenterIP");
            }
        }

        public string CenterPort
        {
            get
            {
                var v = _doc.Descendants("center").First().Attribute("port").Value;
                return v;
            }
            set
            {
                _doc.Descendants("center").First().Attribute("port").Value = value;
                OnPropertyChanged("CenterPort");
            }
        }

        public string CenterPrivateKey
        {
            get
            {
                var v = _doc.Descendants("center").First().Attribute("privateKey").Value;
                return v;
            }
            set
            {
                _doc.Descendants("center").First().Attribute("privateKey").Value = value;
                OnPropertyChanged("CenterPrivateKey");
            }
        }  

        public bool EnableLogHeartbeat
        {
            get 
            {
                // The match is exact and case-sensitive, so "True" or "1" in the file reads as
                // false.
                var v = _doc.Descendants("center").First().Attribute("logHeartbeat").Value == "true";
                return v;
            }
            set
            {
                // Always writes lowercase "true" or "false", which the getter reads back
                // correctly.
                _doc.Descendants("center").First().Attribute("logHeartbeat").Value = value ? "true" : "false";
                OnPropertyChanged("EnableLogHeartbeat");
            }
        }

        public IEnumerable<object> SystemTypes
        {
            get
            {
                if (_modes == null)
                {
                    _modes = new List<object>();
                    // Anonymous objects expose Value and Name so a list control can bind to them
                    // by property name.
                    _modes.Add(new { Value = "1", Name = "CS一卡通" });
                    _modes.Add(new { Value = "2", Name = "BS一卡通" });
                }

                return _modes;
            }
        }

        public bool CatEnabled
        {
            get 
            {
                bool v = _config.CatEnabled == "true";
                return v;
            }
            set
            {
                string v = value ? "true" : "false";

                // Compares against the string form already stored, so setting the same value again
                // changes nothing and raises no notification.
                if (_config.CatEnabled != v)
                {
                    _config.CatEnabled = v;

                    // Also switches the enable attribute of the job whose name matches the
                    // literal, keeping that job in step with the flag; First throws if no such job
                    // exists.
                    _doc.Descendants("jobs").Descendants("add")
                        .First(i => i.Attribute("name").Value == "上报停车场心跳到车安通").Attribute("enable").Value = v;

                    OnPropertyChanged("CatEnabled");
                }
            }
        }

        public string CatAreaID
        {
            get
            {
                string v = _config.CatAreaID;
                return v;
            }
            set
            {
                if (_config.CatAreaID != value)
                {
                    _config.CatAreaID = value;
                    OnPropertyChanged("CatAreaID");
                }
            }
        }

        public string CatAppKey
        {
            get
            {
                string v = _config.CatAppKey;
                return v;
            }
            set
            {
                if (_config.CatAppKey != value)
                {
                    _config.CatAppKey = value;
                    OnPropertyChanged("CatAppKey");
                }
            }
        }

        public string CatAppScrect
        {
            get
            {
                string v =  _config.CatAppScrect;
                return v;
            }
            set
            {
                if (_config.CatAppScrect != value)
                {
                    _config.CatAppScrect = value;
                    OnPropertyChanged("CatAppScrect");
                }
            }
        }

        public string CatWebServiceUrl
        {
            get
            {
                // Picks the endpoint whose contract attribute equals the literal; an endpoint
                // without a contract attribute makes the lambda throw before a match is found.
                var url = _doc.Descendants("system.serviceModel")
                    .Descendants("client")
                    .Descendants("endpoint")
                    .First(i => i.Attribute("contract").Value == "CAToneParkWebService.ParkService")
                    .Attribute("address").Value;
                return url;
            }
            set
            {
                // Unlike the other Cat setters, this one writes and notifies even when the value
                // is unchanged.
                _doc.Descendants("system.serviceModel")
                    .Descendants("client")
                    .Descendants("endpoint")
                    .First(i => i.Attribute("contract").Value == "CAToneParkWebService.ParkService")
                    .Attribute("address").Value = value;

                OnPropertyChanged("CatWebServiceUrl");
            }
        }

        public bool IsFixedRemoteIp
        {
            get 
            {
                bool v = _config.IsFixedRemoteIp == "true";
                return v;
            }
            set
            {
                string v = value ? "true" : "false";
                if (_config.IsFixedRemoteIp != v)
                {
                    _config.IsFixedRemoteIp = v;
                    OnPropertyChanged("IsFixedRemoteIp");
                }
            }
        }

        public ICommand SaveCommand
        {
            // Returns a fresh command object on every read.
            get { return new RelayCommand(() => Save()); }
        }

        public ICommand TestCatCommand
        {
            get { return new RelayCommand(() => TestCatConn()); }
        }

        //保存配置
        public void Save()
        {
            // Validation runs only when CatEnabled is true; otherwise the save goes ahead without
            // checking the Cat fields.
            if (!CheckCatConfig())
            {
                return;
            }

            try
            {
                ((AppConfigDynamic)_config).Save();
                MessageBox.Show("保存成功");
            }
            catch (Exception ex)
            {
                // Any failure while writing is shown to the user instead of being thrown on to the
                // caller.
                MessageBox.Show(ex.Message);
            }
        }

        public void ValidateCatAreaID() 
        {
            
        }

        /// <summary>
        /// 支持车安通分区连接验证
        /// </summary>
        public void TestCatConn()
        {
            if (!CheckCatConfig())
            {
                return;
            }

            string msg = "车安通连接成功";

            try
            {
                var pubFactory = new ALROREN.Pub.PubFactory();
                var service = pubFactory.GetService<ALROREN.Pub.SysInfoSet.ISysInfoSetService>();

                // Reads the free-leave minutes from a system setting; null, empty or non-numeric
                // text such as "abc" falls back to 15.
                string sy = service.GetItemValue("Parking", "FreeLeaveMinute");
                int r = 0;

                if (!int.TryParse(sy, out r))
                {
                    r = 15;
                }

                var request = new ALROREN.Center.WSModel.CatHealthCheckReqPackage();
                request.CurrentCheckInterval = -1;
                request.FreeLeaveMinutes = r;
                // CheckCatConfig allows only the digits 0 to 9, but a long digit string such as
                // "99999999999" still overflows int and is caught below, its message shown to the
                // user.
                request.ParkID = int.Parse(CatAreaID);

                var proxy = ALROREN.Center.WSProxy.WSProxyFactory.GetCAToneParkWebService(CatWebServiceUrl, CatAppKey,
                    CatAppScrect);
                // A nonzero ErrCode replaces the success message with the service's ErrMsg.
                var result = proxy.HeartBeat2(request);

                if (result.ErrCode != 0)
                {
                    msg = result.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the service, the request or the proxy, or during
                // the call, ends up as the one message box shown.
                msg = ex.Message;
            }
            
            MessageBox.Show(msg);
        }

        #region INotifyPropertyChange
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skipped when nothing has subscribed, so no handler is invoked.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        
        private static bool CheckUrl(string urlStr)
        {
            string url = "^http(s)?://([\\w-]+\\.)*[\\w-]+[:0-9]*(/[\\w- ./?%&=]*)?$";//设置验证url的正则表达式
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(url);//实例化正则对象
            System.Text.RegularExpressions.Match ma = reg.Match(urlStr);//验证URL参数是否合法

            return ma.Success;

        }

        //车安通数据校验
        private bool CheckCatConfig()
        {
            // With the Cat feature off, none of the following fields are checked.
            if (!CatEnabled)
            {
                return true;
            }
            
            //分区号验证
            if (string.IsNullOrEmpty(CatAreaID))
            {
                MessageBox.Show("请输入分区ID", "错误", MessageBoxButton.OK,
                                      MessageBoxImage.Hand);
                return false;
            }

            //分区号必须全部是数字
            foreach (var c in CatAreaID)
            {
                // Each character plus a comma is looked up in NUMBERS: '7' gives "7," and is
                // found, 'a' gives "a," and is not, so only ASCII digits pass.
                if (NUMBERS.IndexOf(c + ",") < 0)
                {
                    MessageBox.Show("分区ID存在非数字字符", "错误", MessageBoxButton.OK,
                                      MessageBoxImage.Hand);
                    return false;
                }
            }

            //应用标识验证
            if (string.IsNullOrEmpty(CatAppKey))
            {
                MessageBox.Show("请输入应用标识", "错误", MessageBoxButton.OK,
                                      MessageBoxImage.Hand);
                return false;
            }

            //应用密码验证
            if (string.IsNullOrEmpty(CatAppScrect))
            {
                MessageBox.Show("请输入应用密码", "错误", MessageBoxButton.OK,
                                      MessageBoxImage.Hand);
                return false;
            }

            //Web服务地址验证
            if (string.IsNullOrEmpty(CatWebServiceUrl))
            {
                MessageBox.Show("请输入Web服务地址", "错误", MessageBoxButton.OK,
                                      MessageBoxImage.Hand);
                return false;
            }

            // Format is checked only after the empty case has already returned.
            if (!string.IsNullOrEmpty(CatWebServiceUrl) && !CheckUrl(CatWebServiceUrl))
            {
                MessageBox.Show("Web服务地址无效", "错误", MessageBoxButton.OK,
                                      MessageBoxImage.Hand);
                return false;
            }


            // Reached only when every Cat field is filled in and the URL has passed CheckUrl.
            return true;
        }

    }
}
