/*
 * Holds the result of an e-invoice query as data-contract members: status codes, invoice
 * identifiers, buyer and seller details, totals, notification targets and PDF links. Codes,
 * amounts and dates are all carried as strings, so callers compare and parse them as text. Every
 * member declared here uses EmitDefaultValue = false, so any property left null is omitted when
 * the object is serialized. The goods lines are the one paired field: GoodsStr is the wire form
 * under "goodsDetail" and GoodsList is a typed view that is not a data member. Each setter
 * rebuilds the other, so whichever was assigned last decides both.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;
namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// 电子发票查询结果
    /// </summary>
    [DataContract]
    public class UmsEInvoiceQueryResponse : UmsEInvoiceResponse
    {
        #region 成员

        /// <summary>
        /// 发票状态
        /// 0开票成功;1开票失败;2待开票;3部分红冲;4全部红冲;5冲红失败；6开票中；9其他
        /// </summary>
        [DataMember(Name="status", EmitDefaultValue = false)]
        public string Status { get; set; }

        /// <summary>
        /// 发票介质
        /// 01纸质发票；02电子发票
        /// </summary>
        [DataMember(Name="invoiceMaterial", EmitDefaultValue = false)]
        public string EInvoiceMaterial { get; set; }

        /// <summary>
        /// 票种类型
        /// 01蓝票；04红票
        /// </summary>
        [DataMember(Name="invoiceType", EmitDefaultValue = false)]
        public string EInvoiceType { get; set; }

        /// <summary>
        /// 发票代码信息
        /// </summary>
        [DataMember(Name="invoiceCode", EmitDefaultValue = false)]
        public string EInvoiceCode { get; set; }

        /// <summary>
        /// 发票号码信息
        /// </summary>
        [DataMember(Name="invoiceNo", EmitDefaultValue = false)]
        public string EInvoiceNumber { get; set; }

        /// <summary>
        /// 校验码信息
        /// </summary>
        [DataMember(Name="checkCode", EmitDefaultValue = false)]
        public string CheckCode { get; set; }

        /// <summary>
        /// 密文信息
        /// </summary>
        [DataMember(Name = "cipherCode", EmitDefaultValue = false)]
        public string CipherCode { get; set; }

        /// <summary>
        /// 开票时间
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "issueDate", EmitDefaultValue = false)]
        public string IssueDate { get; set; }

        /// <summary>
        /// 原票发票号码
        /// </summary>
        [DataMember(Name="reverseInvoiceNo", EmitDefaultValue = false)]
        public string ReverseInvoiceNo { get; set; }

        /// <summary>
        /// 原票发票代码
        /// </summary>
        [DataMember(Name="reverseInvoiceCode", EmitDefaultValue = false)]
        public string ReverseInvoiceCode { get; set; }

        /// <summary>
        /// 原票校验码
        /// </summary>
        [DataMember(Name = "reverseCheckCode", EmitDefaultValue = false)]
        public string ReverseCheckCode { get; set; }

        /// <summary>
        /// 原票的密文
        /// </summary>
        [DataMember(Name = "reverseCipherCode", EmitDefaultValue = false)]
        public string ReverseCipherCode { get; set; }

        /// <summary>
        /// 原票开票时间
        /// </summary>
        [DataMember(Name="reverseDate", EmitDefaultValue = false)]
        public string ReverseDate { get; set; }

        /// <summary>
        /// 税控设备号
        /// </summary>
        [DataMember(Name="deviceNo", EmitDefaultValue = false)]
        public string DeviceNo { get; set; }

        /// <summary>
        /// 草票标识
        /// </summary>
        [DataMember(Name="qrCodeId", EmitDefaultValue = false)]
        public string QrCodeId { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        [DataMember(Name="storeId", EmitDefaultValue = false)]
        public string StoreId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        [DataMember(Name="storeName", EmitDefaultValue = false)]
        public string StoreName { get; set; }

        /// <summary>
        /// 销售方
        /// </summary>
        [DataMember(Name="merchantName", EmitDefaultValue = false)]
        public string MerchantName { get; set; }

        /// <summary>
        /// 购方公司税号
        /// </summary>
        [DataMember(Name = "buyerTaxCode", EmitDefaultValue = false)]
        public string Gfnsrsbh { get; set; }

        /// <summary>
        /// 购方公司名称
        /// </summary>
        [DataMember(Name = "buyerName", EmitDefaultValue = false)]
        public string Gfmc { get; set; }

        /// <summary>
        /// 购方公司地址
        /// </summary>
        [DataMember(Name = "buyerAddress", EmitDefaultValue = false)]
        public string Gfdzdh { get; set; }

        /// <summary>
        /// 购买方电话
        /// </summary>
        [DataMember(Name="buyerTelephone", EmitDefaultValue = false)]
        public string Phone { get; set; }

        /// <summary>
        /// 购方公司银行账号
        /// </summary>
        [DataMember(Name = "buyerBank", EmitDefaultValue = false)]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购方银行名称及账号
        /// </summary>
        [DataMember(Name="buyerAccount", EmitDefaultValue = false)]
        public string BuyerAccount { get; set; }

        /// <summary>
        /// 销方公司名称
        /// </summary>
        [DataMember(Name="sellerName", EmitDefaultValue = false)]
        public string SellerName { get; set; }

        /// <summary>
        /// 销方公司税号
        /// </summary>
        [DataMember(Name="sellerTaxCode", EmitDefaultValue = false)]
        public string SellerTaxCode { get; set; }

        /// <summary>
        /// 销方公司地址
        /// </summary>
        [DataMember(Name="sellerAddress", EmitDefaultValue = false)]
        public string SellerAddress { get; set; }

        /// <summary>
        /// 销方人电话
        /// </summary>
        [DataMember(Name="sellerTelphone", EmitDefaultValue = false)]
        public string SellerTelphone { get; set; }

        /// <summary>
        /// 销方人公司银行账号
        /// </summary>
        [DataMember(Name = "sellerBank", EmitDefaultValue = false)]
        public string SellerBank { get; set; }

        /// <summary>
        /// 销方人银行名称及账号
        /// </summary>
        [DataMember(Name="sellerAccount", EmitDefaultValue = false)]
        public string SellerAccount { get; set; }

        /// <summary>
        /// 收款人
        /// </summary>
        [DataMember(Name="payee", EmitDefaultValue = false)]
        public string Payee { get; set; }

        /// <summary>
        /// 复核人
        /// </summary>
        [DataMember(Name="checker", EmitDefaultValue = false)]
        public string Checker { get; set; }

        /// <summary>
        /// 开票人
        /// </summary>
        [DataMember(Name="drawer", EmitDefaultValue = false)]
        public string Drawer { get; set; }

        /// <summary>
        /// 发票备注信息
        /// </summary>
        [DataMember(Name="remark", EmitDefaultValue = false)]
        public string Remark { get; set; }

        /// <summary>
        /// 征税方式
        /// TaxMethodEnum:0正常;1差额征收；2差额征收_代开;3差额征收_父票
        /// </summary>
        [DataMember(Name="taxMethod", EmitDefaultValue = false)]
        public string TaxMethod { get; set; }

        /// <summary>
        /// 差额部分（差额征收）
        /// </summary>
        [DataMember(Name="deductionAmount", EmitDefaultValue = false)]
        public string DeductionAmount { get; set; }

        /// <summary>
        /// 金额（求和）
        /// </summary>
        [DataMember(Name="totalPriceIncludingTax", EmitDefaultValue = false)]
        public string Amount { get; set; }

        /// <summary>
        /// 税额合计
        /// </summary>
        [DataMember(Name="totalTax", EmitDefaultValue = false)]
        public string TotalTax { get; set; }

        /// <summary>
        /// 不含税金额合计
        /// </summary>
        [DataMember(Name="totalPrice", EmitDefaultValue = false)]
        public string TotalPrice { get; set; }

        /// <summary>
        /// Typed view of the goods lines, kept in step with _goodsStr by both setters and null
        /// whenever no goods detail is present. With no DataMember, the serializer never touches it
        /// directly; it is filled during deserialization only through the GoodsStr setter.
        /// </summary>
        private List<UmsEInvoiceGoods> _goodsList = null;
        /// <summary>
        /// 商品详情
        /// </summary>
        public List<UmsEInvoiceGoods> GoodsList
        {
            // Returns the cached list without re-parsing _goodsStr, so items added, removed or
            // edited after assignment are not reflected in GoodsStr until the list is assigned
            // again.
            get { return _goodsList; }
            set
            {
                // The list is stored first, so the serialization step below works on the new
                // value.
                _goodsList = value;
                // The text is cleared before the null check, so assigning null removes any stale
                // goodsDetail text and the key is then left out of the output.
                _goodsStr = null;
                // Only null skips serialization; an empty list is still passed to the serializer
                // and produces goodsDetail text.
                if (value != null)
                {
                    // Takes a snapshot of the list as text at assignment time through
                    // ObjectFactory; this string, not the list, is what goes out under
                    // goodsDetail.
                    _goodsStr = ObjectFactory.JsonSerializeNoFormat(_goodsList);
                }
            }
        }

        /// <summary>
        /// Wire form of the goods lines and the only goods state the data contract reads or writes.
        /// </summary>
        private string _goodsStr = null;
        /// <summary>
        /// 商品详情
        /// JSON字符串格式
        /// </summary>
        [DataMember(Name="goodsDetail", EmitDefaultValue = false)]
        public string GoodsStr
        {
            // Returns the stored text unchanged. If GoodsList was the last thing assigned, this is
            // the text produced at that moment, not a fresh rendering of the list's current
            // contents.
            get { return _goodsStr; }
            set
            {
                // Keeps the text exactly as given, so reading GoodsStr back returns the received
                // string rather than a re-serialized form.
                _goodsStr = value;
                // The old list is dropped first, so a null or empty string leaves GoodsList null
                // instead of holding goods from an earlier value.
                _goodsList = null;
                // Uses IsNullOrEmpty rather than a null test. Assigning "" keeps "" in _goodsStr
                // but leaves GoodsList null, and that empty string is still emitted, because only
                // null counts as the default for a string.
                if (!string.IsNullOrEmpty(value))
                {
                    // Parses the text into UmsEInvoiceGoods items. During deserialization this is
                    // where GoodsList gets filled, because the serializer assigns goodsDetail
                    // through this setter.
                    _goodsList = ObjectFactory.JsonDeserialize<List<UmsEInvoiceGoods>>(_goodsStr);
                }
            }
        }

        /// <summary>
        /// 通知手机号码
        /// 如果notify_mobile和notify_email不能为空，至少必须配置一个，用于接收开票结果的通知。
        /// </summary>
        [DataMember(Name="notifyMobileNo", EmitDefaultValue = false)]
        public string NotifyMobileNo { get; set; }

        /// <summary>
        /// 通知邮箱
        /// </summary>
        [DataMember(Name="notifyEmail", EmitDefaultValue = false)]
        public string Email { get; set; }

        /// <summary>
        /// 通知地址
        /// </summary>
        [DataMember(Name="notifyUrl", EmitDefaultValue = false)]
        public string NotifyUrl { get; set; }

        /// <summary>
        /// 商家邮箱
        /// </summary>
        [DataMember(Name="notifyMerEmail", EmitDefaultValue = false)]
        public string NotifyMerEmail { get; set; }

        /// <summary>
        /// 商家微信ID
        /// </summary>
        [DataMember(Name = "merWxAppId", EmitDefaultValue = false)]
        public string MerWxAppId { get; set; }

        /// <summary>
        /// 商家订单号
        /// </summary>
        [DataMember(Name="merWxOrderId", EmitDefaultValue = false)]
        public string MerWxOrderId { get; set; }

        /// <summary>
        /// 发票二维码信息
        /// </summary>
        [DataMember(Name="issueQrCode", EmitDefaultValue = false)]
        public string IssueQrCode { get; set; }

        /// <summary>
        /// 发票PDF下载地址
        /// </summary>
        [DataMember(Name="pdfUrl", EmitDefaultValue = false)]
        public string URL { get; set; }

        /// <summary>
        /// 发票PDF预览地址
        /// </summary>
        [DataMember(Name="pdfPreviewUrl", EmitDefaultValue = false)]
        public string PdfPreviewUrl { get; set; }

        /// <summary>
        /// 开票错误信息
        /// </summary>
        [DataMember(Name="errMsg", EmitDefaultValue = false)]
        public string OpenMsg { get; set; }

        /// <summary>
        /// 空白发票代码列表
        /// JSON字符串
        /// 例如:[{"count":1,"type":"0","code":"031002100111"}]
        /// </summary>
        [DataMember(Name="subList", EmitDefaultValue = false)]
        public string SubList { get; set; }

        #endregion
    }
}
