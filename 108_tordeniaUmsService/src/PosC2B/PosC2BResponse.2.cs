/*
 * Defines the C2B trade status codes, with two helpers that turn a status into display text or
 * into a numeric system code. It also defines the data contract for a goods line item. The two
 * static methods are independent lookups over the same constants.
 */
using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 银联C2B支付平台交易状态
    /// </summary>
    public class PosC2BTradeStatus
    {
        /// <summary>同界面上对于新订单</summary>
        public const string NEW_ORDER = "NEW_ORDER";
        /// <summary>不明确的交易状态</summary>
        public const string UNKNOWN = "UNKNOWN";
        /// <summary>交易关闭</summary>
        public const string TRADE_CLOSED = "TRADE_CLOSED";
        /// <summary>交易创建，等待买家付款。</summary>
        public const string WAIT_BUYER_PAY = "WAIT_BUYER_PAY";
        /// <summary>交易成功，且可对该交易做退货</summary>
        public const string TRADE_SUCCESS = "TRADE_SUCCESS";
        /// <summary>订单转入退货流程</summary>
        public const string TRADE_REFUND = "TRADE_REFUND";

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetMessage(string code)
        {
            // Starts with the fallback text, so any code that is not listed returns it. That
            // includes null, which a string switch sends to default.
            string msg = "未知";
            switch (code)
            {
                // The case labels use the constants themselves, so changing a constant's value
                // changes both the input that matches and the text returned for it.
                case NEW_ORDER:
                    msg = "新订单";
                    break;
                case UNKNOWN:
                    msg = "不明确的交易状态";
                    break;
                case TRADE_CLOSED:
                    msg = "交易关闭";
                    break;
                case WAIT_BUYER_PAY:
                    msg = "交易创建，等待买家付款。";
                    break;
                case TRADE_SUCCESS:
                    msg = "支付成功";
                    break;
                case TRADE_REFUND:
                    msg = "订单转入退货流程";
                    break;
                default:
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Collapses every status to 0 or 1: only TRADE_SUCCESS gives 0, and every other listed
        /// status, unknown code or null gives 1. For example, TRADE_CLOSED and TRADE_REFUND both
        /// give 1, so a result of 1 does not separate closed or refunded orders from pending ones.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            int c = 1;
            switch (code)
            {
                case NEW_ORDER:
                    c = 1; //处理中
                    break;
                case UNKNOWN:
                    c = 1; //处理中
                    break;
                case TRADE_CLOSED:
                    c = 1; //处理中
                    break;
                case WAIT_BUYER_PAY:
                    c = 1; //处理中
                    break;
                case TRADE_SUCCESS:
                    c = 0; //支付成功
                    break;
                case TRADE_REFUND:
                    c = 1; //处理中
                    break;
                default:
                    c = 1; //处理中
                    break;
            }
            return c;
        }
    }

    /// <summary>
    /// 银联C2B支付商品信息
    /// </summary>
    [DataContract]
    public class PosC2BPayGood
    {
        /// <summary>
        /// Quantity and price are ints, and no unit for the price is stated in this class. No line
        /// total is computed here, so any total must be worked out by the caller.
        /// </summary>
        private string goodsId;
        private string goodsName;
        private int quantity;
        private int price;
        private string goodsCategory;
        private string body;

        /// <summary>
        /// 商品编号
        /// </summary>
        [DataMember(Name = "goodsId")]
        public string GoodsId
        {
            get => goodsId;
            set => goodsId = value;
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "goodsName")]
        public string GoodsName
        {
            get => goodsName;
            set => goodsName = value;
        }

        /// <summary>
        /// 商品个数
        /// </summary>
        [DataMember(Name = "quantity")]
        public int Quantity
        {
            get => quantity;
            set => quantity = value;
        }

        /// <summary>
        /// 商品单价
        /// </summary>
        [DataMember(Name = "price")]
        public int Price
        {
            get => price;
            set => price = value;
        }

        /// <summary>
        /// 商品类目	
        /// </summary>
        [DataMember(Name = "goodsCategory")]
        public string GoodsCategory
        {
            get => goodsCategory;
            set => goodsCategory = value;
        }

        /// <summary>
        /// 商品描述信息	
        /// </summary>
        [DataMember(Name = "body")]
        public string Body
        {
            get => body;
            set => body = value;
        }
    }
}
