/*
 * Data contract for one goods line of an invoice, written under the short keys named in each
 * DataMember. Nothing here derives Amount from Price and Quantity, or TaxAmount from TaxRate, so
 * callers must set them consistently. Quantity is an int, so a fractional quantity cannot be
 * expressed.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.TCIS
{
    [DataContract]
    public class TCISEInvoiceGoods
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        [DataMember(Name = "spbm")]
        public long GoodsCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "spmc")]
        public string GoodsName{ get; set; }
        /// <summary>
        /// 规格型号(可空)
        /// </summary>
        [DataMember(Name = "ggxh")]
        public string Model{ get; set; }
        /// <summary>
        /// 单位(可空)
        /// </summary>
        [DataMember(Name = "dw")]
        public string Unit{ get; set; }
        /// <summary>
        /// 商品数量(可空)
        /// </summary>
        [DataMember(Name = "sl")]
        public int Quantity { get; set; }
        /// <summary>
        /// 单价(可空)
        /// </summary>
        [DataMember(Name = "dj")]
        public decimal Price { get; set; }
        /// <summary>
        /// 商品金额（售价*数量） 
        /// </summary>
        [DataMember(Name = "je")]
        public decimal Amount { get; set; }
        /// <summary>
        /// 税率 
        /// </summary>
        [DataMember(Name = "slv")]
        public decimal TaxRate { get; set; }
        /// <summary>
        /// 税额 
        /// </summary>
        [DataMember(Name = "se")]
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// 零税率标识(可空)
        /// </summary>
        [DataMember(Name = "lslbs")]
        public string Lslbs { get; set; }
        /// <summary>
        /// 优惠政策标识(可空)
        /// </summary>
        [DataMember(Name = "yhzcbs")]
        public string Yhzcbs { get; set; }
        public TCISEInvoiceGoods()
        {
            // The optional text fields start as empty strings, so they serialize as "" instead of
            // null when the caller leaves them unset.
            this.Model = "";
            this.Unit = "";
            this.Lslbs = "";
            // Yhzcbs is the only field with a non-empty default, "0", which is sent unless the
            // caller overrides it.
            this.Yhzcbs = "0";
        }
    }
}
