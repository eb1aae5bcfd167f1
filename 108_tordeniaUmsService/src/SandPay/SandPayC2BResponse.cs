/*
 * Maps the JSON object carried in the Data string of the gateway reply to the QR code request;
 * GetQrcode parses Data into this type a second time. Each DataMember Name gives the snake_case
 * JSON key, such as sub_code for SubCode and qr_code for QrCode. So renaming a property leaves
 * parsing intact, while changing a Name breaks it. GetQrcode reads only SubCode and QrCode, and a
 * FAILED sub code or an empty QrCode turns the call into code 511.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    #region SandPayC2B响应 Data属性日志实体类
    [Serializable]
    [DataContract]
    public class SandPayC2BResponse
    {
        /// <summary>
        /// Each private field backs exactly one property. Under DataContract rules only members
        /// marked DataMember are mapped, so these fields are filled and read only through their
        /// properties.
        /// </summary>
        private string subCode;
        private string subMsg;
        private string qrCode;
        private string bankWay;
        private string outOrderNo;
        private string platTrxNo;
        private string bankOrderNo;
        private string bankTrxNo;
        private string reqReserved;

        /// <summary>
        /// 业务响应码
        /// </summary>
        [DataMember(Name = "sub_code")]
        public string SubCode
        {
            // A value of FAILED here makes GetQrcode report 511.
            get
            {
                return subCode;
            }
            set
            {
                subCode = value;
            }
        }

        /// <summary>
        /// 业务响应信息
        /// </summary>
        [DataMember(Name = "sub_msg")]
        public string SubMsg
        {
            get
            {
                return subMsg;
            }
            set
            {
                subMsg = value;
            }
        }

        /// <summary>
        /// 二维码图片字符串
        /// </summary>
        [DataMember(Name = "qr_code")]
        public string QrCode
        {
            // A missing or empty value also makes GetQrcode report 511, whatever SubCode holds.
            get
            {
                return qrCode;
            }
            set
            {
                qrCode = value;
            }
        }

        /// <summary>
        /// 交易方式
        /// </summary>
        [DataMember(Name = "bank_way")]
        public string BankWay
        {
            get
            {
                return bankWay;
            }
            set
            {
                bankWay = value;
            }
        }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo
        {
            get
            {
                return outOrderNo;
            }
            set
            {
                outOrderNo = value;
            }
        }

        /// <summary>
        /// 杉德支付平台交易号(网关)
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo
        {
            get
            {
                return platTrxNo;
            }
            set
            {
                platTrxNo = value;
            }
        }

        /// <summary>
        /// 渠道返回的支付订单号
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo
        {
            get
            {
                return bankOrderNo;
            }
            set
            {
                bankOrderNo = value;
            }
        }

        /// <summary>
        /// 渠道返回流水信息
        /// </summary>
        [DataMember(Name = "bank_trx_no")]
        public string BankTrxNo
        {
            get
            {
                return bankTrxNo;
            }
            set
            {
                bankTrxNo = value;
            }
        }

        /// <summary>
        /// 商户预留信息
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved
        {
            get
            {
                return reqReserved;
            }
            set
            {
                reqReserved = value;
            }
        }
    }
    #endregion
}
