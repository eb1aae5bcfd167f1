/*
 * Holds one invoice line for a request, with every field a string that is written under its
 * upper-case DataMember name. The constructor sets all nineteen fields to the empty string, so a
 * partly filled line still serializes each member as "" rather than null. ParseFrom then
 * overwrites the main fields from a goods model. It turns the model's gross amount and tax into
 * one net line of quantity one, and returns the same instance so the line can be built and filled
 * in one expression.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin {
    [Serializable]
    [DataContract]
    public class GuoXinInvoiceInfoDetail {
        /// <summary>
        /// Backing fields for the properties below. Because of Serializable, binary serialization
        /// stores these private names, while DataContract serialization uses the DataMember names.
        /// Renaming a field or a DataMember name therefore changes a different wire format.
        /// </summary>
        private string fphxz;
        private string spbm;
        private string zxbm;
        private string yhzcbs;
        private string lslbs;
        private string zzstsgl;
        private string xmmc;
        private string dw;
        private string ggxh;
        private string xmsl;
        private string xmdj;
        private string xmje;
        private string sl;
        private string se;
        private string by1;
        private string by2;
        private string by3;
        private string by4;
        private string by5;

        /// <summary>
        /// DataContract deserialization does not run this constructor, so in an instance read back
        /// from data, a member the data omits stays null even though new instances start at "".
        /// </summary>
        public GuoXinInvoiceInfoDetail() {
            this.BY1 = "";
            this.BY2 = "";
            this.BY3 = "";
            this.BY4 = "";
            this.BY5 = "";
            this.DW = "";
            this.FPHXZ = "";
            this.GGXH = "";
            this.LSLBS = "";
            this.SE = "";
            this.SL = "";
            this.SPBM = "";
            this.XMDJ = "";
            this.XMJE = "";
            this.XMMC = "";
            this.XMSL = "";
            this.YHZCBS = "";
            this.ZXBM = "";
            this.ZZSTSGL = "";
        }

        // FPHXZ  发票行性质1，折扣行2，被折扣行0，正常行0
        [DataMember(Name = "FPHXZ", IsRequired = true, EmitDefaultValue = true)]
        public string FPHXZ {
            // Members marked IsRequired, like this one, make DataContract deserialization throw
            // when the incoming data lacks them; optional members are simply left unset.
            get { return this.fphxz; }
            set { this.fphxz = value; }
        }

        // SPBM  商品编码 非必填
        [DataMember(Name = "SPBM", IsRequired = false, EmitDefaultValue = true)]
        public string SPBM {
            get { return this.spbm; }
            set { this.spbm = value; }
        }

        // ZXBM 自行编码
        [DataMember(Name = "ZXBM", IsRequired = false, EmitDefaultValue = true)]
        public string ZXBM {
            get { return this.zxbm; }
            set { this.zxbm = value; }
        }

        // YHZCBS 优惠政策标识
        [DataMember(Name = "YHZCBS", IsRequired = false, EmitDefaultValue = true)]
        public string YHZCBS {
            get { return this.yhzcbs; }
            set { this.yhzcbs = value; }
        }

        // LSLBS 零税率标识
        [DataMember(Name = "LSLBS", IsRequired = false, EmitDefaultValue = true)]
        public string LSLBS {
            get { return this.lslbs; }
            set { this.lslbs = value; }
        }

        // ZZSTSGL 增值税特殊管理
        [DataMember(Name = "ZZSTSGL", IsRequired = false, EmitDefaultValue = true)]
        public string ZZSTSGL {
            get { return this.zzstsgl; }
            set { this.zzstsgl = value; }
        }

        // XMMC 商品名称
        [DataMember(Name = "XMMC", IsRequired = true, EmitDefaultValue = true)]
        public string XMMC {
            get { return this.xmmc; }
            set { this.xmmc = value; }
        }

        // DW 单位
        [DataMember(Name = "DW", IsRequired = false, EmitDefaultValue = true)]
        public string DW {
            get { return this.dw; }
            set { this.dw = value; }
        }

        // GGXH 规格型号
        [DataMember(Name = "GGXH", IsRequired = false, EmitDefaultValue = true)]
        public string GGXH {
            get { return this.ggxh; }
            set { this.ggxh = value; }
        }

        // XMSL 项目数量
        [DataMember(Name = "XMSL", IsRequired = false, EmitDefaultValue = true)]
        public string XMSL {
            get { return this.xmsl; }
            set { this.xmsl = value; }
        }

        // XMDJ 项目单价
        [DataMember(Name = "XMDJ", IsRequired = false, EmitDefaultValue = true)]
        public string XMDJ {
            get { return this.xmdj; }
            set { this.xmdj = value; }
        }

        // XMJE 项目金额
        [DataMember(Name = "XMJE", IsRequired = true, EmitDefaultValue = true)]
        public string XMJE {
            get { return this.xmje; }
            set { this.xmje = value; }
        }

        // SL 税率
        [DataMember(Name = "SL", IsRequired = true, EmitDefaultValue = true)]
        public string SL {
            get { return this.sl; }
            set { this.sl = value; }
        }

        // SE 税额
        [DataMember(Name = "SE", IsRequired = true, EmitDefaultValue = true)]
        public string SE {
            get { return this.se; }
            set { this.se = value; }
        }

        // BY1 预留字段1
        [DataMember(Name = "BY1", IsRequired = false, EmitDefaultValue = true)]
        public string BY1 {
            get { return this.by1; }
            set { this.by1 = value; }
        }

        // BY2 预留字段2
        [DataMember(Name = "BY2", IsRequired = false, EmitDefaultValue = true)]
        public string BY2 {
            get { return this.by2; }
            set { this.by2 = value; }
        }

        // BY3 预留字段3
        [DataMember(Name = "BY3", IsRequired = false, EmitDefaultValue = true)]
        public string BY3 {
            get { return this.by3; }
            set { this.by3 = value; }
        }

        // BY4 预留字段4
        [DataMember(Name = "BY4", IsRequired = false, EmitDefaultValue = true)]
        public string BY4 {
            get { return this.by4; }
            set { this.by4 = value; }
        }

        // BY5 预留字段5
        [DataMember(Name = "BY5", IsRequired = false, EmitDefaultValue = true)]
        public string BY5 {
            get { return this.by5; }
            set { this.by5 = value; }
        }

        /// <summary>
        /// Fills this line from goodsModel and returns this. Fields it does not touch, such as
        /// ZXBM, YHZCBS, DW and the BY slots, keep whatever they held before, which is "" after a
        /// fresh construction. A null goodsModel throws NullReferenceException on its first access.
        /// </summary>
        public GuoXinInvoiceInfoDetail ParseFrom(tordenia.os.Park.Invoice.EInvoiceGoodsModel goodsModel) {
            this.FPHXZ = "0";
            this.XMMC = goodsModel.Name;
            this.SPBM = goodsModel.Code;
            // With the quantity fixed at 1, the unit price and the line amount below are the same
            // net value.
            this.XMSL = "1";
            // The net value is Amount minus TaxAmount, formatted to two decimals in the current
            // culture. For example, Amount 106.00 and TaxAmount 6.00 give "100.00" for both XMDJ
            // and XMJE, and SE below becomes "6.00".
            this.XMDJ = (goodsModel.Amount - goodsModel.TaxAmount).ToString("F2");
            this.XMJE = (goodsModel.Amount - goodsModel.TaxAmount).ToString("F2");
            // The rate is formatted as given, to two decimals, so a rate held as 0.06 becomes
            // "0.06" and one held as 6 becomes "6.00"; no percent conversion happens here.
            this.SL = goodsModel.TaxRate.ToString("F2");
            this.SE = goodsModel.TaxAmount.ToString("F2");
            return this;
        }
    }
}
