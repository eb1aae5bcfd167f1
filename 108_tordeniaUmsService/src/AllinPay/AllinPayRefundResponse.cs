/*
 * Holds an AllinPay offline refund reply as a data contract: each PascalCase property is backed by
 * a private field and mapped to the lowercase key the reply uses, so "retcode" fills Retcode and
 * "trxstatus" fills Trxstatus. No member is marked required, so a key absent from the reply leaves
 * its property null. The class has no logic of its own; it only carries values as strings.
 */
using System;
using System.Runtime.Serialization;
using tordenia.UmsService.UmsParking;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 通联线下退款响应报文对象定义
    /// </summary>
    [DataContractAttribute(Name = "AllinPayRefundResponse")]
    [Serializable]
    public class AllinPayRefundResponse
    {
        /// <summary>
        /// Parameterless constructor leaves every property null until each one is assigned or
        /// filled by a serializer.
        /// </summary>
        public AllinPayRefundResponse()
        {
        }

        /// <summary>
        /// AllinPayRefundResponse
        /// </summary>
        /// <param name="respCode"></param>
        /// <param name="respMsg"></param>
        public AllinPayRefundResponse(string respCode, string respMsg)
        {
            // Only the code and message are set here; every other property, including Trxstatus
            // and Sign, stays null, so a response built this way carries no refund status or
            // signature.
            this.Retcode = respCode;
            this.Retmsg = respMsg;
        }

        /// <summary>
        /// The explicit null initializers here and below equal the CLR default, so an object read
        /// back by a serializer that skips constructors ends up in the same state as one built with
        /// new.
        /// </summary>
        private string _retcode = null;

        /// <summary>
        /// 返回码 表示退款请求是否成功受理，并不代表退款是否成功
        /// </summary>
        [DataMember(Name = "retcode")]
        public string Retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private string _retmsg = null;

        /// <summary>
        /// 返回码信息
        /// </summary>
        [DataMember(Name = "retmsg")]
        public string Retmsg
        {
            get { return _retmsg; }
            set { _retmsg = value; }
        }

        private string _cusid = null;

        /// <summary>
        /// 收银员号，业务平台的客户号
        /// </summary>
        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return _cusid; }
            set { _cusid = value; }
        }

        private string _appid = null;

        /// <summary>
        /// APP ID
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return _appid; }
            set { _appid = value; }
        }

        /// <summary>
        /// Trxid and Reqsn are both kept because the reply may name the refund by either one;
        /// either of them can be null.
        /// </summary>
        private string _trxid = null;

        /// <summary>
        /// 退款系统平台交易订单号
        /// </summary>
        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return _trxid; }
            set { _trxid = value; }
        }

        private string _reqsn = null;

        /// <summary>
        /// 退款系统商户请求订单号，和退款系统平台交易订单号二选一
        /// </summary>
        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return _reqsn; }
            set { _reqsn = value; }
        }

        private string _trxstatus = null;

        /// <summary>
        /// 退款状态   返回码为0 时返回退款状态。退款状态分为：0000(退款成功) 1999(退款中)  2000(等待退款) 3014(退款失败)
        /// </summary>
        [DataMember(Name = "trxstatus")]
        public string Trxstatus
        {
            // Kept as a string, so a status such as 0000 keeps its leading zeros and is compared
            // as text; as an int it would collapse to 0.
            get { return _trxstatus; }
            set { _trxstatus = value; }
        }

        private string _fintime = null;

        /// <summary>
        /// 系统完成时间 （优先以银联系统接受到退款受理完成时间为准）
        /// </summary>
        [DataMember(Name = "fintime")]
        public string Fintime
        {
            get { return _fintime; }
            set { _fintime = value; }
        }

        private string _errmsg = null;

        /// <summary>
        /// 错误信息；当返回码为第三方银行/第三方平台返回码时，返回银行/第三方平台返回的错误信息
        /// </summary>
        [DataMember(Name = "errmsg")]
        public string Errmsg
        {
            get { return _errmsg; }
            set { _errmsg = value; }
        }

        private string _fee = null;

        /// <summary>
        /// 订单手续费，由于退款受理失败和退款条件暂时不支持，固定返回格式：fee=0；
        /// </summary>
        [DataMember(Name = "fee")]
        public string Fee
        {
            get { return _fee; }
            set { _fee = value; }
        }

        private string _trxcode = null;

        /// <summary>
        /// 交易应答码，业务应答码，同返回码，不建议使用
        /// </summary>
        [DataMember(Name = "trxcode")]
        public string Trxcode
        {
            get { return _trxcode; }
            set { _trxcode = value; }
        }

        private string _randomstr = null;

        /// <summary>
        /// 随机字符串，作为签名字符串必需，这这透传请求的随机字符串，例如hlj35kms
        /// </summary>
        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get { return _randomstr; }
            set { _randomstr = value; }
        }

        private string _chnltrxid;

        /// <summary>
        /// 渠道交易号
        /// </summary>
        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid
        {
            get { return _chnltrxid; }
            set { _chnltrxid = value; }
        }


        /// <summary>
        /// Sign is carried exactly as received; nothing in this class computes or checks it.
        /// </summary>
        private string _sign;

        /// <summary>
        /// 签名字符串
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
    }
}
