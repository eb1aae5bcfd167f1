/*
 * Describes the JSON request sent to the bank: a base request with the fields every call shares,
 * and a payment request adding the signing method, merchant names, order description, amount and
 * user id. The data-member names fix the exact JSON keys, including mixed-case ones such as
 * signAture. Defaults are filled in two steps: the base constructor runs first and sets the
 * encoding, SDK app id and currency, then the payment constructor sets the transaction type,
 * subtype, encryption method, signing method and certificate id. The signature, merchant and order
 * fields are left for the caller.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using tordenia.UmsService;
using log4net;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.HZBank
{
    [Serializable]
    [DataContract]
    public class HZBankRequest
    {
        /// <summary>
        /// 编码
        /// </summary>
        [DataMember(Name = "encoding")]
        public string Encoding
        {
            get;
            set;
        }

        /// <summary>
        /// appid
        /// </summary>
        [DataMember(Name = "sdkAppId")]
        public string SdkAppId
        {
            get;
            set;
        }

        /// <summary>
        /// 证书Id
        /// </summary>
        [DataMember(Name = "certId")]
        public string CertId
        {
            get;
            set;
        }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "signAture")]
        public string SignAture
        {
            get;
            set;
        }
        /// <summary>
        /// 交易类型（交易方式，1000-银联管家支付类交易；2000-银联管家代收付类交易；3000-银联管家账户类交易；4000-银联管家特殊业务类）
        /// </summary>
        [DataMember(Name = "txnType")]
        public string TxnType
        {
            get;
            set;
        }
        /// <summary>
        /// 交易子类型（交易业务类型，000008-消费交易；000015-退货交易；000006-订单查询）
        /// </summary>
        [DataMember(Name = "txnSubType")]
        public string TxnSubType
        {
            get;
            set;
        }
        /// <summary>
        /// 敏感信息加密方式(01-AES(自改有实体)；02-DES(自改有实体)；03-3DES(自改有实体)；04-SM4(强制：账号、银行名称、姓名、个人证件号)；05-DES(官方版本))
        /// </summary>
        [DataMember(Name = "aesWay")]
        public string AesWay
        {
            get;
            set;
        }
        /// <summary>
        /// 互生系统报单中心互生号,格式为12位数字
        /// </summary>
        [DataMember(Name = "merId")]
        public string MerId
        {
            get;
            set;
        }
        /// <summary>
        /// 二级商户号，可填商户自定义商户编号
        /// </summary>
        [DataMember(Name = "secMerId")]
        public string SecMerId
        {
            get;
            set;
        }
        /// <summary>
        /// 后台通知地址，后台异步接收交易结果通知
        /// </summary>
        [DataMember(Name = "backEndUrl")]
        public string BackEndUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 商户订单号,自行生成，长度6位数字 + 字母符合网联规范、按天生成、在调用方或直连方业务系统中唯一
        /// </summary>
        [DataMember(Name = "txnOrderId")]
        public string TxnOrderId
        {
            get;
            set;
        }
        /// <summary>
        /// Has no default and no format check here, so the caller supplies the order time string.
        /// </summary>
        [DataMember(Name = "txnOrderTime")]
        public string TxnOrderTime
        {
            get;
            set;
        }
        /// <summary>
        /// 交易币种无需加密，156-人民币，固定位数4位
        /// </summary>
        [DataMember(Name = "txnCcyType")]
        public string TxnCcyType
        {
            get;
            set;
        }
        /// <summary>
        /// Sets defaults only. Every other member stays null until a caller assigns it, so a bare
        /// instance lacks the merchant and order fields.
        /// </summary>
        public HZBankRequest()
        {
            Encoding = "UTF-8";
            SdkAppId = "201701";
            TxnCcyType = "156";
        }
    }

    [Serializable]
    [DataContract]
    public class HZBankPayRequest : HZBankRequest
    {

        /// <summary>
        /// 签名方法(01-RSA)，必须
        /// </summary>
        [DataMember(Name = "signMethod")]
        public string SignMethod
        {
            get;
            set;
        }
        /// <summary>
        /// 网联商户名，即在网联注册的商户名称。
        /// </summary>
        [DataMember(Name = "merName")]
        public string MerName
        {
            get;
            set;
        }
        /// <summary>
        /// 终端商户名
        /// </summary>
        [DataMember(Name = "secMerName")]
        public string SecMerName
        {
            get;
            set;
        }
        /// <summary>
        /// 交易订单描述。
        /// </summary>
        [DataMember(Name = "txnOrderBody")]
        public string TxnOrderBody
        {
            get;
            set;
        }
        /// <summary>
        /// 订单总价（微信支付金额为分）
        /// </summary>
        [DataMember(Name = "txnAmt")]
        public string TxnAmt
        {
            // Held as a string, so the caller must convert the amount into the expected unit and
            // text form before sending; nothing here checks it.
            get;
            set;
        }
        /// <summary>
        /// 商户会员编号,可传手机号，商户作为会员风控线索之一
        /// </summary>
        [DataMember(Name = "txnUserId")]
        public string TxnUserId
        {
            get;
            set;
        }

        /// <summary>
        /// Runs after the base constructor, so Encoding, SdkAppId and TxnCcyType are already set.
        /// It then fills TxnType and TxnSubType, which the base leaves null, plus the payment-only
        /// constants.
        /// </summary>
        public HZBankPayRequest()
        {
            TxnType = "1000";
            TxnSubType = "100008";
            AesWay = "04";
            SignMethod = "01";
            // The certificate id is fixed here, but SignAture is still unset and must be produced
            // once all the fields it covers are final.
            CertId = "17010100001";
        }
    }
}
