/*
 * Base data contract for a payment notification: a return code and message, then the order, card,
 * merchant and amount details, each as a string under its snake_case wire key. The derived
 * ICBCB2CNotifyRequest reuses all of these and adds its own fields. Only return_code and
 * return_msg keep the default EmitDefaultValue, so they are written even when null, while every
 * other member is omitted from output when null. No member is required, so a sparse notification
 * still deserializes with the missing values left null.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    [Serializable]
    [DataContract]
    public class ICBCC2BNotifyRequests
    {
        private string return_code;
        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "return_code")]
        public string ReturnCode
        {
            get { return return_code; }
            set { this.return_code = value; }
        }

        private string return_msg;
        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "return_msg")]
        public string ReturnMsg
        {
            get { return return_msg; }
            set { this.return_msg = value; }
        }

        /// <summary>
        /// Nothing here records or compares MsgId values; repeat detection depends on the code that
        /// handles the notification keeping track of them.
        /// </summary>
        private string msg_id;
        /// <summary>
        /// 通知流水, 对同一次支付内容签名相同。商户应该把通知流水号相同的，看作同一次请求重复接收
        /// </summary>
        [DataMember(Name = "msg_id", EmitDefaultValue = false, IsRequired = false)]
        public string MsgId
        {
            get { return msg_id; }
            set { this.msg_id = value; }
        }

        private string cust_id;
        /// <summary>
        /// 登录名
        /// </summary>
        [DataMember(Name = "cust_id", EmitDefaultValue = false, IsRequired = false)]
        public string CustId
        {
            get { return cust_id; }
            set { this.cust_id = value; }
        }

        /// <summary>
        /// The C# name CrdNo differs from the wire key card_no, so code refers to CrdNo while the
        /// payload and the serialized form use card_no.
        /// </summary>
        private string card_no;   
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name ="card_no", EmitDefaultValue =false,IsRequired =false)]
        public string CrdNo
        {
            get { return card_no;  }
            set { this.card_no = value;  }
        }

        private string mer_id;
        ///<summary>
        ///商户号
        /// </summary>
        [DataMember(Name = "mer_id", EmitDefaultValue = false, IsRequired = false)]
        public string MerId
        {
            get { return mer_id; }
            set { this.mer_id = value; }
        }

        /// <summary>
        /// All amount fields are strings and the class does no arithmetic, so no sum across total,
        /// point, coupon, discount and payment amounts is checked; a caller that needs such a check
        /// must parse each value first.
        /// </summary>
        private string total_amt;
        ///<summary>
        ///订单总金额
        /// </summary>
        [DataMember(Name = "total_amt", EmitDefaultValue = false, IsRequired = false)]
        public string TotalAmt
        {
            get { return total_amt; }
            set { this.total_amt = value; }
        }

        private string point_amt;
        ///<summary>
        ///使用积分总金额
        /// </summary>
        [DataMember(Name = "point_amt", EmitDefaultValue = false, IsRequired = false)]
        public string PointAmt
        {
            get { return point_amt; }
            set { this.point_amt = value; }
        }

        private string ecoupon_amt;
        ///<summary>
        ///使用电子现金总金额
        /// </summary>
        [DataMember(Name = "ecoupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string EcouponAmt
        {
            get { return ecoupon_amt; }
            set { this.ecoupon_amt = value; }
        }

        private string mer_disc_amt;
        ///<summary>
        ///商户优惠金额
        /// </summary>
        [DataMember(Name = "mer_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string MerDiscAmt
        {
            get { return mer_disc_amt; }
            set { this.mer_disc_amt = value; }
        }

        /// <summary>
        /// Property AouponAmt maps the wire key coupon_amt; renaming the property would change no
        /// wire format, but changing the DataMember name would stop this value from being read.
        /// </summary>
        private string coupon_amt;
        ///<summary>
        ///使用行内卡券支付的总金额
        /// </summary>
        [DataMember(Name = "coupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string  AouponAmt
        {
            get { return coupon_amt; }
            set { this.coupon_amt = value; }
        }

        private string bank_disc_amt;
        ///<summary>
        ///银行优惠金额
        /// </summary>
        [DataMember(Name = "bank_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string BankDiscAmt
        {
            get { return bank_disc_amt; }
            set { this.bank_disc_amt = value; }
        }

        private string payment_amt;
        ///<summary>
        ///使用工行卡实际支付总金额
        /// </summary>
        [DataMember(Name = "payment_amt", EmitDefaultValue = false, IsRequired = false)]
        public string PaymentAmt
        {
            get { return payment_amt; }
            set { this.payment_amt = value; }
        } 

        /// <summary>
        /// The two order numbers that follow are independent strings; matching a notification to a
        /// local order has to pick OutTradeNo or OrderId deliberately, since nothing links them
        /// here.
        /// </summary>
        private string out_trade_no;
        ///<summary>
        ///商户订单号
        /// </summary>
        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo
        {
            get { return out_trade_no; }
            set { this.out_trade_no = value; }
        }

        private string order_id;
        ///<summary>
        ///工行订单号
        /// </summary>
        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId
        {
            get { return order_id; }
            set { this.order_id = value; }
        }

        /// <summary>
        /// Payment time arrives as text in whatever format the sender uses; no parsing into a
        /// DateTime is done here.
        /// </summary>
        private string pay_time;
        ///<summary>
        ///成功支付时间
        /// </summary>
        [DataMember(Name = "pay_time", EmitDefaultValue = false, IsRequired = false)]
        public string PayTime
        {
            get { return pay_time; }
            set { this.pay_time = value; }
        }

        /// <summary>
        /// Total discount stays separate from MerDiscAmt and BankDiscAmt; this class does not
        /// derive it from them or compare it with their sum.
        /// </summary>
        private string total_disc_amt;
        ///<summary>
        ///优惠总金额
        /// </summary>

        [DataMember(Name = "total_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string TotalDiscAmt
        {
            get { return total_disc_amt; }
            set { this.total_disc_amt = value; }
        }

        /// <summary>
        /// Attach is passed through untouched, and is null whenever the key is absent from the
        /// notification.
        /// </summary>
        private string attach;
        ///<summary>
        ///附加信息
        /// </summary>
        [DataMember(Name = "attach", EmitDefaultValue = false, IsRequired = false)]
        public string Attach
        {
            get { return attach; }
            set { this.attach = value; }
        }
    }
}
