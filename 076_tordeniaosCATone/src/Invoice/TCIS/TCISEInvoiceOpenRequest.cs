/*
 * Describes the parameters sent to open an invoice: seller and buyer identifiers, buyer contact
 * and bank details, the total amount, goods lines, delivery channels and type codes. Each property
 * is mapped by DataMember to a short wire name such as "xfnsrsbh" or "jehj", so the receiving side
 * sees the serialized names, not the C# names. The constructor presets the invoice type and tax
 * type, so a request built in code carries those values unless the caller overrides them.
 */
using System.Collections.Generic;
using tordenia.os.CATone.Invoice.TCIS;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 开票请求参数
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class TCISEInvoiceOpenRequest:TCISRequest
    {
        /// <summary>
        /// The constructor uses this as the starting value of EInvoiceType; the remarks on that
        /// property list what each type code means.
        /// </summary>
        public const string DEFAULT_EINVOICE_TYPE = "00XX0200";//专票


        /// <summary>
        /// 销方识别号
        /// </summary>        
        [System.Runtime.Serialization.DataMember(Name = "xfnsrsbh")]
        public string Xfnsrsbh { get; set; }

        /// <summary>
        /// 购方识别号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfnsrsbh")]
        public string Gfnsrsbh { get; set; }

        /// <summary>
        /// 购方单位名称或个人姓名
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfmc")]
        public string Gfmc { get; set; }

        /// <summary>
        /// 购方银行账号及行号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfyhmczh")]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购方地址电话
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gfdzdh")]
        public string Gfdzdh { get; set; }

        /// <summary>
        /// 金额合计
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "jehj")]
        public decimal Amount { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "spobj")]
        public List<TCISEInvoiceGoods> GoodsList { get; set; }

        /// <summary>
        /// 接收发票的手机号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 电子发票接收邮箱
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "email")]
        public string Email { get; set; }

        /// <summary>
        /// 手机微信号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "wechat")]
        public string Wechat { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "memo")]
        public string Remark { get; set; }

        /// <summary>
        /// 开票类型(电票、纸票)
        /// </summary>
        /// <remarks>
        /// 00XX0200：专票
        /// 00XX0201：普票
        /// 00XX0202：电票
        /// </remarks>
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public string EInvoiceType { get; set; }

        /// <summary>
        /// 开票税率类型
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "taxType")]
        public int TaxType { get; set; }

        /// <summary>
        /// 开票终端类型
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "taxDiskType")]
        public int TaxDiskType { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public TCISEInvoiceOpenRequest()
        {
            // A caller that assigns EInvoiceType after construction replaces this default.
            // DataContractSerializer and DataContractJsonSerializer create instances without
            // running constructors, so a request deserialized by them gets no default here, and a
            // payload without "type" leaves the property null.
            EInvoiceType = DEFAULT_EINVOICE_TYPE;
            // TaxType defaults to 1 here, while TaxDiskType keeps the int default of 0.
            TaxType = 1;
        }
    }
}
