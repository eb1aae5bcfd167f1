/*
 * Holds one goods line of an electronic invoice as a data contract whose members serialize under
 * the camel-case names given in each DataMember attribute. Quantity, price, rate and money fields
 * are strings, so whoever fills them fixes their text format. LineKind and TaxFlag are plain ints
 * that default to 0, while CouponFlag is nullable and can stay unset.
 */
using System.Runtime.Serialization;
using tordenia.os.Common;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    [DataContract]
    public class PrisaVikJiuFuEInvoiceGoods
    {
        [DataMember(Name = "lineKind")]
        public int LineKind { get; set; }

        [DataMember(Name = "goodsName")]
        public string GoodsName { get; set; }

        [DataMember(Name = "taxKindCode")]
        public string TaxKindCode { get; set; }

        [DataMember(Name = "taxItem")]
        public string TaxItem { get; set; }

        [DataMember(Name = "productNo")]
        public string ProductNo { get; set; }

        [DataMember(Name = "specName")]
        public string SpecName { get; set; }

        [DataMember(Name = "saleUnit")]
        public string SaleUnit { get; set; }

        [DataMember(Name = "qty")]
        public string Qty { get; set; }

        [DataMember(Name = "price")]
        public string Price { get; set; }

        [DataMember(Name = "taxRate")]
        public string TaxRate { get; set; }

        [DataMember(Name = "amount")]
        public string Amount { get; set; }

        [DataMember(Name = "taxAmount")]
        public string TaxAmount { get; set; }

        [DataMember(Name = "taxFlag")]
        public int TaxFlag { get; set; }

        [DataMember(Name = "dutyFree")]
        public string DutyFree { get; set; }

        [DataMember(Name = "couponFlag")]
        public int? CouponFlag { get; set; }

        [DataMember(Name = "couponPolicy")]
        public string CouponPolicy { get; set; }
    }
}
