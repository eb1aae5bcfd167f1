/*
 * Holds a refund response as a data contract, mapping each camelCase wire key to a PascalCase
 * string property of the same name. Nothing is parsed or validated: amounts, dates, times and
 * nested details all stay as raw text. Since no DataMember sets EmitDefaultValue to false,
 * serializing an instance writes every member, null values included, and since none sets
 * IsRequired, any key absent from the payload simply leaves its property null.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    [Serializable]
    [DataContract]
    public class CmbMchordersRefundResponse
    {
        /// <summary>
        /// The error description and the refund fields sit side by side, so a reader has to decide
        /// from the content which of them apply to a given response; the class itself does not mark
        /// success or failure.
        /// </summary>
        private string errDescription;

        /// <summary>
        /// 错误描述
        /// </summary>
        [DataMember(Name = "errDescription")]
        public string ErrDescription
        {
            get
            {
                return errDescription;
            }
            set
            {
                this.errDescription = value;
            }
        }

        private string cmbOrderId;

        /// <summary>
        /// 招行订单号
        /// </summary>
        [DataMember(Name = "cmbOrderId")]
        public string CmbOrderId
        {
            get
            {
                return cmbOrderId;
            }
            set
            {
                this.cmbOrderId = value;
            }
        }

        /// <summary>
        /// Refund amount as text; comparing it with RefundDscAmt or any original amount needs the
        /// caller to parse both, since no numeric type is used here.
        /// </summary>
        private string refundAmt;

        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "refundAmt")]
        public string RefundAmt
        {
            get
            {
                return refundAmt;
            }
            set
            {
                this.refundAmt = value;
            }
        }

        private string refundDscAmt;
        /// <summary>
        /// 退款优惠金额
        /// </summary>
        [DataMember(Name = "refundDscAmt")]
        public string RefundDscAmt
        {
            get
            {
                return refundDscAmt;
            }
            set
            {
                this.refundDscAmt = value;
            }
        }

        /// <summary>
        /// Coupon information is a single string, so any structured content inside it stays
        /// unparsed until a caller decodes it.
        /// </summary>
        private string couponInfo;
        /// <summary>
        /// 卡券信息
        /// </summary>
        [DataMember(Name = "couponInfo")]
        public string CouponInfo
        {
            get
            {
                return couponInfo;
            }
            set
            {
                this.couponInfo = value;
            }
        }

        private string issAddnData;
        /// <summary>
        /// 银联发卡机构信息
        /// </summary>
        [DataMember(Name = "issAddnData")]
        public string IssAddnData
        {
            get
            {
                return issAddnData;
            }
            set
            {
                this.issAddnData = value;
            }
        }

        /// <summary>
        /// Refund details likewise arrive as one string and are not split into items by this class.
        /// </summary>
        private string refundDetail;
        /// <summary>
        /// 退款明细
        /// </summary>
        [DataMember(Name = "refundDetail")]
        public string RefundDetail
        {
            get
            {
                return refundDetail;
            }
            set
            {
                this.refundDetail = value;
            }
        }

        private string thirdOrderId;
        /// <summary>
        /// 三方机构交易退款号
        /// </summary>
        [DataMember(Name = "thirdOrderId")]
        public string ThirdOrderId
        {
            get
            {
                return thirdOrderId;
            }
            set
            {
                this.thirdOrderId = value;
            }
        }

        /// <summary>
        /// Refund state is passed through as received, with no set of allowed values enforced, so
        /// mapping its codes to outcomes belongs to the caller.
        /// </summary>
        private string refundState;
        /// <summary>
        /// 退款处理状态
        /// </summary>
        [DataMember(Name = "refundState")]
        public string RefundState
        {
            get
            {
                return refundState;
            }
            set
            {
                this.refundState = value;
            }
        }

        private string txnTime;
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember(Name = "txnTime")]
        public string TxnTime
        {
            get
            {
                return txnTime;
            }
            set
            {
                this.txnTime = value;
            }
        }

        /// <summary>
        /// The original payment's completion date and time come as two separate strings, so
        /// combining them into one moment, and reading their format, is left to the caller.
        /// </summary>
        private string endDate;
        /// <summary>
        /// 原交易支付完成日期
        /// </summary>
        [DataMember(Name = "endDate")]
        public string EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                this.endDate = value;
            }
        }

        private string endTime;
        /// <summary>
        /// 原交易支付完成时间
        /// </summary>
        [DataMember(Name = "endTime")]
        public string EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        /// <summary>
        /// Kept whole as one string, like couponInfo and refundDetail, so any nested response
        /// inside it is not deserialized into its own type.
        /// </summary>
        private string contractRefundResp;
        /// <summary>
        /// 签约协议退款响应
        /// </summary>
        [DataMember(Name = "contractRefundResp")]
        public string ContractRefundResp
        {
            get
            {
                return contractRefundResp;
            }
            set
            {
                this.contractRefundResp = value;
            }
        }
    }
}
