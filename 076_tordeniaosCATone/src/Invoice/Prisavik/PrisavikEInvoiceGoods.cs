/*
 * Describes one goods line of an electronic invoice as a DataContract. Each property maps to a
 * short wire name through its DataMember attribute, and that name, not the C# property name, is
 * what appears in the serialized payload. Every value is kept as a string, including quantities,
 * prices, amounts and rates, so nothing here rounds or formats numbers; the precision limits in
 * the field comments are the caller's job. The constructor gives the optional fields non-null
 * defaults and leaves the required ones null.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    [DataContract]
    public class PrisavikEInvoiceGoods
    {

        /// <summary>
        /// 发票行性质。0：正常行；1：折扣行；2：被折扣行
        /// </summary>
        private string fphxz;
        /// <summary>
        /// Valid values are only those in the field comment (0, 1, 2); the setter accepts any
        /// string.
        /// </summary>
        [DataMember(Name = "fphxz")]
        public string Fphxz
        {
            get { return fphxz; }
            set { fphxz = value; }
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        private string spbm;
        /// <summary>
        /// The property is called GoodsCode but it serializes as "spbm", so renaming the property
        /// does not change the payload.
        /// </summary>
        [DataMember(Name = "spbm")]
        public string GoodsCode
        {
            get { return spbm; }
            set { spbm = value; }
        }

        /// <summary>
        /// 属于扩展编码
        /// </summary>
        private string zxbm;
        [DataMember(Name = "zxbm")]
        public string Zxbm
        {
            get { return zxbm; }
            set { zxbm = value; }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        private string xmmc;
        [DataMember(Name = "xmmc")]
        public string GoodsName
        {
            get { return xmmc; }
            set { xmmc = value; }
        }
        
        /// <summary>
        /// 规格型号
        /// </summary>
        private string ggxh;
        [DataMember(Name = "ggxh")]
        public string Model
        {
            get { return ggxh; }
            set { ggxh = value; }
        }

        /// <summary>
        /// 商品单位
        /// </summary>
        private string dw;
        [DataMember(Name = "dw")]
        public string Unit
        {
            get { return dw; }
            set { dw = value; }
        }

        /// <summary>
        ///  项目数量。保留6位小数。
        /// </summary>
        private string xmsl;
        /// <summary>
        /// The quantity is stored verbatim, so the caller must already have formatted it to six
        /// decimals, for example "2.000000".
        /// </summary>
        [DataMember(Name = "xmsl")]
        public string Quantity
        {
            get { return xmsl; }
            set { xmsl = value; }
        }

        /// <summary>
        ///  项目单价 金额单价精度小数点后18位。商品单价保留2-8位，取值范围0.01-99999999.99。
        /// </summary>
        private string xmdj;
        /// <summary>
        /// Kept as text, so a value outside 0.01-99999999.99 or with the wrong number of decimals
        /// is sent unchanged.
        /// </summary>
        [DataMember(Name = "xmdj")]
        public string Price
        {
            get { return xmdj; }
            set { xmdj = value; }
        }

        /// <summary>
        ///  项目不含税金额 保留2位小数。 正数负票限额1万元，否则超最大限额需传企业签名 
        /// </summary>
        private string xmje;
        /// <summary>
        /// The two-decimal rule is not enforced here either; the caller must round the value before
        /// assigning it.
        /// </summary>
        [DataMember(Name = "xmje")]
        public string Amount
        {
            get { return xmje; }
            set { xmje = value; }
        }

        /// <summary>
        /// 税率
        /// </summary>
        private string sl;
        [DataMember(Name = "sl")]
        public string TaxRate
        {
            get { return sl; }
            set { sl = value; }
        }

        /// <summary>
        ///  税额。保留2位小数。
        /// </summary>
        private string se;
        [DataMember(Name = "se")]
        public string TaxAmount
        {
            get { return se; }
            set { se = value; }
        }

        /// <summary>
        /// 零税率标识 0： 无零税率 1：出口零税 2：免税 3：不征收
        /// </summary>
        private string lslbs;
        /// <summary>
        /// Left empty by the constructor, which is distinct from the "0" value listed in the field
        /// comment.
        /// </summary>
        [DataMember(Name = "lslbs")]
        public string Lslbs
        {
            get { return lslbs; }
            set { lslbs = value; }
        }

        /// <summary>
        /// 优惠政策标识
        /// </summary>
        private string yhzcbs;
        [DataMember(Name = "yhzcbs")]
        public string Yhzcbs
        {
            get { return yhzcbs; }
            set { yhzcbs = value; }
        }

        /// <summary>
        /// 增值税特殊管理 为空与yhzcbs一致
        /// 除即征即退，其他的优惠政策值是与其对应优惠政策名称一致
        /// </summary>
        private string zzstsgl;
        /// <summary>
        /// Defaults to empty; the field comment says that an empty value is treated the same as
        /// yhzcbs.
        /// </summary>
        [DataMember(Name = "zzstsgl")]
        public string Zzstsgl
        {
            get { return zzstsgl; }
            set { zzstsgl = value; }
        }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrisavikEInvoiceGoods()
        {
            // Optional text fields start as "" rather than null, so they serialize as empty
            // values. yhzcbs and fphxz start at "0". The code, name, quantity, price, amount, rate
            // and tax fields stay null until they are set.
            ggxh = "";
            dw = "";
            lslbs = "";
            yhzcbs = "0";
            fphxz = "0";
            zxbm = "";
            zzstsgl = "";
        }
        #endregion
    }
}
