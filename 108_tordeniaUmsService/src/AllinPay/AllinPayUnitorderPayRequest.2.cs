/*
 * Holds the body of a unified-order pay request as DataMember properties, each written under its
 * Name rather than the property name. Several wire keys use underscores that the property names
 * drop, such as notify_url, limit_pay, sub_appid, goods_tag and front_url. The constructor presets
 * version from AllinPayTradeUtil.AllpayVersion and signtype to "RSA". Every other string starts
 * null and trxamt starts at 0 until the caller assigns them. The class also carries
 * [Serializable], so serializers that work on fields see the private field names instead of the
 * DataMember keys.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    [Serializable]
    [DataContract]
    public class AllinPayUnitorderPayRequest
    {

        /// <summary>
        /// Each string field defaults to null. Whether a null member is written depends on the
        /// serializer, because no DataMember here sets EmitDefaultValue.
        /// </summary>
        private string orgid;

        [DataMember(Name = "orgid")]
        public string Orgid
        {
            get { return orgid; }
            set { orgid = value; }
        }

        private string cusid;

        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }

        private string appid;

        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        private string version;

        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        private Int64 trxamt;


        /// <summary>
        /// Unlike the query response, the amount is numeric. Left unset it stays 0, and that 0 is
        /// serialized like any other value.
        /// </summary>
        [DataMember(Name = "trxamt")]
        public Int64 Trxamt
        {
            get { return trxamt; }
            set { trxamt = value; }
        }

        /// <summary>
        /// 商户交易单号
        /// </summary>
        private string reqsn;


        /// <summary>
        /// Property with the same wire key as the query response's Reqsn, so the two can be matched
        /// on this value.
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return reqsn; }
            set { reqsn = value; }
        }

        /// <summary>
        /// 通联支付方式
        /// </summary>
        private string paytype;

        [DataMember(Name = "paytype")]
        public string Paytype
        {
            get { return paytype; }
            set { paytype = value; }
        }

        /// <summary>
        /// 随机字符串
        /// </summary>
        private string randomstr;

        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get { return randomstr; }
            set { randomstr = value; }
        }

        /// <summary>
        /// 订单描述
        /// </summary>
        private string body;

        [DataMember(Name = "body")]
        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        private string remark;

        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        /// <summary>
        /// 支付订单有效期
        /// </summary>
        private string validtime;

        [DataMember(Name = "validtime")]
        public string Validtime
        {
            get { return validtime; }
            set { validtime = value; }
        }
        private string acct;
        [DataMember(Name = "acct")]
        public string Acct
        {
            get { return acct; }
            set { acct = value; }
        }
        private string notifyurl;
        /// <summary>
        /// Wire key is notify_url, not notifyurl. Changing the Name here changes what the receiver
        /// sees, so keep it matching the receiver's expected key.
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string Notifyurl
        {
            get { return notifyurl; }
            set { notifyurl = value; }
        }

        private string limitpay;
        /// <summary>
        /// Written as limit_pay. The value is passed through as given.
        /// </summary>
        [DataMember(Name = "limit_pay")]
        public string Limitpay
        {
            get { return limitpay; }
            set { limitpay = value; }
        }
        private string subappid;
        [DataMember(Name = "sub_appid")]
        public string Subappid
        {
            get { return subappid; }
            set { subappid = value; }
        }
        private string goodstag;
        [DataMember(Name = "goods_tag")]
        public string Goodstag
        {
            get { return goodstag; }
            set { goodstag = value; }
        }
        private string benefitdetail;
        [DataMember(Name = "benefitdetail")]
        public string Benefitdetail
        {
            get { return benefitdetail; }
            set { benefitdetail = value; }
        }
        private string chnlstoreid;
        [DataMember(Name = "chnlstoreid")]
        public string Chnlstoreid
        {
            get { return chnlstoreid; }
            set { chnlstoreid = value; }
        }
        private string subbranch;
        [DataMember(Name = "subbranch")]
        public string Subbranch
        {
            get { return subbranch; }
            set { subbranch = value; }
        }
        private string extendparams;
        [DataMember(Name = "extendparams")]
        public string Extendparams
        {
            get { return extendparams; }
            set { extendparams = value; }
        }
        private string cusip;
        [DataMember(Name = "cusip")]
        public string Cusip
        {
            get { return cusip; }
            set { cusip = value; }
        }
        private string fronturl;
        [DataMember(Name = "front_url")]
        public string Fronturl
        {
            get { return fronturl; }
            set { fronturl = value; }
        }
        private string idno;
        [DataMember(Name = "idno")]
        public string Idno
        {
            get { return idno; }
            set { idno = value; }
        }
        private string truename;
        [DataMember(Name = "truename")]
        public string Truename
        {
            get { return truename; }
            set { truename = value; }
        }
        private string asinfo;
        [DataMember(Name = "asinfo")]
        public string Asinfo
        {
            get { return asinfo; }
            set { asinfo = value; }
        }
        private string fqnum;
        [DataMember(Name = "fqnum")]
        public string Fqnum
        {
            get { return fqnum; }
            set { fqnum = value; }
        }
        /// <summary>
        /// Preset to "RSA" by the constructor. A caller may overwrite it, and it should agree with
        /// however Sign is produced.
        /// </summary>
        private string signtype;
        [DataMember(Name = "signtype")]
        public string Signtype
        {
            get { return signtype; }
            set { signtype = value; }
        }
        private string sign;
        /// <summary>
        /// Holds whatever signature the caller assigns. This class never computes or checks it, so
        /// setting other fields after Sign leaves Sign unchanged.
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
        /// <summary>
        /// 终端固件信息
        /// </summary>
        private string terminfo;

        /// <summary>
        /// Terminal information is carried as one opaque string.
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
        private string operatorid;

        [DataMember(Name = "operatorid")]
        public string Operatorid
        {
            get { return operatorid; }
            set { operatorid = value; }
        }
        /// <summary>
        /// Presets the two values every request starts with. Other members are left for the caller
        /// to fill.
        /// </summary>
        public AllinPayUnitorderPayRequest()
        {
            // Read once when the object is built, so a later change to
            // AllinPayTradeUtil.AllpayVersion does not affect instances that already exist.
            version = AllinPayTradeUtil.AllpayVersion;
            signtype= "RSA";
        }
    }
}
