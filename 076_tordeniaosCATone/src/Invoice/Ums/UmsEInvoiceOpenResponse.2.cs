using System.Collections.Generic;
using System.Runtime.Serialization;
using log4net;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// UMS开票响应类
    /// </summary>
    [DataContract]
    public class UmsEInvoiceOpenResponse : UmsEInvoiceResponse
    {
        /// <summary>
        /// 开票状态，1-处理中，2-开票成功，3-开票失败
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        public string Status { get; set; }

        /// <summary>
        /// 发票物理类型，1-32位数电票,2-20位数电票
        /// </summary>
        [DataMember(Name = "invoiceMaterial", EmitDefaultValue = false)]
        public string EInvoiceMaterial { get; set; }

        /// <summary>
        /// 发票类型，p=普票，c=专票
        /// </summary>
        [DataMember(Name = "invoiceType", EmitDefaultValue = false)]
        public string EInvoiceType { get; set; }

        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "invoiceCode", EmitDefaultValue = false)]
        public string EInvoiceCode { get; set; }

        /// <summary>
        /// 发票号码
        /// </summary>
        [DataMember(Name = "invoiceNo", EmitDefaultValue = false)]
        public string EInvoiceNumber { get; set; }

        /// <summary>
        /// 46位校验码
        /// </summary>
        [DataMember(Name = "checkCode", EmitDefaultValue = false)]
        public string CheckCode { get; set; }

        /// <summary>
        /// 21位密文码
        /// </summary>
        [DataMember(Name = "cipherCode", EmitDefaultValue = false)]
        public string CipherCode { get; set; }

        /// <summary>
        /// 开票时间
        /// </summary>
        [DataMember(Name = "issueDate", EmitDefaultValue = false)]
        public string IssueDate { get; set; }

        /// <summary>
        /// 总金税设备编号
        /// </summary>
        [DataMember(Name = "deviceNo", EmitDefaultValue = false)]
        public string DeviceNo { get; set; }

        /// <summary>
        /// 店铺号
        /// </summary>
        [DataMember(Name = "qrCodeId", EmitDefaultValue = false)]
        public string QrCodeId { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember(Name = "storeId", EmitDefaultValue = false)]
        public string StoreId { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        [DataMember(Name = "storeName", EmitDefaultValue = false)]
        public string StoreName { get; set; }

        /// <summary>
        /// 开票项目名称
        /// </summary>
        [DataMember(Name = "merchantName", EmitDefaultValue = false)]
        public string MerchantName { get; set; }

        /// <summary>
        /// 购方纳税人识别号
        /// </summary>
        [DataMember(Name = "buyerTaxCode", EmitDefaultValue = false)]
        public string Gfnsrsbh { get; set; }

        /// <summary>
        /// 购方名称
        /// </summary>
        [DataMember(Name = "buyerName", EmitDefaultValue = false)]
        public string Gfmc { get; set; }

        /// <summary>
        /// 购方地址、电话
        /// </summary>
        [DataMember(Name = "buyerAddress", EmitDefaultValue = false)]
        public string Gfdzdh { get; set; }

        /// <summary>
        /// 购买方电话
        /// </summary>
        [DataMember(Name = "buyerTelephone", EmitDefaultValue = false)]
        public string Phone { get; set; }

        /// <summary>
        /// 购方开户行及账号
        /// </summary>
        [DataMember(Name = "buyerBank", EmitDefaultValue = false)]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购买方银行账号
        /// </summary>
        [DataMember(Name = "buyerAccount", EmitDefaultValue = false)]
        public string BuyerAccount { get; set; }

        /// <summary>
        /// 购买方企业简码
        /// </summary>
        [DataMember(Name = "buyerBrevityCode", EmitDefaultValue = false)]
        public string BuyerBrevityCode { get; set; }

        /// <summary>
        /// 购买方企业集团简码
        /// </summary>
        [DataMember(Name = "buyerGroupBrevityCode", EmitDefaultValue = false)]
        public string BuyerGroupBrevityCode { get; set; }

        /// <summary>
        /// 销方税号
        /// </summary>
        [DataMember(Name = "sellerTaxCode", EmitDefaultValue = false)]
        public string SellerTaxCode { get; set; }

        /// <summary>
        /// 销方地址
        /// </summary>
        [DataMember(Name = "sellerAddress", EmitDefaultValue = false)]
        public string SellerAddress { get; set; }

        /// <summary>
        /// 销方电话
        /// </summary>
        [DataMember(Name = "sellerTelphone", EmitDefaultValue = false)]
        public string SellerTelphone { get; set; }

        /// <summary>
        /// 销方开户行
        /// </summary>
        [DataMember(Name = "sellerBank", EmitDefaultValue = false)]
        public string SellerBank { get; set; }

        /// <summary>
        /// 销方账号
        /// </summary>
        [DataMember(Name = "sellerAccount", EmitDefaultValue = false)]
        public string SellerAccount { get; set; }
        
        /// <summary>
        /// 收款人
        /// </summary>
        [DataMember(Name = "payee", EmitDefaultValue = false)]
        public string Payee { get; set; }

        /// <summary>
        ///复核
        /// </summary>
        [DataMember(Name = "checker", EmitDefaultValue = false)]
        public string Checker { get; set; }

        /// <summary>
        /// 开票人
        /// </summary>
        [DataMember(Name = "drawer", EmitDefaultValue = false)]
        public string Drawer { get; set; }

        /// <summary>
        /// 备注，例：增值税部分,原发票代码:原发票号码
        /// </summary>
        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public string Remark { get; set; }

        /// <summary>
        /// 外部交易号
        /// </summary>
        [DataMember(Name = "outTradeNo", EmitDefaultValue = false)]
        public string OutTradeNo { get; set; }

        /// <summary>
        /// 免开票原因类型
        /// </summary>
        [DataMember(Name = "notFaceRemark", EmitDefaultValue = false)]
        public string NotFaceRemark { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember(Name = "deductionAmount", EmitDefaultValue = false)]
        public string DeductionAmount { get; set; }

        /// <summary>
        /// 含税总金额
        /// </summary>
        [DataMember(Name = "totalPriceIncludingTax", EmitDefaultValue = false)]
        public string Amount { get; set; }

        /// <summary>
        /// 价税总合计
        /// </summary>
        [DataMember(Name = "totalTax", EmitDefaultValue = false)]
        public string TotalTax { get; set; }

        /// <summary>
        /// 不含税总金额
        /// </summary>
        [DataMember(Name = "totalPrice", EmitDefaultValue = false)]
        public string TotalPrice { get; set; }

        /// <summary>
        /// GoodsList and GoodsStr hold the same goods: setting either property rebuilds the other,
        /// so they always match.
        /// </summary>
        private List<UmsEInvoiceGoods> _goodsList = null;
        /// <summary>
        /// 开票商品列表
        /// </summary>
        public List<UmsEInvoiceGoods> GoodsList
        {
            get { return _goodsList; }
            // Setting null clears the JSON string too, so with EmitDefaultValue false the
            // goodsDetail field is left out.
            set 
            { 
                _goodsList = value;
                // Cleared before serialising so that a null list leaves no old JSON behind.
                _goodsStr = null;
                if (value != null)
                {
                    _goodsStr = ObjectFactory.JsonSerializeNoFormat(_goodsList);
                }
                
            }
        }

        /// <summary>
        /// Only this JSON string is a data member; the goods list is sent and received only through
        /// it.
        /// </summary>
        private string _goodsStr = null;
        /// <summary>
        /// 开票商品JSON字符串，当设置该属性时，内部会自动转换至GoodsList；
        /// 当读取该属性时，如果GoodsList已经被赋值，则会自动进行转换，否则返回该属性值
        /// </summary>
        [DataMember(Name = "goodsDetail", EmitDefaultValue = false)]
        public string GoodsStr
        {
            get { return _goodsStr; }
            // When the response is deserialised this setter also parses the goods list, so bad
            // JSON in goodsDetail throws during deserialisation.
            set
            {
                _goodsStr = value;
                _goodsList = null;
                // A null or empty string leaves GoodsList null rather than an empty list.
                if (!string.IsNullOrEmpty(value))
                {
                    _goodsList = ObjectFactory.JsonDeserialize<List<UmsEInvoiceGoods>>(_goodsStr);
                }
            }
        }

        /// <summary>
        /// 通知手机号
        /// </summary>
        [DataMember(Name = "notifyMobileNo", EmitDefaultValue = false)]
        public string NotifyMobileNo { get; set; }

        /// <summary>
        /// 通知邮箱
        /// </summary>
        [DataMember(Name = "notifyEmail", EmitDefaultValue = false)]
        public string Email { get; set; }        

        /// <summary>
        /// 通知地址
        /// </summary>
        [DataMember(Name = "notifyUrl", EmitDefaultValue = false)]
        public string NotifyUrl { get; set; }

        /// <summary>
        /// 通知商户邮箱
        /// </summary>
        [DataMember(Name = "notifyMerEmail", EmitDefaultValue = false)]
        public string NotifyMerEmail { get; set; }

        /// <summary>
        /// 下载链接
        /// </summary>
        [DataMember(Name = "pdfUrl", EmitDefaultValue = false)]
        public string URL { get; set; }

        /// <summary>
        /// pdf预览url
        /// </summary>
        [DataMember(Name = "pdfPreviewUrl", EmitDefaultValue = false)]
        public string PdfPreviewUrl { get; set; }

        /// <summary>
        /// ofd下载地址
        /// </summary>
        [DataMember(Name = "ofdUrl", EmitDefaultValue = false)]
        public string OfdUrl { get; set; }

        /// <summary>
        /// ofd预览地址
        /// </summary>
        [DataMember(Name = "ofdPreviewUrl", EmitDefaultValue = false)]
        public string OfdPreviewUrl { get; set; }

        /// <summary>
        /// 开票信息
        /// </summary>
        [DataMember(Name = "errMsg", EmitDefaultValue = false)]
        public string OpenMsg { get; set; }

        /// <summary>
        /// 部分退款列表
        /// </summary>
        [DataMember(Name = "subList", EmitDefaultValue = false)]
        public string SubList { get; set; }
    }
}
