/*
 * Forms the body of an electronic invoice query. It adds the seller tax number, terminal
 * identifier, invoice kind, query mode, query condition and detail flag to the base request. The
 * constructor presets kind "026", mode 2 and no detail. A caller then only has to set the seller,
 * terminal and condition to ask for the latest invoice in a date range.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 电子发票查询请求
    /// </summary>
    [DataContract()]
    public partial class PrisaVikJiuFuEInvoiceQueryRequest : PrisaVikJiuFuRequest
    {
        private string sellerTaxCode;
        private string kpzdbs;
        private string fpType;
        private string cxfs;
        /// <summary>
        /// Its layout depends on Cxfs. With the default mode 2 it holds two yyyy-MM-dd dates joined
        /// by #, the earlier one being the first date of the range.
        /// </summary>
        private string cxtj;
        private string fullInfo;

        /// <summary>
        /// 销售方纳税人识别号
        /// </summary>
        [DataMember(Name = "sellerTaxCode")]
        public string SellerTaxCode
        {
            get { return sellerTaxCode; }
            set { sellerTaxCode = value; }
        }

        /// <summary>
        /// 开票终端标识
        /// </summary>
        [DataMember(Name = "kpzdbs")]
        public string Kpzdbs
        {
            get { return kpzdbs; }
            set { kpzdbs = value; }
        }

        /// <summary>
        /// 发票种类代码（参见附录3：《发票种类》）
        /// </summary>
        [DataMember(Name = "fpType")]
        public string FpType
        {
            get { return fpType; }
            set { fpType = value; }
        }

        /// <summary>
        /// 查询方式：1:按发票编码发票号码重打印, 2:查询区间内最新发票, 3:查询区间内最小发票
        /// </summary>
        [DataMember(Name = "cxfs")]
        public string Cxfs
        {
            get { return cxfs; }
            set { cxfs = value; }
        }

        /// <summary>
        /// 查询条件：当选择按发票编码发票号码重打印时，输入发票编码与发票号码，中间用#隔开，发票编码在前；
        ///           当按开票日期区间查询最新或者最小发票时；第一个开票日期格式yyyy-MM-dd，第二个开票日期格式yyyy-MM-dd，中间用#隔开；
        /// </summary>
        [DataMember(Name = "cxtj")]
        public string Cxtj
        {
            get { return cxtj; }
            set { cxtj = value; }
        }

        /// <summary>
        /// 是否返回详细信息：1:是，0:否
        /// </summary>
        [DataMember(Name = "fullInfo")]
        public string FullInfo
        {
            get { return fullInfo; }
            set { fullInfo = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public PrisaVikJiuFuEInvoiceQueryRequest()
        {
            // The same kind code the business class applies by default when it issues invoices, so
            // queries match those invoices unless changed.
            this.FpType = "026";
            this.Cxfs = "2";
            this.FullInfo = "0";
        }
    }
}
