using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Ums
{
    [DataContract]
    public class UmsEInvoiceGoods
    {
        /// <summary>
        /// 序号欠
        /// </summary>
        [DataMember(Name = "index")]
        public string Index { get; set; }

        /// <summary>
        /// 商品行属性
        /// </summary>
        [DataMember(Name = "attribute")]
        public string Attribute { get; set; }

        /// <summary>
        /// 折扣行序号
        /// </summary>
        [DataMember(Name = "discountIndex", EmitDefaultValue = false)]
        public string DiscountIndex { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        [DataMember(Name = "sn", EmitDefaultValue = false)]
        public string GoodsCode { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        [DataMember(Name = "taxRate", EmitDefaultValue = false)]
        public string TaxRate { get; set; }

        /// <summary>
        /// 价税合计金额
        /// </summary>
        [DataMember(Name = "priceIncludingTax", EmitDefaultValue = false)]
        public string Amount { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember(Name = "quantity", EmitDefaultValue = false)]
        public string Quantity { get; set; }

        /// <summary>
        /// 含税单价
        /// </summary>
        [DataMember(Name = "unitPriceIncludingTax", EmitDefaultValue = false)]
        public string UnitPriceIncludingTax { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        [DataMember(Name = "unit", EmitDefaultValue = false)]
        public string Unit { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        [DataMember(Name = "model", EmitDefaultValue = false)]
        public string Model { get; set; }

        /// <summary>
        /// 免税类型
        /// </summary>
        [DataMember(Name = "freeTaxType", EmitDefaultValue = false)]
        public string FreeTaxType { get; set; }

        /// <summary>
        /// 优惠政策标志
        /// </summary>
        [DataMember(Name = "preferPolicyFlag", EmitDefaultValue = false)]
        public string PreferPolicyFlag { get; set; }

        /// <summary>
        /// 差额征税标志
        /// </summary>
        [DataMember(Name = "vatSpecial", EmitDefaultValue = false)]
        public string VatSpecial { get; set; }


        public UmsEInvoiceGoods()
        {
            this.Index = "1";
            this.Attribute = "0";
        }
    }
}
