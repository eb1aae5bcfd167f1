/*
 * Exposes WeChat public account, third-party platform and payment settings as static members, most
 * of which call Config.Get on every access and fall back to fixed defaults when a number cannot be
 * parsed. MerchantList is built lazily: the first read raises MerchantListCacheUpdated, lets
 * handlers fill a fresh dictionary, then caches it. ServiceAppID picks an app ID from session
 * page-auth data, falling back to the merchant mode, which is itself read once and cached. Small
 * helpers produce a nonce, a Unix timestamp and the vehicle service link.
 * WXMerchantListCacheUpdateEventArgs carries the dictionary being filled to the handlers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using tordenia.Util;

namespace tordenia.WXServices {
    public class WXPayUtil {
        /// <summary>
        /// Placeholder {0} takes the app ID and {1} the redirect URI when filled with
        /// string.Format; nothing in this class formats it.
        /// </summary>
        public const string USER_AUTH_BASE_URL = "https://open.weixin.qq.com/connect/oauth2/authorize?appid={0}&redirect_uri={1}&response_type=code&scope=snsapi_base&state=STATE#wechat_redirect";
        /// <summary>
        /// Already carries a query string, which is why GetVehicleServiceUrl appends its parameters
        /// with "&amp;" and adds the fragment itself.
        /// </summary>
        public const string VEHICLE_SERVICE_URL = "https://payapp.weixin.qq.com/vehicle/plat/indextemplate?subcribeapp=yes";
        /// <summary>
        /// Static initializers read Config once, when the type is first used, so later config
        /// changes are not seen here, unlike the properties below that read Config on every access.
        /// </summary>
        public static string SSLCERT_PATH = Config.Get("WX_SSLCERT_PATH");
        public static string SSLCERT_PASSWORD = Config.Get("WX_SSLCERT_PASSWORD");

        public static Encoding ContentEncoding = Encoding.UTF8;

        public const int REPORT_LEVENL = 1;
        //商户模式
        private static WXMerchantMode? _wxMerchantMode = null;

        #region Merchant
        /// <summary>
        /// Raised only from the MerchantList getter, with a null sender, while the cache is empty.
        /// With no subscriber the getter raises nothing and returns null.
        /// </summary>
        public static event EventHandler<WXMerchantListCacheUpdateEventArgs> MerchantListCacheUpdated;

        /// <summary>
        /// Assigning null through the setter makes the next read raise the event again and rebuild
        /// the list.
        /// </summary>
        private static Dictionary<string, WXMerchantInfo> _merchantList = null;
        private static object _merchantListLock = new object();

        /// <summary>
        /// 可对应多个微信公众号
        /// </summary>
        public static Dictionary<string, WXMerchantInfo> MerchantList {
            get {
                // Double-checked locking: the outer test skips the lock once the list is cached,
                // and the inner test stops a thread that waited on the lock from raising the event
                // a second time.
                if (_merchantList == null && MerchantListCacheUpdated != null) {
                    lock (_merchantListLock) {
                        if (_merchantList == null) {
                            // The dictionary is stored in the field after the handler runs. The
                            // handler gets this same instance and must fill it in place. Assigning
                            // a new dictionary to the event args has no effect on the field.
                            var merchantList = new Dictionary<string, WXMerchantInfo>();
                            // An exception from a handler leaves this getter with the lock
                            // released and the field still null, so the next read retries.
                            MerchantListCacheUpdated(null, new WXMerchantListCacheUpdateEventArgs(merchantList));
                            _merchantList = merchantList;
                        }
                    }
                }
                return _merchantList;
            }
            set {
                // Bypasses both the lock and the event; the value is used as given.
                _merchantList = value;
            }
        }
        #endregion
        #region 服务商相关
        /// <summary>
        /// 是否使用第三方应用
        /// </summary>
        public static bool IsThirdParty {
            get {
                // Only the exact string "1" enables third-party mode; null, "0" or "true" all give
                // false.
                return "1".Equals(Config.Get("cat.wxIsThirdParty"));
            }
        }
        /// <summary>
        /// 微信开放平台第三方应用ID 授权事件后才会使用
        /// </summary>
        public static string ComponentAppId {
            get {
                return Config.Get("cat.componentAppId");
            }
        }
        /// <summary>
        /// 微信开放平台第三方应用秘钥 授权事件后才会使用
        /// </summary>
        public static string ComponentAppSecret {
            get {
                return Config.Get("cat.componentAppSecret");
            }
        }
        /// <summary>
        /// 授权方微信公众号ID 授权事件后才会使用
        /// </summary>
        public static string AuthorizerAppId {
            get {
                return Config.Get("cat.authorizerAppId");
            }
        }
        #endregion
        #region 公共部分
        /// <summary>
        /// 微信公众号ID
        /// </summary>
        public static string AppID { get { return Config.Get("AppID"); } }
        /// <summary>
        /// 微信公众号ID 考虑到服务商模式下appId要传服务商公众号appId;服务商模式和正常商户模式下ServiceAppID直连公众号或者第三方应用的授权ID
        /// </summary>
        public static string ServiceAppID {
            get {
                // Outside a request, or where session state is unavailable, the app ID is chosen
                // from the merchant mode alone.
                if (IsThirdParty && System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Session != null) {
                    var pageAuthInfo = System.Web.HttpContext.Current.Session["WXThirdPartyPageAuthInfo"] as ThirdParty.WXThirdPartyPageAuthInfo;
                    // Session page-auth info with AppId "a" gives "a". Without it, SpecialMerchant
                    // mode gives the ServiceAppID setting and any other mode gives AppID.
                    return pageAuthInfo != null ? pageAuthInfo.AppId : (MerchantMode == WXMerchantMode.SpecialMerchant ? Config.Get("ServiceAppID") : Config.Get("AppID"));
                } else {
                    return MerchantMode == WXMerchantMode.SpecialMerchant ? Config.Get("ServiceAppID") : Config.Get("AppID");
                }

            }
        }
        /// <summary>
        /// 微信公众号secret
        /// </summary>
        public static string AppSecret { get { return Config.Get("AppSecret"); } }
        /// <summary>
        /// 微信公众号URL,服务端URL
        /// </summary>
        public static string ServerURL { get { return Config.Get("ServerURL"); } }
        /// <summary>
        /// 微信公众号服务器配置Token
        /// </summary>
        public static string ServerToken { get { return Config.Get("ServerToken"); } }
        /// <summary>
        /// 微信公众号服务器配置EncodingAESKey
        /// </summary>
        public static string EncodingAESKey { get { return Config.Get("EncodingAESKey"); } }
        /// <summary>
        /// 微信公众号服务器消息加密
        /// </summary>
        public static int EncodingType {
            get {
                try {
                    // A missing or non-numeric setting makes Int32.Parse throw, which is caught so
                    // the result is 0.
                    return Int32.Parse(Config.Get("EncodingType"));
                }
                catch (Exception) {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 微信商户模式
        /// </summary>
        public static WXMerchantMode MerchantMode {
            get {
                if (!_wxMerchantMode.HasValue) {
                    try {
                        // The parsed integer is cast without checking it against the enum's
                        // defined members. Any parse failure, including a missing setting, selects
                        // NormalMerchant.
                        _wxMerchantMode = (WXMerchantMode)Int32.Parse(Config.Get("MerchantMode"));
                    }
                    catch (Exception) {
                        _wxMerchantMode = WXMerchantMode.NormalMerchant;
                    }
                }
                return _wxMerchantMode.Value;

            }
        }
        #endregion
        #region 支付相关
        /// <summary>
        /// 微信支付商户号
        /// </summary>
        public static string Partner { get { return Config.Get("Partner"); } }

        /// <summary>
        /// 微信商户证书序列号
        /// </summary>
        public static string Serial_No { get { return Config.Get("Serial_No"); } }

        /// <summary>
        /// 微信商户APIv3密钥
        /// </summary>
        public static string APIv3 { get { return Config.Get("APIv3"); } }

        /// <summary>
        /// 微信支付子商户号
        /// </summary>
        public static string SubPartner { get { return Config.Get("SubPartner"); } }
        /// <summary>
        /// 微信支付商户平台密钥
        /// </summary>
        public static string PartnerKey { get { return Config.Get("PartnerKey"); } }
        /// <summary>
        /// 微信支付下单成功之后的公网回调地址，会有微信平台来访问
        /// </summary>
        public static string PayNotifyUrl { get { return Config.Get("PayNotifyUrl"); } }

        /// <summary>
        /// 微信支付下单成功之后的公网回调地址，会有微信平台来访问 v3
        /// </summary>
        public static string PayNotifyUrlV3 { get { return Config.Get("PayNotifyUrlV3"); } }

        /// <summary>
        /// 停车缴费微信支付通知地址
        /// </summary>
        public static string ParkInNotifyUrl { get { return Config.Get("ParkInNotifyUrl"); } }

        /// <summary>
        /// 刷卡支付轮询次数  
        /// </summary>
        public static int MicroPayLoopQueryTimes {
            get {
                // An empty or missing value returns 30. A non-numeric or out-of-range value throws
                // inside the try and also returns 30. "10" gives 10, and a negative number is
                // passed through unchanged.
                String times = Config.Get("alipay.trade.loopQuery.times");
                try {
                    if (!string.IsNullOrEmpty(times)) {
                        return int.Parse(times);
                    }
                } catch (Exception) {
                }
                return 30;
            }
        }

        /// <summary>
        /// 刷卡支付超时时间
        /// </summary>
        public static int MicroPayTimeout {
            get {
                // Same pattern as the loop count above, with a default of 60 for missing, empty or
                // unparsable values.
                String times = Config.Get("microPay.timeout");
                try {
                    if (!string.IsNullOrEmpty(times)) {
                        return int.Parse(times);
                    }
                } catch (Exception) {
                }
                return 60;
            }
        }

        /// <summary>
        /// 微信商户平台无密码支付轮询工本费查询次数
        /// </summary>
        public static int TradeLoopQueryTimes {
            get {
                // Same pattern, defaulting to 3.
                String times = Config.Get("wx.nopswpay.loopQuery.times");
                try {
                    if (!string.IsNullOrEmpty(times)) {
                        return int.Parse(times);
                    }
                } catch (Exception) {
                }
                return 3;
            }
        }

        #endregion


        /// <summary>
        /// 生成随机串，随机串包含字母或数字
        /// </summary>
        /// <returns></returns>
        public static string CreateNoncestr() {
            // The default Guid format is 36 characters with four hyphens, so removing them leaves
            // 32 lowercase hex characters, meaning the letters are only a to f.
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public static long CreateTimestamp() {
            // Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional
            // seconds to the nearest value instead of truncating, so 1.6 seconds becomes 2.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        /// 获取用户端车务服务页面链接
        /// </summary>
        /// <returns></returns>
        public static string GetVehicleServiceUrl(string appid, string mchid, string openid) {
            // Arguments are placed out of order on purpose: openid fills {1}, appid becomes
            // sub_appid and mchid becomes sub_mch_id. Values are inserted without URL encoding,
            // giving VEHICLE_SERVICE_URL + "&openid=o&sub_appid=a&sub_mch_id=m#wechat_redirect".
            return string.Format("{0}&openid={1}&sub_appid={2}&sub_mch_id={3}#wechat_redirect", VEHICLE_SERVICE_URL, openid, appid, mchid);
        }
    }

    /// <summary>
    /// 微信多公众号配置变更事件数据类
    /// </summary>
    public class WXMerchantListCacheUpdateEventArgs : EventArgs {
        /// <summary>
        /// EventArgs 都用只读属性
        /// </summary>
        public Dictionary<string, WXMerchantInfo> AppList { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appList"></param>
        public WXMerchantListCacheUpdateEventArgs(Dictionary<string, WXMerchantInfo> appList) {
            // Holds the same dictionary instance that MerchantList stores once the handler returns.
            this.AppList = appList;
        }
    }
}
