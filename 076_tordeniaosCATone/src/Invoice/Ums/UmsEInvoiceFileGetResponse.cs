/*
 * Response contract for fetching an e-invoice file, extending UmsEInvoiceResponse. It holds the
 * file in PDF and OFD form, each as Base64 content, a Base64 image and a URL, plus a list of
 * sub-invoices kept as raw JSON text. Each member maps to a lower camel-case wire name.
 * EmitDefaultValue = false means a null field is left out of the serialized output instead of
 * being written as null.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// 电子发票文件Base64字符
    /// </summary>
    [DataContract]
    public class UmsEInvoiceFileGetResponse: UmsEInvoiceResponse
    {
        /// <summary>
        /// Holds Base64 text, not bytes, so it must be decoded, for example with
        /// Convert.FromBase64String, before the file is written.
        /// </summary>
        private string _pdf;
        /// <summary>
        /// pdf文件BASE64字符
        /// </summary>
        [DataMember(Name = "pdf", EmitDefaultValue = false)]
        public string Pdf
        {
            get { return _pdf; }
            set { _pdf = value; }
        }

        private string _pdfImg;
        /// <summary>
        /// PDF文件图片BASE64字符
        /// </summary>
        [DataMember(Name = "pdfImg", EmitDefaultValue = false)]
        public string PdfImg
        {
            get { return _pdfImg; }
            set { _pdfImg = value; }
        }

        private string _pdfUrl;
        /// <summary>
        /// pdf文件地址
        /// </summary>
        [DataMember(Name = "pdfUrl", EmitDefaultValue = false)]
        public string PdfUrl
        {
            get { return _pdfUrl; }
            set { _pdfUrl = value; }
        }

        private string _ofd;
        /// <summary>
        /// OFD文件BASE64字符
        /// </summary>
        [DataMember(Name = "ofd", EmitDefaultValue = false)]
        public string Ofd
        {
            get { return _ofd; }
            set { _ofd = value; }
        }

        private string _ofdImg;
        /// <summary>
        /// ofd文件图片BASE64字符
        /// </summary>
        [DataMember(Name = "ofdImg", EmitDefaultValue = false)]
        public string OfdImg
        {
            get { return _ofdImg; }
            set { _ofdImg = value; }
        }

        private string _ofdUrl;
        /// <summary>
        /// ofd文件地址
        /// </summary>
        [DataMember(Name = "ofdUrl", EmitDefaultValue = false)]
        public string OfdUrl
        {
            get { return _ofdUrl; }
            set { _ofdUrl = value; }
        }

        /// <summary>
        /// Not parsed here: callers get the JSON array as text and must deserialize it themselves.
        /// </summary>
        private string _subList;
        /// <summary>
        /// 子票列表（json字符串数组格式, 冗余)
        /// </summary>
        [DataMember(Name = "subList", EmitDefaultValue = false)]
        public string SubList
        {
            get { return _subList; }
            set { _subList = value; }
        }
    }

    
}
