/*
 * Reads typed application settings from appSettings and edits the web.config of the running web
 * application. The static properties parse selected keys through Get, applying defaults and range
 * clamps, and the two numeric ones cache their result in static fields after the first read. An
 * instance loads web.config on construction. SetSessionState changes the loaded XML and marks it
 * dirty, and Save writes it back only when something changed, so both calls belong on the same
 * instance.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using TordeNia.Common.Configuration;
using System.Web.SessionState;
using System.Configuration;
using System.Web;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// Application 构建先关配置
    /// </summary>
    public class ConfigFile
    {
        /// <summary>
        /// 弹窗提醒数量
        /// </summary>
        public static int FaceAlertCount 
        {
            get
            {
                // -1 marks a value not yet read; once set, the value is kept for the life of the
                // static field, and later edits to the setting are not seen.
                if (_faceAlertCount != -1) return _faceAlertCount;
                _faceAlertCount = 10000;//初始值
                var app_FaceAlertCount = Get("FaceAlertCount");
                if (!string.IsNullOrEmpty(app_FaceAlertCount))
                {
                    try
                    {
                        // A non-numeric value throws here and leaves the 10000 default; a negative
                        // number is raised to 0.
                        _faceAlertCount = int.Parse(app_FaceAlertCount);
                        if (_faceAlertCount < 0) _faceAlertCount = 0;
                    }
                    catch (Exception)
                    {
                    }
                }
                return _faceAlertCount;
            } 
        }

        /// <summary>
        /// 弹窗记录pagesize
        /// </summary>
        public static int FaceRecordPageSize
        {
            get
            {
                if (_faceRecordPageSize != -1) return _faceRecordPageSize;
                var app_FaceRecordPageSize = Get("FaceRecordPageSize");
                if (!string.IsNullOrEmpty(app_FaceRecordPageSize))
                {
                    try
                    {
                        // If parsing fails, the field stays -1 and the range check below replaces
                        // it with 30.
                        _faceRecordPageSize = int.Parse(app_FaceRecordPageSize);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Only 1 to 100 is kept: "50" gives 50, while "0" or "200" gives 30.
                if (_faceRecordPageSize <= 0 || _faceRecordPageSize > 100)
                {
                    _faceRecordPageSize = 30;
                }
                return _faceRecordPageSize;
            }
        }
        private static int _faceAlertCount = -1;
        private static int _faceRecordPageSize = -1;

        /// <summary>
        /// 是否存储fae门禁的刷卡记录
        /// </summary>
        public static bool SaveCardRecordForAcssFaceDev
        {
            get
            {
                var app_SaveCardRecord = Get("SaveCardRecordForAcssFaceDev");
                // Read on every access, not cached; only the exact string "1" means true, so
                // "true" or a missing key gives false.
                return "1".Equals(app_SaveCardRecord);
            }
        }


        dynamic _bsConfig = null;
        XDocument _doc = null;
        bool _isChanged = false;

        public ConfigFile()
        {
            string configPath = Path.Combine(HttpRuntime.AppDomainAppPath, "web.config");
            _bsConfig = new AppConfigDynamic(configPath);

            _doc = _bsConfig.Doc;
        }

        public bool SetSessionState(SessionStateMode mode)
        {
            try
            {
                // First throws when no sessionState element exists, and a missing mode attribute
                // throws on Value; either way the catch returns false.
                var ele = _doc.Descendants("sessionState").First();
                if (ele.Attribute("mode").Value != mode.ToString())
                {
                    ele.Attribute("mode").Value = mode.ToString();
                    _isChanged = true;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Save()
        {
            try
            {
                // Returns true even when there was no change to write.
                if (_isChanged)
                {
                    (_bsConfig as AppConfigDynamic).Save();
                }
                return true;
            }
            catch (Exception)
            {
                
                return false;
            }
        }

        public static string Get(string key)
        { 
             return ConfigurationManager.AppSettings[key];
        }

        public static string Get(string key, params object[] parameters)
        {
            if (parameters == null)
            {
                return ConfigurationManager.AppSettings[key];
            }
            else
            {
                 // A missing key passes null as the format string, which makes string.Format
                 // throw.
                 return string.Format(ConfigurationManager.AppSettings[key], parameters);
            }
        }
    }
}
