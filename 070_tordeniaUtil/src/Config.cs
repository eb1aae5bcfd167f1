/*
 * Reads application settings from the AppSettings section and exposes them as typed static
 * properties, each with a fixed fallback when the key is missing or cannot be parsed. Most
 * properties re-read their setting on every access. IsDebug and IgnoreAuthentication instead parse
 * once and cache the result in nullable fields for the life of the process. ParkID, MerchantID and
 * Domain are not read from settings but are plain static slots that other code assigns.
 * ValidateItem works on an XML copy of appSettings, appending a missing key with its default so
 * callers can detect the change and save it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace tordenia.Util
{
    public class Config : tordenia.os.Util.Config
    {
        /// <summary>
        /// Null until IsDebug is first read; after that it holds the parsed value, so later edits
        /// to the setting are not seen.
        /// </summary>
        private static bool? _isDebug;

        private static bool? _ignoreAuthentication;

        public static string Get(string key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Get(string key, params object[] parameters)
        {
            // A null parameters array returns the raw setting. Otherwise the setting is used as a
            // composite format string, so a setting "{0}/api" with parameter "host" yields
            // "host/api". A missing key gives a null format, which string.Format rejects with an
            // exception.
            string result = parameters == null ? ConfigurationManager.AppSettings[key] : string.Format(ConfigurationManager.AppSettings[key], parameters);
            return result;
        }

        /// <summary>
        /// 调试模式
        /// </summary>
        public static bool IsDebug
        {
            get
            {
                if (!_isDebug.HasValue)
                {
                    string value = Get("debug");
                    try
                    {
                        // bool.Parse accepts only true or false in any letter case. A missing
                        // setting (null) or any other text throws here and is cached as false.
                        _isDebug = bool.Parse(value);
                    }
                    catch
                    {
                        _isDebug = false;
                    }
                }

                return _isDebug.Value;
            }
        }

        /// <summary>
        /// 语言类型
        /// </summary>
        public static int LangID
        {
            get { return 1; }
        }

        public static string ParkName
        {
            get { return Get("system.parkName"); }
        }

        public static string SystemID
        {
            get { return Get("system.id"); }
        }

        /// <summary>
        /// parkId
        /// </summary>
        public static string ParkID { get; set; }

        /// <summary>
        /// MerchantID
        /// </summary>
        public static string MerchantID { get; set; }

        /// <summary>
        /// AppKey
        /// </summary>
        public static string AppKey
        {
            get { return Get("system.appKey"); }
        }

        /// <summary>
        /// AppSecret
        /// </summary>
        public static string AppSecret
        {
            get
            {
                string fromConfig = Get("system.appSecret");
                if (string.IsNullOrEmpty(fromConfig))
                {
                    // An empty setting is treated like a missing one, so the fallback is also used
                    // when the key is present with an empty value.
                    fromConfig = "YOUR_APP_SECRET";
                }
                return fromConfig;
            }
        }

        /// <summary>
        /// 企业号
        /// </summary>
        public static string ConsumerNo
        {
            get { return Get("system.consumerNo"); }
        }

        /// <summary>
        /// 客户代码
        /// </summary>
        public static string CustomerCode
        {
            get { return Get("cat.CustomerCode"); }
        }

        /// <summary>
        /// 忽略签名验证
        /// </summary>
        public static bool IgnoreAuthentication
        {
            get
            {
                if (!_ignoreAuthentication.HasValue)
                {
                    string value = Get("system.ignoreAuthentication");
                    try
                    {
                        _ignoreAuthentication = bool.Parse(value);
                    }
                    catch
                    {
                        // Uses the same caching rule as IsDebug: anything other than a parsable
                        // true or false is cached as false.
                        _ignoreAuthentication = false;
                    }
                }

                return _ignoreAuthentication.Value;
            }
        }

        /// <summary>
        /// 默认编码
        /// </summary>
        public static Encoding DefaultEncoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// 在出场支付成功后允许出场的最大时间
        /// </summary>
        public static int AllowedInTimeOnPaySuccess
        {
            get
            {
                try
                {
                    // int.Parse throws on null or non-numeric text, so a missing or malformed
                    // setting falls back to 15. The properties below use the same pattern with
                    // fallbacks of 0, 10, 100 and 30.
                    return int.Parse(Get("AllowedInTimeOnPaySuccess"));
                }
                catch (Exception)
                {
                    return 15;
                }
            }
        }

        /// <summary>
        /// 测试时支付的金额
        /// </summary>
        public static int TestPayAmount
        {
            get
            {
                try
                {
                    return int.Parse(Get("test.pay.amount"));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 历史记录查询时，页面中最大的行数
        /// </summary>
        public static int MaxRowCountInPage
        {
            get
            {
                try
                {
                    return int.Parse(Get("MaxRowCountInPage"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 高级查询时，页面中最大的行数
        /// </summary>
        public static int MaxRowCountInPage2
        {
            get
            {
                try
                {
                    return int.Parse(Get("MaxRowCountInPage2"));
                }
                catch (Exception)
                {
                    return 100;
                }
            }
        }

        /// <summary>
        /// 车牌登录-绑定会员卡功能是否可用
        /// </summary>
        public static bool EnabledBindMemberCardInLpBind
        {
            get
            {
                string bindMemberCardEnabled = Get("lpBind.bindMemberCard.enabled");
                // Defaults to true, and only a parsable value can switch it off: "False" disables
                // the feature, while "0" or "no" fail to parse and leave it enabled.
                bool enabled = true;
                try
                {
                    if (!string.IsNullOrEmpty(bindMemberCardEnabled))
                    {
                        enabled = bool.Parse(bindMemberCardEnabled);
                    }
                }
                catch
                {
                }

                return enabled;
            }
        }

        /// <summary>
        /// 车牌登录-解锁车位功能是否可用
        /// </summary>
        public static bool EnabledUnlockCarInLpBind
        {
            get
            {
                string unlockCarEnabled = Get("lpBind.unlockCar.enabled");
                // Uses the same defaulting as EnabledBindMemberCardInLpBind: a missing, empty or
                // unparsable setting means enabled.
                bool enabled = true;
                try
                {
                    if (!string.IsNullOrEmpty(unlockCarEnabled))
                    {
                        enabled = bool.Parse(unlockCarEnabled);
                    }
                }
                catch
                {
                }

                return enabled;
            }
        }

        /// <summary>
        /// 小额免密支付-出场-进行预查询
        /// </summary>
        public static bool PreQuery4PayNoPswOnParkOut
        {
            get
            {
                string flagString = Get("payNoPsw.preQueryOnParkOut");
                // Enabled when the setting is missing, empty or exactly "1"; any other text,
                // including "true", turns it off.
                bool enabled = string.IsNullOrEmpty(flagString) || flagString == "1";

                return enabled;
            }
        }

        /// <summary>
        /// 白名单-人脸图片压缩后最大的文件大小 (单位：Kb)
        /// </summary>
        public static int FaceZipMaxSize
        {
            get
            {
                try
                {
                    return int.Parse(Get("FaceZipMaxSize"));
                }
                catch (Exception)
                {
                    return 30;
                }
            }
        }

        /// <summary>
        /// HTTPS域名
        /// </summary>
        public static string Domain { get; set; }

        /// <summary>
        /// Token开关: 
        ///         1-开启
        ///         0-关闭
        /// </summary>
        public static bool EnableToken
        {
            get
            {
                string flagString = Get("EnableToken");
                // Unlike PreQuery4PayNoPswOnParkOut, a missing setting means off here: only the
                // exact string "1" enables tokens.
                return "1".Equals(flagString);
            }
        }

        /// <summary>
        /// 智能对讲服务的APPID
        /// </summary>
        public static string IntercomServiceAppID
        {
            get
            {
                string tmpAppID = Get("service.intercom.appid");
                if (string.IsNullOrEmpty(tmpAppID))
                {
                    tmpAppID = "YOUR_INTERCOM_APP_ID";
                }
                return tmpAppID;
            }
        }

        /// <summary>
        /// 智能对讲服务的Secret
        /// </summary>
        public static string IntercomServiceSecret
        {
            get
            {
                string tmpAppSecret = Get("service.intercom.secret");
                if (string.IsNullOrEmpty(tmpAppSecret))
                {
                    tmpAppSecret = "YOUR_INTERCOM_SECRET";
                }
                return tmpAppSecret;
            }
        }

        /// <summary>
        /// WebSocket Server地址
        /// </summary>
        public static string WebSocketServer
        {
            get
            {
                string tmpServer = Get("service.webSocket.server");
                if (string.IsNullOrEmpty(tmpServer))
                {
                    // Server and port both fall back when empty. The port stays a string and is
                    // never checked to be numeric.
                    tmpServer = "127.0.0.1";
                }
                return tmpServer;
            }
        }

        /// <summary>
        /// WebSocket 端口
        /// </summary>
        public static string WebSocketPort
        {
            get
            {
                string tmpPort = Get("service.webSocket.port");
                if (string.IsNullOrEmpty(tmpPort))
                {
                    tmpPort = "1234";
                }
                return tmpPort;
            }
        }

        /// <summary>
        /// 验证配置项是否存在，不存在则新增
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="addList"></param>
        /// <param name="key"></param>
        /// <param name="comment"></param>
        /// <returns></returns>
        public static bool ValidateItem(XElement appSettings, IEnumerable<XElement> addList, string key, string defaultValue, string comment = "")
        {
            bool isChanged = false;
            // Each element in addList must carry a key attribute, because its Value is read
            // without a null check. The first element with a matching key counts as present.
            XElement addItem = addList.FirstOrDefault(i => i.Attribute("key").Value == key);
            //缺少配置项
            if (addItem == null)
            {
                // The comment is appended even when empty, directly before the new add element so
                // that it annotates it. The element then gets its key and value attributes.
                XComment xcomment = new XComment(comment);
                appSettings.Add(xcomment);
                XElement xmsg = new XElement("add");
                appSettings.Add(xmsg);
                xmsg.Add(new XAttribute("key", key));
                xmsg.Add(new XAttribute("value", defaultValue));
                isChanged = true;
            }

            // True only when an element was appended. The method never removes or updates an
            // existing value, and writing the document back is left to the caller.
            return isChanged;
        }
    }
}
