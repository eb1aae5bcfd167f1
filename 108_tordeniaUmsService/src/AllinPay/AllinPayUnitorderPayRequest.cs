/*
 * Plain data contract for a unified-order payment request in the AllinPay namespace. Every value
 * lives in a private field exposed through a public property, and only the properties carry
 * DataMember, so the wire names come from each Name argument rather than from the C# names. The
 * constructor presets the protocol version and the signature type; all other members stay at their
 * defaults (null strings, zero amount) until a caller fills them, including Sign, which nothing in
 * this class computes.
 */
using System.Runtime.Serialization;
using System;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// Serializable lets runtime formatters serialize the private fields by their field names,
    /// which is separate from the DataContract view built from the properties.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AllinPayUnitorderPayRequest
    {
        /// <summary>
        /// The backing fields carry no attributes, so DataContract serialization goes through the
        /// properties: renaming a field leaves the payload unchanged, but changing a property's
        /// Name argument changes the key.
        /// </summary>
        private string orgid;
        private string cusid;
        private string appid;
        private string version;
        /// <summary>
        /// trxamt is the only non-string member; as a long it defaults to 0 when unset rather than
        /// null, so an unfilled amount looks the same as a zero amount in the payload.
        /// </summary>
        private long trxamt;
        private string reqsn;
        private string paytype;
        private string randomstr;
        private string body;
        private string remark;
        private string validtime;
        private string acct;
        private string notifyurl;
        private string limitpay;
        private string subappid;
        private string goodstag;
        private string benefitdetail;
        private string chnlstoreid;
        private string subbranch;
        private string extendparams;
        private string cusip;
        private string fronturl;
        private string idno;
        private string truename;
        private string asinfo;
        private string fqnum;
        private string signtype;
        private string sign;
        private string terminfo;
        private string operatorid;

        /// <summary>
        /// 开发者账号
        /// </summary>
        [DataMember(Name = "orgid")]
        public string Orgid
        {
            // No DataMember here sets Order, so DataContractSerializer writes the members in
            // alphabetical order of their Name values, not in the declaration order of this class.
            get { return orgid; }
            set { orgid = value; }
        }

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }

        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "trxamt")]
        public long Trxamt
        {
            // Held as a long, so the amount is carried as a whole number and cannot hold a
            // fractional value.
            get { return trxamt; }
            set { trxamt = value; }
        }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return reqsn; }
            set { reqsn = value; }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "paytype")]
        public string Paytype
        {
            get { return paytype; }
            set { paytype = value; }
        }

        /// <summary>
        /// 随机字符串
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get { return randomstr; }
            set { randomstr = value; }
        }

        /// <summary>
        /// 商品描述
        /// </summary>
        [DataMember(Name = "body")]
        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 订单允许的最晚付款时间
        /// </summary>
        [DataMember(Name = "validtime")]
        public string Validtime
        {
            get { return validtime; }
            set { validtime = value; }
        }

        /// <summary>
        /// 买家支付宝、微信、百度、QQ账号Id
        /// </summary>
        [DataMember(Name = "acct")]
        public string Acct
        {
            get { return acct; }
            set { acct = value; }
        }

        /// <summary>
        /// 异步通知地址
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string Notifyurl
        {
            // The serialized key is notify_url, not notifyurl; limit_pay, sub_appid, goods_tag and
            // front_url also use underscores that the field names lack, so keep these Name values
            // exactly as written.
            get { return notifyurl; }
            set { notifyurl = value; }
        }

        /// <summary>
        /// 限制信用卡
        /// </summary>
        [DataMember(Name = "limit_pay")]
        public string Limitpay
        {
            get { return limitpay; }
            set { limitpay = value; }
        }

        /// <summary>
        /// 子appID
        /// </summary>
        [DataMember(Name = "sub_appid")]
        public string Subappid
        {
            get { return subappid; }
            set { subappid = value; }
        }

        /// <summary>
        /// 商品标记
        /// </summary>
        [DataMember(Name = "goods_tag")]
        public string Goodstag
        {
            get { return goodstag; }
            set { goodstag = value; }
        }

        /// <summary>
        /// 优惠信息
        /// </summary>
        [DataMember(Name = "benefitdetail")]
        public string Benefitdetail
        {
            get { return benefitdetail; }
            set { benefitdetail = value; }
        }

        /// <summary>
        /// 自定义门店ID
        /// </summary>
        [DataMember(Name = "chnlstoreid")]
        public string Chnlstoreid
        {
            get { return chnlstoreid; }
            set { chnlstoreid = value; }
        }

        /// <summary>
        /// 分支消息
        /// </summary>
        [DataMember(Name = "subbranch")]
        public string Subbranch
        {
            get { return subbranch; }
            set { subbranch = value; }
        }

        /// <summary>
        /// 扩展参数
        /// </summary>
        [DataMember(Name = "extendparams")]
        public string Extendparams
        {
            get { return extendparams; }
            set { extendparams = value; }
        }

        /// <summary>
        /// 客户标识唯一
        /// </summary>
        [DataMember(Name = "cusip")]
        public string Cusip
        {
            get { return cusip; }
            set { cusip = value; }
        }

        /// <summary>
        /// 前台通知地址
        /// </summary>
        [DataMember(Name = "front_url")]
        public string Fronturl
        {
            get { return fronturl; }
            set { fronturl = value; }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        [DataMember(Name = "idno")]
        public string Idno
        {
            get { return idno; }
            set { idno = value; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "truename")]
        public string Truename
        {
            get { return truename; }
            set { truename = value; }
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        [DataMember(Name = "asinfo")]
        public string Asinfo
        {
            get { return asinfo; }
            set { asinfo = value; }
        }

        /// <summary>
        /// 分期数
        /// </summary>
        [DataMember(Name = "fqnum")]
        public string Fqnum
        {
            get { return fqnum; }
            set { fqnum = value; }
        }

        /// <summary>
        /// 签名类型 固定值： RSA
        /// </summary>
        [DataMember(Name = "signtype")]
        public string Signtype
        {
            // Preset to "RSA" by the constructor; a caller can still overwrite it through this
            // setter.
            get { return signtype; }
            set { signtype = value; }
        }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            // Sign is only a holder: nothing in this class computes or verifies it, so whatever
            // code fills it must produce the value itself.
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// 终端信息
        /// </summary>
        [DataMember(Name = "terminfo")]
        public string Terminfo
        {
            get { return terminfo; }
            set { terminfo = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember(Name = "operatorid")]
        public string Operatorid
        {
            get { return operatorid; }
            set { operatorid = value; }
        }

        /// <summary>
        /// Presets the two members that do not vary per order and leaves every other property for
        /// the caller.
        /// </summary>
        public AllinPayUnitorderPayRequest()
        {
            // The version string is read from AllinPayTradeUtil.AllpayVersion each time an
            // instance is created.
            Version = AllinPayTradeUtil.AllpayVersion;
            Signtype = "RSA";
        }
    }
}
