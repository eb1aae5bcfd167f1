using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    /// <summary>
    /// 商品信息
    /// </summary>
    [DataContract]
    public class NuoNuoEInvoiceGoods
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "goodsname")]
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        [DataMember(Name = "num")]
        public string Num { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        [DataMember(Name = "price")]
        public string Price { get; set; }

        /// <summary>
        /// 含税标志   0.不含税； 1.含税
        /// </summary>
        [DataMember(Name = "hsbz")]
        public string Hsbz { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        [DataMember(Name = "taxrate")]
        public string TaxRate { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        [DataMember(Name = "spec")]
        public string Spec { get; set; }

        /// <summary>
        /// 商品单位
        /// </summary>
        [DataMember(Name = "unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        [DataMember(Name = "spbm")]
        public string Spbm { get; set; }

        /// <summary>
        /// 自行编码
        /// </summary>
        [DataMember(Name = "zsbm")]
        public string Zsbm { get; set; }

        /// <summary>
        /// 发票行性质 0：正常行 1：折扣行 2：被折扣行
        /// </summary>
        [DataMember(Name = "fphxz")]
        public string Fphxz { get; set; }

        /// <summary>
        /// 优惠政策标识   0：不使用  1：使用
        /// </summary>
        [DataMember(Name = "yhzcbs")]
        public string Yhzcbs { get; set; }

        /// <summary>
        /// 增值税特殊管理   0：不使用  1：使用
        /// </summary>
        [DataMember(Name = "zzstsgl")]
        public string Zzstsgl { get; set; }

        /// <summary>
        /// 零税率标识  空 ： 非零税率 1：免税 2：不征收 3：普通零税率
        /// </summary>
        [DataMember(Name = "lslbs")]
        public string Lslbs { get; set; }

        /// <summary>
        /// 扣除额
        /// </summary>
        [DataMember(Name = "kce")]
        public string Kce { get; set; }

        /// <summary>
        /// 不含税金额
        /// </summary>
        [DataMember(Name = "taxfreeamt")]
        public string TaxFreeamt { get; set; }

        /// <summary>
        /// 税额
        /// </summary>
        [DataMember(Name = "tax")]
        public string Tax { get; set; }

        /// <summary>
        /// 含税金额
        /// </summary>
        [DataMember(Name = "taxamt")]
        public string Taxamt { get; set; }

        /// <summary>
        /// Defaults describe one tax-inclusive normal line per parking session, using the unit 次.
        /// GoodsName, Price, TaxRate and the amount fields must be filled in by the caller.
        /// </summary>
        public NuoNuoEInvoiceGoods()
        {
            Num = "1"; //商品数量
            Hsbz = "1"; //含税标志
            Spec = ""; //商品规格
            Unit = "次"; //商品单位
            Zsbm = "";  //自行编码
            Fphxz = "0"; //发票行性质
            Yhzcbs = "";//优惠政策标识
            Zzstsgl = "";//增值税特殊管理
            Lslbs = "";//零税率标识
            Kce = "";//扣除额
        }
    }
}
