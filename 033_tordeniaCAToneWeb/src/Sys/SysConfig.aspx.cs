/*
 * Backs the system configuration page for system administrators. Most members read one stored
 * setting through AppUtil, either as a named property or by item name with GetItemValue, and turn
 * it into text that can be written into the page. Flags become the checked="checked" attribute or
 * an empty string, and several numeric settings fall back to a fixed default when the stored value
 * is null or empty. Page_Load checks the user type on each request and, on the first request only,
 * fills three drop-downs with fixed choices.
 */
using System;
using tordenia.CATone.Common;
using System.Web.UI.WebControls;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Sys
{
    public class SysConfig : AdminPageBase
    {
        protected BreadcrumbNav breadcrumbNav;
        /// <summary>
        /// These three are filled with fixed choices by the Load methods below on the first
        /// request.
        /// </summary>
        protected DropDownList ddlWxTokenServerType, ddlWxTempMsgNoticeMethod, ddlWebSocketSecurity;

        #region
        // Class Members
        protected string NoCheckLoginOnPay
        {
            // A true flag becomes the attribute text checked="checked" and a false flag becomes an
            // empty string, so the result can go straight into a check box tag. Most flag members
            // below follow the same rule.
            get { return AppUtil.NoCheckLoginOnPay ? "checked=\"checked\"" : ""; }
        }

        protected string EnableOrganization
        {
            get { return AppUtil.EnableOrganization ? "checked=\"checked\"" : ""; }
        }
       
        protected string StopUploadInData
        {
            get { return AppUtil.StopUploadInData ? "checked=\"checked\"" : ""; }
        }

        protected string StopUploadOutData
        {
            get { return AppUtil.StopUploadOutData ? "checked=\"checked\"" : ""; }
        }

        /// <summary>
        /// 风险控制-后台登陆时通过短信验证
        /// </summary>
        protected string IsEnabledSmsOnAdminLogin
        {
            get
            {
                return AppUtil.IsEnabledSmsOnAdminLogin ? "checked=\"checked\"" : "";
            }
        }

        protected string IsEnabledComplexPsw
        {
            get
            {
                return AppUtil.IsEnabledComplexPsw ? "checked=\"checked\"" : "";
            }
        }

        protected string CAOperatorID
        {
            get
            {
                // The CA credentials and keys are returned exactly as stored, with no default and
                // no formatting.
                return AppUtil.GetItemValue("CAOperatorID");
            }
        }

        protected string CAOperatorKey
        {
            get
            {
                return AppUtil.GetItemValue("CAOperatorKey");
            }
        }

        protected string CASignKey
        {
            get
            {
                return AppUtil.GetItemValue("CASignKey");
            }
        }

        protected string CAAesKey
        {
            get
            {
                return AppUtil.GetItemValue("CAAesKey");
            }
        }

        protected string CAAesIV
        {
            get
            {
                return AppUtil.GetItemValue("CAAesIV");
            }
        }
        protected string TokenValidTime
        {
            get
            {
                string val = AppUtil.GetItemValue("TokenValidTime");
                // An unset value shows as 7200. The SMS limits below use the same empty check with
                // their own defaults.
                if (string.IsNullOrEmpty(val))
                {
                    val = "7200";
                }
                return val;
            }
        }

        public string MaxDiffStrengthInShakeDevices
        {
            // Formatting and any default are left to AppUtil; the string is returned unchanged.
            get { return AppUtil.GetMaxDiffStrengthInShakeDevices(); }
        }

        public string IsEnabledAdInParkPay
        {
            get
            {
                bool val = false;
                string valItem = AppUtil.GetItemValue("IsEnabledAdInParkPay");
                // bool.TryParse leaves val false for null, for empty text and for anything other
                // than a form of true or false, so an unset item shows unchecked; for example "1"
                // shows unchecked here.
                bool.TryParse(valItem, out val);
                return val ? "checked=\"checked\"" : "";
            }
        }

        public string IsHideCardNoInParkPay
        {
            get
            {
                bool val = false;
                string valItem = AppUtil.GetItemValue("IsHideCardNoInParkPay");
                bool.TryParse(valItem, out val);
                return val ? "checked=\"checked\"" : "";
            }
        }

        public string IsHideCouponInParkPay
        {
            get
            {
                bool val = false;
                string valItem = AppUtil.GetItemValue("IsHideCouponInParkPay");
                bool.TryParse(valItem, out val);
                return val ? "checked=\"checked\"" : "";
            }
        }

        public string AdPicInParkPayText
        {
            get
            {
                // This is the raw stored value; AdPicInParkPay builds the displayed picture
                // address from it.
                return AppUtil.GetItemValue("AdPicInParkPay");
            }
        }

        public string AdPicInParkPay
        {
            get
            {
                string val = AdPicInParkPayText;
                // An empty value shows the placeholder picture at a fixed relative path; any other
                // value is passed through HttpHelper.FixUrl.
                if (val == null || val == "")
                {
                    val = "../scripts/images/hold_pic.png";
                }
                else
                {
                    val = HttpHelper.FixUrl(val);
                }
                return val;
            }
        }

        public string AdTextInParkPay
        {
            get
            {
                // The ad text and ad link are returned as stored, with no default.
                return AppUtil.GetItemValue("AdTextInParkPay");
            }
        }

        public string AdUrlInParkPay
        {
            get
            {
                return AppUtil.GetItemValue("AdUrlInParkPay");
            }
        }

        /// <summary>
        /// 是否启用模糊搜索车位查找功能
        /// </summary>
        public string IsEnabledPosSearchInParkPay
        {
            get
            {
                bool val = false;
                string valItem = AppUtil.GetItemValue("IsEnabledPosSearchInParkPay");
                bool.TryParse(valItem, out val);
                return val ? "checked=\"checked\"" : "";
            }
        }

        /// <summary>
        /// 短信发送控制-是否停止短信发送
        /// </summary>
        protected string IsStopSmsService
        {
            get
            {
                // The SMS stop flag and the SMS limits below are only read here; the counts and
                // intervals are returned as text.
                return AppUtil.IsStopSmsService ? "checked=\"checked\"" : "";
            }
        }
        /// <summary>
        /// 短信发送控制-单个电话短信发送间隔
        /// </summary>
        protected string SmsObserveInterval4Single
        {
            get
            {
                string val = AppUtil.GetItemValue("SmsObserveInterval4Single");
                // An unset interval shows as 1.
                if (string.IsNullOrEmpty(val))
                {
                    val = "1";
                }
                return val;
            }
        }
        /// <summary>
        /// 短信发送控制-单个电话短信发送数量限制
        /// </summary>
        protected string SmsMaxCount4Single
        {
            get
            {
                // Only null or empty gets the default 24. Any saved text, even a non-numeric one,
                // is returned unchanged without a range check.
                string val = AppUtil.GetItemValue("SmsMaxCount4Single");
                if (string.IsNullOrEmpty(val))
                {
                    val = "24";
                }
                return val;
            }
        }
        /// <summary>
        /// 短信发送控制-发送短信观察期（天）
        /// </summary>
        protected string SmsObserveInterval4All
        {
            get
            {
                string val = AppUtil.GetItemValue("SmsObserveInterval4All");
                if (string.IsNullOrEmpty(val))
                {
                    val = "1";
                }
                return val;
            }
        }
        /// <summary>
        /// 短信发送控制-发送短信数量限制
        /// </summary>
        protected string SmsMaxCount4All
        {
            get
            {
                string val = AppUtil.GetItemValue("SmsMaxCount4All");
                if (string.IsNullOrEmpty(val))
                {
                    // An unset overall count shows as 50, and the minimum interval below shows as
                    // 1.
                    val = "50";
                }
                return val;
            }
        }
        /// <summary>
        /// 短信发送控制-短信发送最小间隔（分钟）
        /// </summary>
        protected string SmsSendMinInterval
        {
            get
            {
                string val = AppUtil.GetItemValue("SmsSendMinInterval");
                if (string.IsNullOrEmpty(val))
                {
                    val = "1";
                }
                return val;
            }
        }
        /// <summary>
        /// 支付宝支付认证——IsEnabledAlipaySession
        /// </summary>
        protected string IsEnabledAlipaySession
        {
            get
            {
                return AppUtil.IsEnabledAlipaySession ? "checked=\"checked\"" : "";
            }
        }
        /// <summary>
        /// 支付宝支付认证——授权支付过期时长
        /// </summary>
        protected int AlipaySessionTimeout
        {
            get
            {
                // Passed through as an int, unlike the attribute-text flags.
                return AppUtil.AlipaySessionTimeout;
            }
        }
        /// <summary>
        /// 是否从指定接口获取token
        /// </summary>
        protected bool IsGetWxTokenFromSpecifiedService
        {
            get
            {
                // Unlike most flags on this page this one stays a bool instead of becoming
                // attribute text; WebSocketUseCert does the same.
                return AppUtil.IsGetWxTokenFromSpecifiedService;
            }
        }
        /// <summary>
        /// 是否只打开微信支付
        /// </summary>
        protected string OnlyWxPay
        {
            get
            {
                return AppUtil.OnlyWxPay ? "checked=\"checked\"" : "";
            }
        }
        /// <summary>
        /// 从指定微信token接口获取token
        /// </summary>
        protected string Address4GetWxToken
        {
            get
            {
                // The token and JS API ticket addresses come straight from AppUtil with no
                // default.
                return AppUtil.Address4GetWxToken;
            }
        }
        /// <summary>
        /// 从指定接口获取js_api
        /// </summary>
        protected string Address4GetWxJSApiTicket
        {
            get
            {
                return AppUtil.Address4GetWxJSApiTicket;
            }
        }
        /// <summary>
        /// 微信token服务器类型
        /// </summary>
        protected string WxTokenServerType
        {
            get
            {
                string val = AppUtil.WxTokenServerType;
                // Null or empty maps to "1", which is the value of the first entry
                // LoadWxTokenServerTypeList adds.
                return string.IsNullOrEmpty(val) ? "1" : val;
            }
        }
        /// <summary>
        /// 微信推送消息方式
        /// </summary>
        protected string WxTempMsgNoticeMethod
        {
            get
            {
                string val = AppUtil.WxTempMsgNoticeMethod;
                // Null or empty maps to "1", which is the second of the two entries
                // LoadWxTempMsgNoticeMethodList adds, not the first.
                return string.IsNullOrEmpty(val) ? "1" : val;
            }
        }

        // 日志数据存储时间
        protected string LogExpireDays
        {
            // The log retention values are returned as stored, with no default.
            get { return AppUtil.GetItemValue("LogExpireDays"); }
        }

        // 是否自动备份删除的日志数据到归档库
        protected string NeedBakDeletedLog
        {
            get
            {
                string val = AppUtil.GetItemValue("NeedBakDeletedLog");
                // Unlike the bool.TryParse flags, this item counts as on only when stored exactly
                // as "1"; a stored "true" shows unchecked.
                return (val != null && val == "1") ? "checked=\"checked\"" : "";
            }
        }

        // 每次最多备份的天数
        protected string MaxDaysInBakLog
        {
            get { return AppUtil.GetItemValue("MaxDaysInBakLog"); }
        }

        // 归档日志数据存储时间
        protected string BakExpireDays
        {
            get { return AppUtil.GetItemValue("BakExpireDays"); }
        }

        #region 服务端WebSocket配置项
        protected string WebSocketEnabled
        {
            get { return AppUtil.WebSocketEnabled ? "checked=\"checked\"" : ""; }
        }

        protected string WebSocketDomain
        {
            get
            {
                string val = AppUtil.GetItemValue("WebSocketDomain");
                // With no stored domain the host of the current request is shown, so an unset
                // domain displays whatever host name the admin used to open this page.
                if (string.IsNullOrEmpty(val))
                {
                    val = Request.Url.Host;
                }
                return val;
            }
        }

        protected string WebSocketPort
        {
            get { return AppUtil.GetItemValue("WebSocketPort"); }
        }

        protected bool WebSocketUseCert
        {
            get { return AppUtil.WebSocketUseCert; }
        }

        protected string WebSocketCertFilePath
        {
            get { return AppUtil.GetItemValue("WebSocketCertFilePath"); }
        }

        protected string WebSocketCertPassword
        {
            // The certificate path, certificate password and security protocol are returned as
            // stored, with no default.
            get { return AppUtil.GetItemValue("WebSocketCertPassword"); }
        }

        protected string WebSocketSecurity
        {
            get { return AppUtil.GetItemValue("WebSocketSecurity"); }
        }
        #endregion


        #region Telaidian平台配置项
        protected string TelaidianOperatorID
        {
            get
            {
                // Like the CA items, the Telaidian items are returned as stored with no defaults.
                return AppUtil.GetItemValue("TelaidianOperatorID");
            }
        }

        protected string TelaidianOperatorKey
        {
            get
            {
                return AppUtil.GetItemValue("TelaidianOperatorKey");
            }
        }

        protected string TelaidianSignKey
        {
            get
            {
                return AppUtil.GetItemValue("TelaidianSignKey");
            }
        }

        protected string TelaidianAesKey
        {
            get
            {
                return AppUtil.GetItemValue("TelaidianAesKey");
            }
        }

        protected string TelaidianAesIV
        {
            get
            {
                return AppUtil.GetItemValue("TelaidianAesIV");
            }
        }

        protected string TelaidianServerAddress
        {
            get
            {
                return AppUtil.GetItemValue("TelaidianServerAddress");
            }
        }

        protected string EnableTelaidianCharging
        {
            get
            {
                // Same attribute-text rule as the other flags.
                return (AppUtil.EnableTelaidianCharging ? "checked=\"checked\"" : "");
            }
        }
        #endregion

        #endregion

        #region
        // Event Handler
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only ADMIN_SYSTEM users may use this page, on every request. Anyone else is logged by
            // user ID and sent to the default page.
            if (UserInfo.UserType != UserType.ADMIN_SYSTEM)
            {
                Logger.GetRoot().Error(string.Format("无权使用系统配置：{0}", UserInfo.UserID));
                AppUtil.GotoDefaultPage();
            }

            // The lists are only added on the first request. With the control's default view state
            // the items carry over across post backs, so adding them again would duplicate the
            // entries.
            if (!IsPostBack)
            {
                LoadWxTokenServerTypeList();
                LoadWxTempMsgNoticeMethodList();
                LoadWebSocketSecurityList();
            }
        }

        protected void LoadWxTokenServerTypeList()
        {
            try
            {
                // The value "1" here is also what the WxTokenServerType property falls back to.
                this.ddlWxTokenServerType.Items.Add(new ListItem("官方标准", "1"));
                this.ddlWxTokenServerType.Items.Add(new ListItem("Partner", "2"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法微信配置-服务器类型列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法微信配置-服务器类型列表");
            }
        }

        protected void LoadWxTempMsgNoticeMethodList()
        {
            // The values are "0" and "1", matching the text form the WxTempMsgNoticeMethod
            // property returns.
            this.ddlWxTempMsgNoticeMethod.Items.Add(new ListItem("历史模板", "0"));
            this.ddlWxTempMsgNoticeMethod.Items.Add(new ListItem("类目模板", "1"));
        }

        protected void LoadWebSocketSecurityList()
        {
            try
            {
                // Text and value are the same protocol name, so the posted value is the name
                // itself.
                this.ddlWebSocketSecurity.Items.Add(new ListItem("Ssl3", "Ssl3"));
                this.ddlWebSocketSecurity.Items.Add(new ListItem("Tls", "Tls"));
                this.ddlWebSocketSecurity.Items.Add(new ListItem("Tls11", "Tls11"));
                this.ddlWebSocketSecurity.Items.Add(new ListItem("Tls12", "Tls12"));
                this.ddlWebSocketSecurity.Items.Add(new ListItem("Tls13", "Tls13"));
            }
            catch(Exception ex)
            {
                Logger.GetRoot().Error("无法加载WebSocket加密方式列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载WebSocket加密方式列表");
            }
        }
        #endregion
    }
}
