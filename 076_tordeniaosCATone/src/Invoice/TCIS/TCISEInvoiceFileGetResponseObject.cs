/*
 * Flat data contract for the invoice details returned with a file request. Each property is bound
 * by DataMember to the short wire name that matches its backing field. Every value, amounts and
 * dates included, is a plain string, so parsing and formatting are left to callers.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 纳税人电子发票文件获取响应对象
    /// </summary>
    [Serializable]
    [DataContract]
    public class TCISEInvoiceFileGetResponseObject : TCISResponseObject
    {
        private string fpdm;
        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "fpdm")]
        public string EInvoiceCode
        {
            // EInvoiceCode and EInvoiceNumber expose fpdm and fphm under descriptive names, while
            // the other properties reuse their wire names.
            get { return fpdm; }
            set { fpdm = value; }
        }


        private string fphm;
        /// <summary>
        /// 发票号码
        /// </summary>
        [DataMember(Name = "fphm")]
        public string EInvoiceNumber
        {
            get { return fphm; }
            set { fphm = value; }
        }

        private string fpjym;
        /// <summary>
        /// 发票校验码
        /// </summary>
        [DataMember(Name = "fpjym")]
        public string Fpjym
        {
            get { return fpjym; }
            set { fpjym = value; }
        }

        private string kprq;
        /// <summary>
        /// 开票日期
        /// </summary>
        [DataMember(Name = "kprq")]
        public string Kprq
        {
            // Kprq and Kptime are separate strings; no format is enforced and they are not
            // combined here.
            get { return kprq; }
            set { kprq = value; }
        }

        private string xfsh;
        /// <summary>
        /// 销方税号
        /// </summary>
        [DataMember(Name = "xfsh")]
        public string Xfsh
        {
            get { return xfsh; }
            set { xfsh = value; }
        }

        private string xfmc;
        /// <summary>
        /// 销方名称
        /// </summary>
        [DataMember(Name = "xfmc")]
        public string Xfmc
        {
            get { return xfmc; }
            set { xfmc = value; }
        }

        private string gfsh;
        /// <summary>
        /// 购方税号
        /// </summary>
        [DataMember(Name = "gfsh")]
        public string Gfsh
        {
            get { return gfsh; }
            set { gfsh = value; }
        }

        private string gfmc;
        /// <summary>
        /// 购方名称
        /// </summary>
        [DataMember(Name = "gfmc")]
        public string Gfmc
        {
            get { return gfmc; }
            set { gfmc = value; }
        }

        private string jehj;
        /// <summary>
        /// 发票金额合计
        /// </summary>
        [DataMember(Name = "jehj")]
        public string Jehj
        {
            // Jehj and Sehj are text, so summing or comparing them needs a parse, such as
            // decimal.Parse, first.
            get { return jehj; }
            set { jehj = value; }
        }

        private string sehj;
        /// <summary>
        /// 发票税额合计
        /// </summary>
        [DataMember(Name = "sehj")]
        public string Sehj
        {
            get { return sehj; }
            set { sehj = value; }
        }

        private string kptime;
        /// <summary>
        /// 开票时间
        /// </summary>
        [DataMember(Name = "kptime")]
        public string Kptime
        {
            get { return kptime; }
            set { kptime = value; }
        }

        private string url;
        /// <summary>
        /// 下载页的url
        /// </summary>
        [DataMember(Name = "url")]
        public string Url
        {
            // The URL is stored exactly as received.
            get { return url; }
            set { url = value; }
        }
    }
}
