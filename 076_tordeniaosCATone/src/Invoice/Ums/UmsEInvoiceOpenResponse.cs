/*
 * Describes the result of issuing an electronic invoice as a data contract extending
 * UmsEInvoiceResponse. Every public property except GoodsList maps through DataMember to a wire
 * name such as invoiceNo or pdfUrl. EmitDefaultValue=false leaves null members out of serialized
 * output. All of these members are strings, including amounts and dates, so parsing them is up to
 * callers. The goods detail travels on the wire as a JSON string under goodsDetail and is also
 * exposed as a typed list. Two private fields back these two views, each setter rebuilds the
 * other, and whichever was assigned last determines both.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// 银联开票平台-开票的响应包装
    /// </summary>
    [DataContractAttribute]
    public class UmsEInvoiceOpenResponse : UmsEInvoiceResponse
    {
        /// <summary>
        /// 开具状态
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        public string Status { get; set; }

        /// <summary>
        /// 电子发票材料
        /// </summary>
        [DataMember(Name = "invoiceMaterial", EmitDefaultValue = false)]
        public string EInvoiceMaterial { get; set; }

        /// <summary>
        /// 电子发票种类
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
        /// 检验码
        /// </summary>
        [DataMember(Name = "checkCode", EmitDefaultValue = false)]
        public string CheckCode { get; set; }

        /// <summary>
        /// 密文
        /// </summary>   
        [DataMember(Name = "cipherCode", EmitDefaultValue = false)]
        public string CipherCode { get; set; }

        /// <summary>
        /// 开票时间
        /// </summary>
        [DataMember(Name = "issueDate", EmitDefaultValue = false)]
        public string IssueDate { get; set; }

        /// <summary>
        /// 开票机编码
        /// </summary>
        [DataMember(Name = "deviceNo", EmitDefaultValue = false)]
        public string DeviceNo { get; set; }

        /// <summary>
        /// 二维码编号
        /// </summary>
        [DataMember(Name = "qrCodeId", EmitDefaultValue = false)]
        public string QrCodeId { get; set; }

        /// <summary>
        /// 商户在支付平台的机构代码
        /// </summary>
        [DataMember(Name = "storeId", EmitDefaultValue = false)]
        public string StoreId { get; set; }

        /// <summary>
        /// 商户在支付平台登记的商户名称
        /// </summary>
        [DataMember(Name = "storeName", EmitDefaultValue = false)]
        public string StoreName { get; set; }

        /// <summary>
        /// 销方名称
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
        /// 购方地址
        /// </summary>
        [DataMember(Name = "buyerAddress", EmitDefaultValue = false)]
        public string Gfdzdh { get; set; }

        /// <summary>
        /// 购方电话
        /// </summary>
        [DataMember(Name = "buyerTelephone", EmitDefaultValue = false)]
        public string Phone { get; set; }

        /// <summary>
        /// 购方银行
        /// </summary>
        [DataMember(Name = "buyerBank", EmitDefaultValue = false)]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购方银行账户
        /// </summary>
        [DataMember(Name = "buyerAccount", EmitDefaultValue = false)]
        public string BuyerAccount { get; set; }

        /// <summary>
        /// 购方简码
        /// </summary>
        [DataMember(Name = "buyerBrevityCode", EmitDefaultValue = false)]
        public string BuyerBrevityCode { get; set; }

        /// <summary>
        /// 购方集团简码
        /// </summary>
        [DataMember(Name = "buyerGroupBrevityCode", EmitDefaultValue = false)]
        public string BuyerGroupBrevityCode { get; set; }

        /// <summary>
        /// 销方纳税人识别号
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
        /// 销方银行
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
        /// 复核人
        /// </summary>
        [DataMember(Name = "checker", EmitDefaultValue = false)]
        public string Checker { get; set; }

        /// <summary>
        /// 开票人
        /// </summary>
        [DataMember(Name = "drawer", EmitDefaultValue = false)]
        public string Drawer { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public string Remark { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "outTradeNo", EmitDefaultValue = false)]
        public string OutTradeNo { get; set; }

        /// <summary>
        /// 非票面备注
        /// </summary>
        [DataMember(Name = "notFaceRemark", EmitDefaultValue = false)]
        public string NotFaceRemark { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember(Name = "deductionAmount", EmitDefaultValue = false)]
        public string DeductionAmount { get; set; }

        /// <summary>
        /// 合计（外层）金额（含税）
        /// </summary>
        [DataMember(Name = "totalPriceIncludingTax", EmitDefaultValue = false)]
        public string Amount { get; set; }

        /// <summary>
        /// 合计（外层）税额
        /// </summary>
        [DataMember(Name = "totalTax", EmitDefaultValue = false)]
        public string TotalTax { get; set; }

        /// <summary>
        /// 合计（外层）金额（不含税）
        /// </summary>
        [DataMember(Name = "totalPrice", EmitDefaultValue = false)]
        public string TotalPrice { get; set; }

        /// <summary>
        /// Backing field for the typed goods view; it is not a DataMember, so it reaches serialized
        /// output only through _goodsStr.
        /// </summary>
        private List<UmsEInvoiceGoods> _goodsList = null;
        /// <summary>
        /// Assigning a list serializes it into GoodsStr at once. Later Add or Remove calls on that
        /// same list do not change GoodsStr until a list is assigned again.
        /// </summary>
        public List<UmsEInvoiceGoods> GoodsList
        {
            set
            {
                _goodsList = value;
                // Clearing the string first means that assigning null also drops goodsDetail from
                // serialized output, since EmitDefaultValue is false.
                _goodsStr = null;
                // Only null is skipped here; an empty list is still serialized. This differs from
                // the GoodsStr setter, which treats an empty string as no goods.
                if (value != null)
                {
                    // Stores compact JSON, so the wire value is a JSON array held inside a string
                    // field rather than a nested object.
                    _goodsStr = ObjectFactory.JsonSerializeNoFormat(_goodsList);
                }
            }
            get
            {
                // Returns the stored list instance itself, so changes made through it are not
                // reflected in GoodsStr.
                return _goodsList;
            }
        }

        /// <summary>
        /// Backing field for the wire form; the GoodsList setter and the GoodsStr setter always
        /// reassign both fields together.
        /// </summary>
        private string _goodsStr = null;
        /// <summary>
        /// 商品列表
        /// </summary>
        [DataMember(Name = "goodsDetail", EmitDefaultValue = false)]
        public string GoodsStr
        {
            // During deserialization this setter receives the goodsDetail text, which fills
            // GoodsList as a side effect.
            set
            {
                _goodsStr = value;
                // Resetting the list first ensures a null or empty string leaves GoodsList null,
                // so callers must check for null before iterating.
                _goodsList = null;
                // Whitespace-only text passes this check and still goes to the deserializer.
                if (!string.IsNullOrEmpty(value))
                {
                    // The list is rebuilt on every assignment, so assigning the same text twice
                    // yields two separate list instances.
                    _goodsList = ObjectFactory.JsonDeserialize<List<UmsEInvoiceGoods>>(_goodsStr);
                }
            }
            get
            {
                // Returns the text exactly as last assigned, or as produced by the GoodsList
                // setter.
                return _goodsStr;
            }
        }

        /// <summary>
        /// 推送电子发票的购方手机号
        /// </summary>
        [DataMember(Name = "notifyMobileNo", EmitDefaultValue = false)]
        public string NotifyMobileNo { get; set; }

        /// <summary>
        /// 推送电子发票的购方邮箱
        /// </summary>
        [DataMember(Name = "notifyEmail", EmitDefaultValue = false)]
        public string Email { get; set; }

        /// <summary>
        /// 开具发票通知URL
        /// </summary>
        [DataMember(Name = "notifyUrl", EmitDefaultValue = false)]
        public string NotifyUrl { get; set; }

        /// <summary>
        /// 商户通知邮箱
        /// </summary>
        [DataMember(Name = "notifyMerEmail", EmitDefaultValue = false)]
        public string NotifyMerEmail { get; set; }

        /// <summary>
        /// 发票PDF下载URL
        /// </summary>
        [DataMember(Name = "pdfUrl", EmitDefaultValue = false)]
        public string URL { get; set; }

        /// <summary>
        /// 发票PDF预览URL
        /// </summary>
        [DataMember(Name = "pdfPreviewUrl", EmitDefaultValue = false)]
        public string PdfPreviewUrl { get; set; }

        /// <summary>
        /// 发票OFD下载URL
        /// </summary>
        [DataMember(Name = "ofdUrl", EmitDefaultValue = false)]
        public string OfdUrl { get; set; }

        /// <summary>
        /// 发票OFD预览URL
        /// </summary>
        [DataMember(Name = "ofdPreviewUrl", EmitDefaultValue = false)]
        public string OfdPreviewUrl { get; set; }

        /// <summary>
        /// 开票结果错误消息
        /// </summary>
        [DataMember(Name = "errMsg", EmitDefaultValue = false)]
        public string OpenMsg { get; set; }

        /// <summary>
        /// 子列表
        /// </summary>
        [DataMember(Name = "subList", EmitDefaultValue = false)]
        public string SubList { get; set; }
    }
}
