/*
 * Describes one goods line of a POS payment as a data contract with string identifiers and an
 * integer quantity, unit price and discount. The class computes nothing, and quantity, price and
 * discount are stored independently of one another.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    [DataContract]
    public class PosB2CPayGood
    {
        private string goodsId;
        private string goodsName;
        /// <summary>
        /// The three int fields default to 0. Because EmitDefaultValue is not turned off, a zero is
        /// still written, and a missing key on input reads back as 0.
        /// </summary>
        private int quantity;
        private int price;
        private string goodsCategory;
        private string body;
        private int discount;

        /// <summary>
        /// 商品编码
        /// </summary>
        [DataMember(Name = "goodsId")]
        public string GoodsId
        {
            get { return goodsId; }
            set { goodsId = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "goodsName")]
        public string GoodsName
        {
            get { return goodsName; }
            set { goodsName = value; }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        [DataMember(Name = "quantity")]
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        /// <summary>
        /// 商品单价
        /// </summary>
        [DataMember(Name = "price")]
        public int Price
        {
            // No unit is fixed here for Price or Discount, and any line total, such as quantity 3
            // at price 150 giving 450, is left to callers.
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 商品分类
        /// </summary>
        [DataMember(Name = "goodsCategory")]
        public string GoodsCategory
        {
            get { return goodsCategory; }
            set { goodsCategory = value; }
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
        /// 优惠金额
        /// </summary>
        [DataMember(Name = "discount")]
        public int Discount
        {
            get { return discount; }
            set { discount = value; }
        }
    }
}
