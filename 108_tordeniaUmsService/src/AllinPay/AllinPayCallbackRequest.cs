/*
 * Holds the fields of a payment notification posted back by the AllinPay platform. DataContract
 * names such as "trxstatus" and "trxamt" map the wire keys to properties, and each property only
 * reads and writes a private backing field. The type has no logic of its own: it does not parse
 * dates or amounts, check status codes or verify Sign, so any code that reads it must do those
 * steps itself. Every property is a string except Trxamt, which is a long, so a trxamt that is not
 * a whole number cannot be held by it.
 */
using tordenia.UmsService;
using System.Runtime.Serialization;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 通联支付平台回调请求
    /// </summary>
    [DataContract]
    public class AllinPayCallbackRequest
    {
        /// <summary>
        /// Backing fields, one per property. They carry no DataMember attribute, so contract
        /// serializers move the wire values through the properties. Each field stays null when its
        /// key is absent, except _trxamt, which stays at 0.
        /// </summary>
        private string _appid;
        private string _outtrxid;
        private string _trxcode;
        private string _trxid;
        private string _initamt;
        private long _trxamt;
        private string _trxdate;
        private string _paytime;
        private string _chnltrxid;
        private string _trxstatus;
        private string _cusid;
        private string _termno;
        private string _termbatchid;
        private string _termtraceno;
        private string _termauthno;
        private string _termrefnum;
        private string _trxreserved;
        private string _srctrxid;
        private string _cusorderid;
        private string _acct;
        private string _fee;
        private string _signtype;
        private string _cmid;
        private string _chnlid;
        private string _chnldata;
        private string _accttype;
        private string _sign;
        /// <summary>
        ///APPID
        ///开通服务分配的APPID，是钱包订单的唯一标识
        ///string，32
        ///1308239467
        /// </summary>
        [DataMember(Name= "appid")]
        public string Appid
        {
            // The wire key comes from DataMember Name, not from the property name. Renaming the
            // property keeps the mapping, but changing Name breaks it for every incoming callback.
            get { return _appid; }
            set { _appid = value; }
        }
        /// <summary>
        ///交易接收方流水号 
        ///交易发起方流水号，不超过32位与服务分配的APPID联合唯一，通过该流水号用户和商户可以查询到对应的交易订单，用于对账使用
        ///string，32
        ///201603041114234969761
        /// </summary>
        [DataMember(Name = "outtrxid")]
        public string Outtrxid
        {
            get { return _outtrxid; }
            set { _outtrxid = value; }
        }
        /// <summary>
        ///交易码
        ///固定取值“VSP501”
        ///string，6
        ///VSP501
        /// </summary>
        [DataMember(Name = "trxcode")]
        public string Trxcode
        {
            get { return _trxcode; }
            set { _trxcode = value; }
        }
        /// <summary>
        ///平台交易流水号
        ///支付平台的流水号，分配规则待定
        ///string，32
        ///1051303492103119181
        /// </summary>
        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return _trxid; }
            set { _trxid = value; }
        }
        /// <summary>
        ///原始交易金额
        ///原始金额是交易发起方提交的交易金额，交易金额是真实支付成功金额。如果可获取到优惠信息，则交易金额=原始交易金额-优惠的变动金额以分为单位
        ///string，16
        ///1000
        /// </summary>
        [DataMember(Name = "initamt")]
        public string Initamt
        {
            // Initamt is text while Trxamt is a number, both in fen, so Initamt must be parsed
            // before the two are compared. For example, initamt "1000" with a 100 fen discount
            // gives trxamt 900, so a gap between them reflects the discount.
            get { return _initamt; }
            set { _initamt = value; }
        }
        /// <summary>
        ///交易金额
        ///以分为单位
        ///string，16
        ///1000
        /// </summary>
        [DataMember(Name = "trxamt")]
        public long Trxamt
        {
            // This is the only numeric member: a long count of fen, so 1000 here is 10 yuan.
            // Divide by 100 to compare it with the yuan-based double amounts in the SandPay types.
            get { return _trxamt; }
            set { _trxamt = value; }
        }
        /// <summary>
        ///交易日期
        ///yyyyMMdd
        ///string，8
        ///20160304
        /// </summary>
        [DataMember(Name = "trxdate")]
        public string Trxdate
        {
            // Kept as raw text. Parsing needs the exact yyyyMMdd pattern here and yyyyMMddHHmmss
            // for Paytime, since neither value has separators or a time zone.
            get { return _trxdate; }
            set { _trxdate = value; }
        }
        /// <summary>
        ///交易时间
        ///yyyyMMddHHmmss
        ///string，14
        ///20160304111508
        /// </summary>
        [DataMember(Name = "paytime")]
        public string Paytime
        {
            get { return _paytime; }
            set { _paytime = value; }
        }
        /// <summary>
        ///渠道交易流水号
        ///通联提供渠道应答的渠道交易流水号
        ///string，32
        ///3610005693032640456
        /// </summary>
        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid
        {
            get { return _chnltrxid; }
            set { _chnltrxid = value; }
        }
        /// <summary>
        ///交易状态：  SUCCESS：成功  FAILED：失败  INPROGRESS：处理中  WAITBUYERPAY：等待付款  REVOKED：已撤销  REFUNDED：已退款  UNKNOW：未知状态（需要调用交易状态查询接口查询）  PAYERROR：支付失败 未支付、支付中返回
        /// </summary>
        [DataMember(Name = "trxstatus")]
        public string Trxstatus
        {
            // Status values are free strings, not an enum, so checks must match the listed codes
            // exactly, including UNKNOW as written. Only UNKNOW is marked as needing a follow-up
            // status query.
            get { return _trxstatus; }
            set { _trxstatus = value; }
        }
        /// <summary>
        ///客户号
        ///5位数字
        ///string，
        ///12345
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return _cusid; }
            set { _cusid = value; }
        }
        /// <summary>
        ///终端号
        ///商户申请接入支付渠道的终端号，应不重复，商户端需要保存终端号与商户信息的对应关系。
        ///string，8
        ///00000001
        /// </summary>
        [DataMember(Name = "termno")]
        public string Termno
        {
            get { return _termno; }
            set { _termno = value; }
        }
        /// <summary>
        ///终端批次号  
        ///批次号通常为交易日期，格式为yyyyMMdd。
        ///string，8
        ///20151015
        /// </summary>
        [DataMember(Name = "termbatchid")]
        public string Termbatchid
        {
            get { return _termbatchid; }
            set { _termbatchid = value; }
        }
        /// <summary>
        ///POS终端流水号 
        ///由终端生成的顺序递增的流水号 
        ///string，6
        ///001201
        /// </summary>
        [DataMember(Name = "termtraceno")]
        public string Termtraceno
        {
            get { return _termtraceno; }
            set { _termtraceno = value; }
        }
        /// <summary>
        ///终端授权号
        ///支付渠道提供的授权号；微信、支付宝为空、
        ///string，128
        ///850062
        /// </summary>
        [DataMember(Name = "termauthno")]
        public string Termauthno
        {
            get { return _termauthno; }
            set { _termauthno = value; }
        }
        /// <summary>
        ///02：表示接收通知请求
        /// </summary>
        [DataMember(Name = "termrefnum")]
        public string Termrefnum
        {
            get { return _termrefnum; }
            set { _termrefnum = value; }
        }
        /// <summary>
        ///交易保留域  
        ///用于透传商户系统一些交易信息和其地支付系统的信息。如支付宝回传buyer_id。
        ///string，128
        ///{buyer_id:2088000000000000}
        /// </summary>
        [DataMember(Name = "trxreserved")]
        public string Trxreserved
        {
            // Passed through as one string even when it holds structured text like the buyer_id
            // example; nothing here parses it.
            get { return _trxreserved; }
            set { _trxreserved = value; }
        }
        /// <summary>
        ///对应撤销或退款业务的原交易流水号。
        ///string，32
        /// </summary>
        [DataMember(Name = "srctrxid")]
        public string Srctrxid
        {
            get { return _srctrxid; }
            set { _srctrxid = value; }
        }
        /// <summary>
        ///原交易请求的cusorderid
        ///string，32
        /// </summary>
        [DataMember(Name = "cusorderid")]
        public string Cusorderid
        {
            get { return _cusorderid; }
            set { _cusorderid = value; }
        }
        /// <summary>
        ///付款方银行卡号
        ///只返回后6位
        ///string，64
        ///4***********3435
        /// </summary>
        [DataMember(Name = "acct")]
        public string Acct
        {
            // Only a masked card number arrives, so it cannot identify a payer on its own or be
            // matched against a full card number.
            get { return _acct; }
            set { _acct = value; }
        }
        /// <summary>
        ///渠道手续费
        ///通联提供的渠道手续费 直连为交易返回的interfee。间连为通知返回的signfee
        ///string，32
        ///10
        /// </summary>
        [DataMember(Name = "fee")]
        public string Fee
        {
            // Stored as text with no unit given here; convert it before doing any arithmetic.
            get { return _fee; }
            set { _fee = value; }
        }
        /// <summary>
        ///签名方式 只支持 RSA
        ///string，4
        ///RSA
        /// </summary>
        [DataMember(Name = "signtype")]
        public string Signtype
        {
            get { return _signtype; }
            set { _signtype = value; }
        }
        /// <summary>
        ///商家号
        ///商户提交的商家号,不超过15位数字，一个大商家的商家号(cusid)，可以有多个支付渠道。与支付渠道相关。
        ///string，15
        ///888888897760277
        /// </summary>
        [DataMember(Name = "cmid")]
        public string Cmid
        {
            get { return _cmid; }
            set { _cmid = value; }
        }
        /// <summary>
        ///渠道类型
        ///参考附录A渠道编号，代表一个具体的支付渠道。
        ///string，4
        ///2008
        /// </summary>
        [DataMember(Name = "chnlid")]
        public string Chnlid
        {
            get { return _chnlid; }
            set { _chnlid = value; }
        }
        /// <summary>
        ///渠道响应码 
        ///为空表示未经过渠道请求流程
        ///string，16
        ///0000000
        /// </summary>
        [DataMember(Name = "chnldata")]
        public string Chnldata
        {
            // Null or empty here marks a transaction that never went through the channel, so an
            // empty value should not be read as a failure code.
            get { return _chnldata; }
            set { _chnldata = value; }
        }
        /// <summary>
        ///账户类型  1：借记账户  2：贷记账户  3：未知类型
        /// </summary>
        [DataMember(Name = "accttype")]
        public string Accttype
        {
            // The account type codes "1", "2" and "3" arrive as text and must be compared as
            // strings.
            get { return _accttype; }
            set { _accttype = value; }
        }
        /// <summary>
        ///响应参数签名
        ///对所有响应参数进行签名，签名方式：通联-->商户，使用通联RSA私钥进行签名；详情见4.11
        ///string，512
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            // Holds the RSA signature as received, and this class never checks it. Because the
            // signature covers the other response parameters, any field changed after binding no
            // longer matches it.
            get { return _sign; }
            set { _sign = value; }
        }
    }
}
