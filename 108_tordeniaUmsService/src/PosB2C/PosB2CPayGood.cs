/*
 * A single goods line in a B2C payment, with JSON-named members; quantity, price and discount are
 * integers, and zero values are still written out.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    [DataContract]
    public class PosB2CPayGood
    {
        [DataMember(Name = "goodsId")]
        public string GoodsId { get; set; }

        [DataMember(Name = "goodsName")]
        public string GoodsName { get; set; }

        [DataMember(Name = "quantity")]
        public int Quantity { get; set; }

        [DataMember(Name = "price")]
        public int Price { get; set; }

        [DataMember(Name = "goodsCategory")]
        public string GoodsCategory { get; set; }

        [DataMember(Name = "body")]
        public string Body { get; set; }

        [DataMember(Name = "discount")]
        public int Discount { get; set; }
    }
}
