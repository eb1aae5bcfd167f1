/*
 * A data contract for an e-invoice callback payload. It adds invoice, reversal, buyer, seller,
 * amount, notification and PDF fields to the inherited request. All data members are strings, and
 * EmitDefaultValue=false leaves null ones out of the serialized output. Goods lines are held
 * twice: GoodsList is the typed list with no DataMember, and GoodsStr is its JSON text, sent as
 * goodsDetail. Assigning either property rebuilds the other through ObjectFactory, so the two stay
 * in step.
 */
using System.Collections.Generic;
using tordenia.os.Util;
using System.Runtime.Serialization;
namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// Under data contract rules only members marked DataMember are read or written, which is why
    /// GoodsList never appears on the wire and GoodsStr carries the goods instead.
    /// </summary>
    [DataContract]
    public class UmsEInvoiceCallbackRequest : UmsEInvoiceRequest
    {
        /// <summary>
        /// Each backing field starts null, and with EmitDefaultValue=false any property left unset
        /// is omitted rather than sent as null.
        /// </summary>
        private string _status;
        [DataMember(Name = "status", EmitDefaultValue = false)]
        public string Status { get { return _status; } set { _status = value; } }
        private string _eInvoiceMaterial;
        /// <summary>
        /// The wire name comes from Name, not from the property, so renaming a property here never
        /// changes the JSON key, while editing Name does.
        /// </summary>
        [DataMember(Name = "invoiceMaterial", EmitDefaultValue = false)]
        public string EInvoiceMaterial { get { return _eInvoiceMaterial; } set { _eInvoiceMaterial = value; } }
        private string _eInvoiceType;
        [DataMember(Name = "invoiceType", EmitDefaultValue = false)]
        public string EInvoiceType { get { return _eInvoiceType; } set { _eInvoiceType = value; } }
        private string _eInvoiceCode;
        [DataMember(Name = "invoiceCode", EmitDefaultValue = false)]
        public string EInvoiceCode { get { return _eInvoiceCode; } set { _eInvoiceCode = value; } }
        private string _eInvoiceNumber;
        [DataMember(Name = "invoiceNo", EmitDefaultValue = false)]
        public string EInvoiceNumber { get { return _eInvoiceNumber; } set { _eInvoiceNumber = value; } }
        private string _checkCode;
        [DataMember(Name = "checkCode", EmitDefaultValue = false)]
        public string CheckCode { get { return _checkCode; } set { _checkCode = value; } }
        private string _cipherCode;
        [DataMember(Name = "cipherCode", EmitDefaultValue = false)]
        public string CipherCode { get { return _cipherCode; } set { _cipherCode = value; } }
        /// <summary>
        /// Dates are kept as raw text with no parsing or format check here, so whatever form the
        /// sender uses passes through unchanged.
        /// </summary>
        private string _issueDate;
        [DataMember(Name = "issueDate", EmitDefaultValue = false)]
        public string IssueDate { get { return _issueDate; } set { _issueDate = value; } }
        /// <summary>
        /// The reverse fields mirror the invoice code, number, check code and cipher code fields
        /// above, under their own wire names.
        /// </summary>
        private string _reverseInvoiceNumber;
        [DataMember(Name = "reverseInvoiceNo", EmitDefaultValue = false)]
        public string ReverseInvoiceNo { get { return _reverseInvoiceNumber; } set { _reverseInvoiceNumber = value; } }
        private string _reverseInvoiceCode;
        [DataMember(Name = "reverseInvoiceCode", EmitDefaultValue = false)]
        public string ReverseInvoiceCode { get { return _reverseInvoiceCode; } set { _reverseInvoiceCode = value; } }
        private string _reverseCheckCode;
        [DataMember(Name = "reverseCheckCode", EmitDefaultValue = false)]
        public string ReverseCheckCode { get { return _reverseCheckCode; } set { _reverseCheckCode = value; } }
        private string _reverseCipherCode;
        [DataMember(Name = "reverseCipherCode", EmitDefaultValue = false)]
        public string ReverseCipherCode { get { return _reverseCipherCode; } set { _reverseCipherCode = value; } }
        private string _reverseDate;
        [DataMember(Name = "reverseDate", EmitDefaultValue = false)]
        public string ReverseDate { get { return _reverseDate; } set { _reverseDate = value; } }
        private string _deviceNo;
        [DataMember(Name = "deviceNo", EmitDefaultValue = false)]
        public string DeviceNo { get { return _deviceNo; } set { _deviceNo = value; } }
        private string _qrCodeId;
        [DataMember(Name = "qrCodeId", EmitDefaultValue = false)]
        public string QrCodeId { get { return _qrCodeId; } set { _qrCodeId = value; } }
        private string _storeId;
        [DataMember(Name = "storeId", EmitDefaultValue = false)]
        public string StoreId { get { return _storeId; } set { _storeId = value; } }
        private string _storeName;
        [DataMember(Name = "storeName", EmitDefaultValue = false)]
        public string StoreName { get { return _storeName; } set { _storeName = value; } }
        private string _merchantName;
        [DataMember(Name = "merchantName", EmitDefaultValue = false)]
        public string MerchantName { get { return _merchantName; } set { _merchantName = value; } }
        /// <summary>
        /// Gfnsrsbh, Gfmc, Gfdzdh and Gfyhmczh carry the buyer fields, so the wire names
        /// (buyerTaxCode, buyerName, buyerAddress, buyerBank) are what the JSON holds.
        /// </summary>
        private string _gFNSRSBH;
        [DataMember(Name = "buyerTaxCode", EmitDefaultValue = false)]
        public string Gfnsrsbh { get { return _gFNSRSBH; } set { _gFNSRSBH = value; } }
        private string _gFMC;
        [DataMember(Name = "buyerName", EmitDefaultValue = false)]
        public string Gfmc { get { return _gFMC; } set { _gFMC = value; } }
        private string _gFDZDH;
        [DataMember(Name = "buyerAddress", EmitDefaultValue = false)]
        public string Gfdzdh { get { return _gFDZDH; } set { _gFDZDH = value; } }
        private string _phone;
        [DataMember(Name = "buyerTelephone", EmitDefaultValue = false)]
        public string Phone { get { return _phone; } set { _phone = value; } }
        private string _gFYHMCZH;
        [DataMember(Name = "buyerBank", EmitDefaultValue = false)]
        public string Gfyhmczh { get { return _gFYHMCZH; } set { _gFYHMCZH = value; } }
        private string _buyerAccount;
        [DataMember(Name = "buyerAccount", EmitDefaultValue = false)]
        public string BuyerAccount { get { return _buyerAccount; } set { _buyerAccount = value; } }
        private string _sellerName;
        [DataMember(Name = "sellerName", EmitDefaultValue = false)]
        public string SellerName { get { return _sellerName; } set { _sellerName = value; } }
        private string _sellerTaxCode;
        [DataMember(Name = "sellerTaxCode", EmitDefaultValue = false)]
        public string SellerTaxCode { get { return _sellerTaxCode; } set { _sellerTaxCode = value; } }
        private string _sellerAddress;
        [DataMember(Name = "sellerAddress", EmitDefaultValue = false)]
        public string SellerAddress { get { return _sellerAddress; } set { _sellerAddress = value; } }
        private string _sellerTelphone;
        [DataMember(Name = "sellerTelphone", EmitDefaultValue = false)]
        public string SellerTelphone { get { return _sellerTelphone; } set { _sellerTelphone = value; } }
        private string _sellerBank;
        [DataMember(Name = "sellerBank", EmitDefaultValue = false)]
        public string SellerBank { get { return _sellerBank; } set { _sellerBank = value; } }
        private string _sellerAccount;
        [DataMember(Name = "sellerAccount", EmitDefaultValue = false)]
        public string SellerAccount { get { return _sellerAccount; } set { _sellerAccount = value; } }
        private string _payee;
        [DataMember(Name = "payee", EmitDefaultValue = false)]
        public string Payee { get { return _payee; } set { _payee = value; } }
        private string _checker;
        [DataMember(Name = "checker", EmitDefaultValue = false)]
        public string Checker { get { return _checker; } set { _checker = value; } }
        private string _drawer;
        [DataMember(Name = "drawer", EmitDefaultValue = false)]
        public string Drawer { get { return _drawer; } set { _drawer = value; } }
        private string _remark;
        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public string Remark { get { return _remark; } set { _remark = value; } }
        private string _taxMethod;
        [DataMember(Name = "taxMethod", EmitDefaultValue = false)]
        public string TaxMethod { get { return _taxMethod; } set { _taxMethod = value; } }
        /// <summary>
        /// Money values are strings with no numeric conversion or rounding in this class, so a
        /// caller that sums or compares amounts must parse them first.
        /// </summary>
        private string _deductionAmount;
        [DataMember(Name = "deductionAmount", EmitDefaultValue = false)]
        public string DeductionAmount { get { return _deductionAmount; } set { _deductionAmount = value; } }
        /// <summary>
        /// Amount is serialized as totalPriceIncludingTax, while TotalPrice below is a separate
        /// field with its own key.
        /// </summary>
        private string _amount;
        [DataMember(Name = "totalPriceIncludingTax", EmitDefaultValue = false)]
        public string Amount { get { return _amount; } set { _amount = value; } }
        private string _totalTax;
        [DataMember(Name = "totalTax", EmitDefaultValue = false)]
        public string TotalTax { get { return _totalTax; } set { _totalTax = value; } }
        private string _totalPrice;
        [DataMember(Name = "totalPrice", EmitDefaultValue = false)]
        public string TotalPrice { get { return _totalPrice; } set { _totalPrice = value; } }
        
        /// <summary>
        /// Starts null, and GoodsStr likewise, so a fresh object emits no goodsDetail until one of
        /// the two properties is assigned.
        /// </summary>
        private List<UmsEInvoiceGoods> _goodsList = null;
        public List<UmsEInvoiceGoods> GoodsList
        {
            get { return this._goodsList; }
            set
            {
                // The list reference itself is stored, so items added to it later show up in
                // GoodsStr only after GoodsList is assigned again.
                this._goodsList = value;
                // Clearing the text first means that assigning null leaves GoodsStr null as well,
                // so goodsDetail is dropped from the output instead of sending stale goods.
                this._goodsStr = null;
                if (null != value)
                {
                    // The serialized form is compact JSON text, for example a one-item list
                    // becomes a string starting with "[{", and that whole string is the value of
                    // goodsDetail, not a nested array.
                    this._goodsStr = ObjectFactory.JsonSerializeNoFormat<List<UmsEInvoiceGoods>>(this._goodsList);
                }
            }
        }
        private string _goodsStr = null;
        /// <summary>
        /// Because this property, not the list, is the DataMember, deserializing an incoming
        /// payload sets goodsDetail through this setter, and that is how GoodsList gets filled.
        /// </summary>
        [DataMember(Name = "goodsDetail", EmitDefaultValue = false)]
        public string GoodsStr
        {
            get { return this._goodsStr; }
            set
            {
                this._goodsStr = value;
                // The list is cleared before parsing, so a null or empty string leaves GoodsList
                // null, and a new value never keeps items from an earlier one.
                this._goodsList = null;
                // An empty string stays stored in GoodsStr while GoodsList stays null, but the
                // text "[]" is parsed into an empty, non-null list.
                if (!string.IsNullOrEmpty(value))
                {
                    // Parsing uses the already stored _goodsStr, so if the text is malformed the
                    // string is kept and whatever ObjectFactory does on failure decides the list
                    // state.
                    this._goodsList = ObjectFactory.JsonDeserialize<List<UmsEInvoiceGoods>>(this._goodsStr);
                }
            }
        }
        /// <summary>
        /// The notify fields carry mobile, email, callback URL and merchant email targets as plain
        /// strings, with no format checks here.
        /// </summary>
        private string _notifyMobileNo;
        [DataMember(Name = "notifyMobileNo", EmitDefaultValue = false)]
        public string NotifyMobileNo { get { return _notifyMobileNo; } set { _notifyMobileNo = value; } }
        private string _email;
        [DataMember(Name = "notifyEmail", EmitDefaultValue = false)]
        public string Email { get { return _email; } set { _email = value; } }
        private string _notifyUrl;
        [DataMember(Name = "notifyUrl", EmitDefaultValue = false)]
        public string NotifyUrl { get { return _notifyUrl; } set { _notifyUrl = value; } }
        private string _notifyMerEmail;
        [DataMember(Name = "notifyMerEmail", EmitDefaultValue = false)]
        public string NotifyMerEmail { get { return _notifyMerEmail; } set { _notifyMerEmail = value; } }
        private string _merWxAppId;
        [DataMember(Name = "merWxAppId", EmitDefaultValue = false)]
        public string MerWxAppId { get { return _merWxAppId; } set { _merWxAppId = value; } }
        private string _merWxOrderId;
        [DataMember(Name = "merWxOrderId", EmitDefaultValue = false)]
        public string MerWxOrderId { get { return _merWxOrderId; } set { _merWxOrderId = value; } }
        /// <summary>
        /// URL is serialized as pdfUrl, alongside PdfPreviewUrl below, so both PDF links travel as
        /// separate keys.
        /// </summary>
        private string _url;
        [DataMember(Name = "pdfUrl", EmitDefaultValue = false)]
        public string URL { get { return _url; } set { _url = value; } }
        private string _pdfPreviewUrl;
        [DataMember(Name = "pdfPreviewUrl", EmitDefaultValue = false)]
        public string PdfPreviewUrl { get { return _pdfPreviewUrl; } set { _pdfPreviewUrl = value; } }
        private string _source;
        [DataMember(Name = "source", EmitDefaultValue = false)]
        public string Source { get { return _source; } set { _source = value; } }
        /// <summary>
        /// OpenMsg maps to the errMsg key, so code that looks for an error text should read this
        /// property.
        /// </summary>
        private string _openMsg;
        [DataMember(Name = "errMsg", EmitDefaultValue = false)]
        public string OpenMsg { get { return _openMsg; } set { _openMsg = value; } }
        private string _subList;
        /// <summary>
        /// Unlike goodsDetail, subList is kept only as raw text, with no typed list or parsing
        /// attached.
        /// </summary>
        [DataMember(Name = "subList", EmitDefaultValue = false)]
        public string SubList { get { return _subList; } set { _subList = value; } }
    }
}
