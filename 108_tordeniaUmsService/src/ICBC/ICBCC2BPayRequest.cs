/*
 * Carries the fields of an ICBC C2B payment request as a data contract. Every value is a string,
 * and each DataMember sets a snake_case wire name. Three members get defaults from their field
 * initializers (pay_expire, notify_flag and tporder_create_ip), so callers set them only to
 * override. store_code and sp_flag are left out of the output when null; every other member is
 * written even when null. [Serializable] lets field-based formatters copy the private backing
 * fields directly.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    [Serializable]
    [DataContract]
    public class ICBCC2BPayRequest
    {
        /// <summary>
        /// Merchant identifier, sent as mer_id. No check is made here, so a null value is written
        /// out as null.
        /// </summary>
        private string _merId;
        [DataMember(Name = "mer_id")]
        public string MerId
        {
            get
            {
                return _merId;
            }
            set
            {
                _merId = value;
            }
        }

        private string _storeCode;
        [DataMember(Name = "store_code", EmitDefaultValue = false, IsRequired = false)]
        public string StoreCode
        {
            get
            {
                return _storeCode;
            }
            set
            {
                _storeCode = value;
            }
        }

        private string _outTradeNo;
        [DataMember(Name = "out_trade_no")]
        public string OutTradeNo
        {
            get
            {
                return _outTradeNo;
            }
            set
            {
                _outTradeNo = value;
            }
        }

        /// <summary>
        /// The amount travels as text, so its format is whatever the caller puts in. Nothing here
        /// parses or validates it.
        /// </summary>
        private string _orderAmt;
        [DataMember(Name = "order_amt")]
        public string OrderAmt
        {
            get
            {
                return _orderAmt;
            }
            set
            {
                _orderAmt = value;
            }
        }
        private string _tradeDate;
        [DataMember(Name = "trade_date")]
        public string TradeDate
        {
            get
            {
                return _tradeDate;
            }
            set
            {
                _tradeDate = value;
            }
        }

        private string _tradeTime;
        [DataMember(Name = "trade_time")]
        public string TradeTime
        {
            get
            {
                return _tradeTime;
            }
            set
            {
                _tradeTime = value;
            }
        }
        private string _attach;
        [DataMember(Name = "attach")]
        public string Attach
        {
            get
            {
                return _attach;
            }
            set
            {
                _attach = value;
            }
        }

        /// <summary>
        /// Field initializers run only when a constructor builds the object. The data-contract
        /// serializer builds objects without one, so a deserialized request that lacks pay_expire
        /// holds null here rather than "3600".
        /// </summary>
        private string _payExpire = "3600";
        /// <summary>
        /// 第三方订单支付有效时长
        /// </summary>
        [DataMember(Name = "pay_expire")]
        public string PayExpire
        {
            get
            {
                return _payExpire;
            }
            set
            {
                _payExpire = value;
            }
        }

        /// <summary>
        /// Starts as "1" for objects created with new; the same deserialization rule as pay_expire
        /// applies.
        /// </summary>
        private string _notifyFlag = "1";
        [DataMember(Name = "notify_flag")]
        public string NotifyFlag
        {
            get
            {
                return _notifyFlag;
            }
            set
            {
                _notifyFlag = value;
            }
        }

        private string _notifyUrl;
        [DataMember(Name = "notify_url")]
        public string NotifyUrl
        {
            get
            {
                return _notifyUrl;
            }
            set
            {
                _notifyUrl = value;
            }
        }
        /// <summary>
        /// 创建订单的终端IP地址。
        /// </summary>
        private string _tporderCreateIp = "127.0.0.1";
        /// <summary>
        /// Holds the loopback address until a caller supplies the real terminal IP.
        /// </summary>
        [DataMember(Name = "tporder_create_ip")]
        public string TporderCreateIp
        {
            get
            {
                return _tporderCreateIp;
            }
            set
            {
                _tporderCreateIp = value;
            }
        }
        private string _spFlag;
        /// <summary>
        /// EmitDefaultValue = false leaves a null flag out of the serialized request entirely, as
        /// with store_code.
        /// </summary>
        [DataMember(Name = "sp_flag", EmitDefaultValue = false, IsRequired = false)]
        public string SpFlag
        {
            get
            {
                return _spFlag;
            }
            set
            {
                _spFlag = value;
            }
        }
    }
}
