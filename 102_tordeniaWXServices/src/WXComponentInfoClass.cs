/*
 * Defines the JSON request shapes for parameterised QR codes, builds the signed parameter set a
 * JSAPI payment page needs, and parses inbound platform callbacks. WXResponseHandler does all its
 * parsing in the constructor. Form and query values go into one table, and the top-level children
 * of an <xml> body go into another. When encrypt_type is aes, the Encrypt field is decrypted and
 * its fields are merged into that same table. Callers then read fields, check MD5 or SHA1
 * signatures, or call GetMsg. GetMsg turns subscribe, unsubscribe and template-job events into
 * message objects and updates the sender's subscription flag through the user web service.
 */
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.WXServices.Msg;
using tordenia.WXServices.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace tordenia.WXServices
{
    /// <summary>
    /// 二维码类型
    /// </summary>
    [DataContract]
    public class QRCodeRequest
    {
        /// <summary>
        /// These constants are the values meant for ActionName, which is serialised as action_name.
        /// </summary>
        public const string ActionName_QR_SCENE = "QR_SCENE";
        public const string ActionName_QR_LIMIT_SCENE = "QR_LIMIT_SCENE";
        public const string ActionName_QR_LIMIT_STR_SCENE = "QR_LIMIT_STR_SCENE";

        private int _expireSeconds;
        private string _actionName;
        private QRActionInfo _actionInfo;
        /// <summary>
        /// Because EmitDefaultValue is false, expire_seconds is dropped from the JSON while it is
        /// 0, so a request that never sets it carries no expiry field.
        /// </summary>
        [DataMember(Name = "expire_seconds", EmitDefaultValue = false)]
        public int ExpireSeconds
        {
            get { return _expireSeconds; }
            set { _expireSeconds = value; }
        }
        [DataMember(Name = "action_name")]
        public string ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }
        [DataMember(Name = "action_info")]
        public QRActionInfo ActionInfo
        {
            get { return _actionInfo; }
            set { _actionInfo = value; }
        }

        public QRCodeRequest()
        {
        }
    }

    /// <summary>
    /// Only nests the scene, so the JSON takes the shape action_info: { scene: { scene_id or
    /// scene_str } }.
    /// </summary>
    [DataContract]
    public class QRActionInfo
    {
        private QRSceneInfo _scene;
        [DataMember(Name = "scene")]
        public QRSceneInfo Scene
        {
            get { return _scene; }
            set { _scene = value; }
        }

        public QRActionInfo()
        { 
        }
    }

    [DataContract]
    public class QRSceneInfo
    {
        private int _sceneID;
        private string _sceneStr;
        /// <summary>
        /// With EmitDefaultValue false, a SceneID of 0 and a null SceneStr are both omitted, so
        /// setting just one of them emits only that key; a scene id of 0 can never be sent.
        /// </summary>
        [DataMember(Name = "scene_id", EmitDefaultValue = false)]
        public int SceneID
        {
            get { return _sceneID; }
            set { _sceneID = value; }
        }
        [DataMember(Name = "scene_str", EmitDefaultValue = false)]
        public string SceneStr
        {
            get { return _sceneStr; }
            set { _sceneStr = value; }
        }

        public QRSceneInfo()
        { 
        }
    }

    /// <summary>
    /// 微信支付参数
    /// </summary>
    [DataContract]
    public class WXPayParameters
    {
        #region 属性
        private string _appId;
        private long _timeStamp;
        private string _nonceStr;
        private string _packageValue;
        private string _paySign;
        /// <summary>
        /// 公众号id，由商户传入
        /// </summary>
        [DataMember]
        public string AppId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        /// <summary>
        /// 值是时间戳，为从1970年1月1日00:00:00至今的秒数
        /// </summary>
        [DataMember]
        public long TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        /// <summary>
        /// 随机字符串，不长于32位 
        /// </summary>
        [DataMember]
        public string NonceStr
        {
            get { return _nonceStr; }
            set { _nonceStr = value; }
        }
        /// <summary>
        /// 订单详情扩展字符串，格式为 prepay_id=*** 的形式 
        /// </summary>
        [DataMember]
        public string PackageValue
        {
            get { return _packageValue; }
            set { _packageValue = value; }
        }
        /// <summary>
        /// 签名，采用SHA1签名方式，签名物为appID（公众号id）、
        /// appKey（密钥）、timeStamp（时间戳）和nonceStr（随机字符串）
        /// 以及package（订单详情扩展字符串） 
        /// </summary>
        [DataMember]
        public string PaySign
        {
            get { return _paySign; }
            set { _paySign = value; }
        }

        #endregion

        /// <summary>
        /// Fills only AppId from WXPayUtil; the other fields keep their defaults until a caller or
        /// a deserialiser sets them.
        /// </summary>
        public WXPayParameters()
        {
            this.AppId = WXPayUtil.AppID;
        }

        /// <summary>
        /// Runs two WXRequestHandler passes. The first builds the order package with PartnerKey as
        /// its key; the second SHA1-signs appid, appkey, noncestr, timestamp and package.
        /// PackageValue, TimeStamp and NonceStr must be assigned before the second pass reads them,
        /// and the page must submit exactly these values because PaySign covers them.
        /// </summary>
        public WXPayParameters(System.Web.HttpContext context, string orderNo)
        {
            this.AppId = WXPayUtil.AppID;

            WXRequestHandler reqPackHandler = new WXRequestHandler(context);

            reqPackHandler.Init();
            reqPackHandler.Key = WXPayUtil.PartnerKey;

            //设置package订单参数
            reqPackHandler.SetParameter("partner", WXPayUtil.Partner);      //商户号
            reqPackHandler.SetParameter("bank_type", "WX");  //银行渠道 公众号支付填“WX”
            reqPackHandler.SetParameter("fee_type", "1");               //币种 1人民
            reqPackHandler.SetParameter("input_charset", "GBK");        //字符编码
            reqPackHandler.SetParameter("out_trade_no", orderNo);       //商户系统内部的订单号,32个字符内可包含字母, 确保在商户系统唯一 
            reqPackHandler.SetParameter("total_fee", "1");           //订单总金额，单位为分
            reqPackHandler.SetParameter("notify_url", WXPayUtil.PayNotifyUrl);      //接收财付通通知的URL
            reqPackHandler.SetParameter("body", "JSAPIdemo");            //商品描述
            // The paying client's address is taken from the current request, so this object must
            // be built while handling that browser's request.
            reqPackHandler.SetParameter("spbill_create_ip", context.Request.UserHostAddress);

            //获取package包
            this.PackageValue = reqPackHandler.GetPackage();
            this.TimeStamp = WXPayUtil.CreateTimestamp();
            this.NonceStr = WXPayUtil.CreateNoncestr();

            WXRequestHandler paySignReqHandler = new WXRequestHandler(context);
            paySignReqHandler.SetParameter("appid", this.AppId); //公众账号ID
            paySignReqHandler.SetParameter("appkey", WXPayUtil.AppSecret);
            paySignReqHandler.SetParameter("noncestr", this.NonceStr);
            paySignReqHandler.SetParameter("timestamp", this.TimeStamp.ToString());
            paySignReqHandler.SetParameter("package", this.PackageValue);

            //生成支付签名
            this.PaySign = paySignReqHandler.GetSHA1PaySign();
        }
    }


    /// <summary>
    /// Wraps one inbound HTTP request; everything is read in the constructor, so later changes to
    /// the request are not seen.
    /// </summary>
    public class WXResponseHandler
    {
        /// <summary>
        /// Form and query-string values; when a name appears in both, the query value wins because
        /// it is stored last.
        /// </summary>
        protected System.Collections.Hashtable _parameters;
        /// <summary>
        /// XML field values keyed by element name with its original case; filled from the body and,
        /// for AES messages, from the decrypted payload.
        /// </summary>
        private System.Collections.Hashtable _xmlMap;
        #region 属性
        private string _key;

        /// <summary>
        /// Secret passed to the MD5 check in IsTenpaySign.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _appKey;

        /// <summary>
        /// Added as the appkey entry in both SHA1 checks.
        /// </summary>
        public string AppKey
        {
            get { return _appKey; }
            set { _appKey = value; }
        }

        /// <summary>
        /// 获取加密类型
        /// </summary>
        public WXMsgCryptType CryptType
        {
            get 
            {
                // Re-evaluated on every access; only the exact lowercase "aes" selects AES, while
                // any other value or a missing parameter gives None.
                string encType = this.GetParameter("encrypt_type");
                WXMsgCryptType cryptType = WXMsgCryptType.None;

                if ("aes".Equals(encType))
                {
                    cryptType = WXMsgCryptType.AES;
                }
                return cryptType;
            }
        }


        protected virtual string Charset
        {
            // The request's encoding name is handed to MD5 signing, so values are hashed in the
            // encoding the client used; subclasses may override it.
            get { return this.HttpContext.Request.ContentEncoding.BodyName; }
        }

        private System.Web.HttpContext _httpContext;

        protected System.Web.HttpContext HttpContext
        {
            get { return _httpContext; }
            set { _httpContext = value; }
        }
        #endregion

        /// <summary>
        /// 初始化函数。
        /// </summary>
        public virtual void Init()
        {

        }

        public WXResponseHandler(System.Web.HttpContext httpContext, bool isThirdParty = false)
        {
            //初始化属性
            _parameters = new System.Collections.Hashtable();
            _xmlMap = new System.Collections.Hashtable();

            //设置Request对象
            this.HttpContext = httpContext;

            // Form fields are read only for POST, but the query string is read for every method
            // afterwards.
            if (this.HttpContext.Request.HttpMethod == "POST")
            {
                //获取表单中的参数
                foreach (string k in this.HttpContext.Request.Form)
                {
                    this.SetParameter(k, this.HttpContext.Request.Form[k]);
                }
            }

            //获取URL地址参数中的参数
            foreach (string k in this.HttpContext.Request.QueryString)
            {
                this.SetParameter(k, this.HttpContext.Request.QueryString[k]);
            }

            // The body is parsed only when non-empty; a body that is not XML makes Load throw, and
            // that exception leaves the constructor.
            if (this.HttpContext.Request.InputStream.Length > 0)
            {
                //获取xml8xml数据包
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the payload are not
                // fetched during loading.
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(this.HttpContext.Request.InputStream);
                GetXmlParameters(xmlDoc);
            }

            if (CryptType == WXMsgCryptType.AES)
            {
                string plainText = string.Empty;
                // DecryptMsg receives the Encrypt element text and the isThirdParty flag; if the
                // result is not OK, nothing is added and no error is raised, so GetMsg sees only
                // the outer fields.
                WXMsgCryptErrorCode errorCode = WXMsgCrypt.DecryptMsg(GetXmlParameter("Encrypt"), ref plainText, isThirdParty);

                if (errorCode == WXMsgCryptErrorCode.OK)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;

                    xmlDoc.LoadXml(plainText);

                    // Merges into the same map; since the first value per name is kept, any field
                    // already present in the outer envelope keeps its outer value.
                    GetXmlParameters(xmlDoc);
                }
            }
        }

        /// <summary>
        /// 获取微信消息
        /// </summary>
        /// <returns></returns>
        public WXMsgBase GetMsg()
        {
            // Returns null when MsgType is missing, when it is not an event, or when the event is
            // not one of the three handled here.
            string msgType = this.GetXmlParameter("MsgType");

            if (string.IsNullOrEmpty(msgType))
            {
                return null;
            }

            WXMsgBase msgBase = null;

            //如果是事件通知
            if (msgType.Equals(WXMsgType.EVENT.ToString().ToLower()))
            {
                // An event packet is expected to carry Event; comparisons use the enum member
                // names recased (upper for the template job, lower for subscribe/unsubscribe) and
                // are case-sensitive.
                string wxEvent = this.GetXmlParameter("Event");

                if (wxEvent.Equals(WXEventType.TemplatesEndJobFinish.ToString().ToUpper()))
                {
                    //TEMPLATESENDJOBFINISH
                    msgBase = new WXTemplatesEndJobMsg(this);
                }
                else if (wxEvent.Equals(WXEventType.Subscribe.ToString().ToLower()))
                {
                    //订阅
                    msgBase = new WXSubscribeEvent(this);
                    //保存公众号关注者信息
                    SaveSubscriber(msgBase);
                }
                else if (wxEvent.Equals(WXEventType.Unsubscribe.ToString().ToLower()))
                {
                    // Unsubscribe reuses the subscribe event type; only the side effect differs,
                    // clearing the subscribed flag.
                    msgBase = new WXSubscribeEvent(this);
                    //更新取消公众号关注者信息
                    SaveUnsubscriber(msgBase);
                }
            }

            if (msgBase != null)
            {
                // Copies the request's encryption mode onto the message so it records whether the
                // incoming packet was encrypted.
                msgBase.CryptType = this.CryptType;
            }

            return msgBase;
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <returns>string</returns>
        public string GetParameter(string name)
        {
            string o = (string)_parameters[name];

            // Never returns null: a missing name or null value gives "", unlike GetXmlParameter,
            // which returns null.
            return (o == null) ? "" : (o);
        }

        /// <summary>
        /// 获取Xml参数值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetXmlParameter(string name)
        {
            return _xmlMap[name] as string;
        }

        ///<summary>  
        ///设置参数值
        ///</summary>
        public void SetParameter(string name, string value)
        {
            // Null or empty names are ignored; removing before adding makes the last write win
            // instead of throwing on a duplicate key.
            if (!string.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }
                _parameters.Add(name, value);
            }
        }

        /// <summary>
        /// 是否财付通签名,规则是:按参数名称a-z排序,遍历参数value值不为空的参数a
        /// </summary>
        /// <returns>boolean</returns>
        public virtual bool IsTenpaySign()
        {
            //微信公众平台的签名有所不同。
            string signPars = MD5Util.CreateMD5Sign(_parameters, Charset, this.Key).ToLower();

            // Both sides are lowercased, so the hex comparison ignores case.
            return GetParameter("sign").ToLower().Equals(signPars);
        }

        /// <summary>
        /// Signs every XML field except SignMethod and AppSignature (names lowercased) plus appkey,
        /// then compares exactly with AppSignature; a missing AppSignature gives false. Two field
        /// names differing only in case, or a field already named appkey, make Hashtable.Add throw.
        /// </summary>
        public virtual bool IsWXSign()
        {
            System.Collections.Hashtable filterData = new System.Collections.Hashtable();

            foreach (string key in _xmlMap.Keys)
            {
                if (key != "SignMethod" && key != "AppSignature")
                {
                    filterData.Add(key.ToLower(), _xmlMap[key]);
                }
            }

            filterData.Add("appkey", AppKey);

            string sign = Sha1Util.GetSha1PaySign(filterData);

            return sign.Equals(_xmlMap["AppSignature"]);
        }

        public virtual bool IsWXSignFeedback()
        {
            System.Collections.Hashtable filterData = new System.Collections.Hashtable();
            const string SIGN_FIELDS = "appid,appkey,timestamp,openid,noncestr,issubscribe";

            foreach (string key in _xmlMap.Keys)
            {
                // The test is a substring search in the comma list, ignoring case; OpenId or
                // NonceStr match, for example, while AppSignature does not and is left out.
                if (SIGN_FIELDS.IndexOf(key, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    filterData.Add(key.ToLower(), _xmlMap[key]);
                }
            }

            filterData.Add("appkey", AppKey);

            string sign = Sha1Util.GetSha1PaySign(filterData);

            return sign.Equals(_xmlMap["AppSignature"]);
        }

        /// <summary>
        /// 获取xml参数
        /// </summary>
        void GetXmlParameters(XmlDocument xmlDoc)
        {
            // Only a root element named exactly xml is read; any other root leaves the map
            // untouched. Only direct children are taken, each flattened to its InnerText.
            XmlNode root = xmlDoc.SelectSingleNode("xml");

            if (root != null)
            {
                tordenia.Util.Logger.GetRoot().Debug("获取应答中xml节点：\r\n" + root.OuterXml);

                XmlNodeList nodes = root.ChildNodes;

                foreach (XmlNode node in nodes)
                {
                    // The first occurrence of a name wins, and later duplicates are ignored.
                    if (_xmlMap[node.Name] == null)
                    {
                        _xmlMap.Add(node.Name, node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// 保存公众号关注者信息
        /// </summary>
        private void SaveSubscriber(WXMsgBase wxMsgBase)
        {
            try
            {
                // Looks up the user by the sender's open id. An existing user is flagged as
                // subscribed; otherwise a new anonymous user is created for that id. Any failure
                // is logged and swallowed, so GetMsg still returns the event.
                CAToneUserWebService service = ObjectFactory.GetWebService<CAToneUserWebService>();
                ResResult result = service.GetUserByWxOpenId(wxMsgBase.FromUserName);

                if (result != null && result.Data != null)
                {
                    service.UpdateWXIsSubscribed(((UserModel)result.Data).UserID, true);
                }
                else
                {
                    WXUserUtil.NewAnonymousUser(null, null, true, wxMsgBase.FromUserName);
                }

                Logger.GetRoot().Info(string.Format("保存了公众号关注者【{0}】的信息", wxMsgBase.FromUserName));
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("保存公众号关注者信息时出现错误", ex);
            }
        }

        /// <summary>
        /// 更新取消公众号关注者信息
        /// </summary>
        private void SaveUnsubscriber(WXMsgBase wxMsgBase)
        {
            try
            {
                CAToneUserWebService service = ObjectFactory.GetWebService<CAToneUserWebService>();
                ResResult result = service.GetUserByWxOpenId(wxMsgBase.FromUserName);

                // An unknown sender is not created here; only the flag of an existing user is
                // cleared.
                if (result != null && result.Data != null)
                {
                    service.UpdateWXIsSubscribed(((UserModel)result.Data).UserID, false);
                }

                Logger.GetRoot().Info(string.Format("更新了取消公众号关注者【{0}】的信息", wxMsgBase.FromUserName));
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("更新取消公众号关注者信息时出现错误", ex);
            }
        }
    }
}
