/*
 * Defines the data contracts for a red invoice confirmation request. The top-level request carries
 * identifiers of the original blue invoice, seller and buyer details, contact and callback fields,
 * and a list of line items. DataMember names fix the serialized keys; only marked properties are
 * serialized, not their private backing fields. Every scalar value is a string, so numbers,
 * amounts, dates and flags must already be formatted as text by whoever fills these objects.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// Each property serializes under the camel-case form of its own name, except InvoiceDetail,
    /// which uses "detail".
    /// </summary>
    [DataContract]
    public class NuoNuoSdkSaveInvoiceRedConfirmRequest
    {
        private string billId;
        private string blueInvoiceLine;
        private string applySource;
        private string blueInvoiceNumber;
        private string blueInvoiceCode;
        private string blueElecInvoiceNumber;
        /// <summary>
        /// Held as text, so the date format sent is whatever the caller writes here.
        /// </summary>
        private string billTime;
        private string sellerTaxNo;
        private string sellerName;
        private string departmentId;
        private string clerkId;
        private string buyerTaxNo;
        private string buyerName;
        private string vatUsage;
        private string saleTaxUsage;
        private string accountStatus;
        private string redReason;
        private string extensionNumber;
        private string autoInvoice;
        private string orderNo;
        private string phone;
        private string email;
        private string callbackUrl;
        /// <summary>
        /// Null until assigned; nothing here creates the list.
        /// </summary>
        private List<RedInvoiceDetailData> invoiceDetail;

        [DataMember(Name = "billId")]
        public string BillId
        {
            get { return billId; }
            set { billId = value; }
        }

        [DataMember(Name = "blueInvoiceLine")]
        public string BlueInvoiceLine
        {
            get { return blueInvoiceLine; }
            set { blueInvoiceLine = value; }
        }

        [DataMember(Name = "applySource")]
        public string ApplySource
        {
            get { return applySource; }
            set { applySource = value; }
        }

        [DataMember(Name = "blueInvoiceNumber")]
        public string BlueInvoiceNumber
        {
            get { return blueInvoiceNumber; }
            set { blueInvoiceNumber = value; }
        }

        [DataMember(Name = "blueInvoiceCode")]
        public string BlueInvoiceCode
        {
            get { return blueInvoiceCode; }
            set { blueInvoiceCode = value; }
        }

        [DataMember(Name = "blueElecInvoiceNumber")]
        public string BlueElecInvoiceNumber
        {
            get { return blueElecInvoiceNumber; }
            set { blueElecInvoiceNumber = value; }
        }

        [DataMember(Name = "billTime")]
        public string BillTime
        {
            get { return billTime; }
            set { billTime = value; }
        }

        [DataMember(Name = "sellerTaxNo")]
        public string SellerTaxNo
        {
            get { return sellerTaxNo; }
            set { sellerTaxNo = value; }
        }

        [DataMember(Name = "sellerName")]
        public string SellerName
        {
            get { return sellerName; }
            set { sellerName = value; }
        }

        [DataMember(Name = "departmentId")]
        public string DepartmentId
        {
            get { return departmentId; }
            set { departmentId = value; }
        }

        [DataMember(Name = "clerkId")]
        public string ClerkId
        {
            get { return clerkId; }
            set { clerkId = value; }
        }

        [DataMember(Name = "buyerTaxNo")]
        public string BuyerTaxNo
        {
            get { return buyerTaxNo; }
            set { buyerTaxNo = value; }
        }

        [DataMember(Name = "buyerName")]
        public string BuyerName
        {
            get { return buyerName; }
            set { buyerName = value; }
        }

        [DataMember(Name = "vatUsage")]
        public string VatUsage
        {
            get { return vatUsage; }
            set { vatUsage = value; }
        }

        [DataMember(Name = "saleTaxUsage")]
        public string SaleTaxUsage
        {
            get { return saleTaxUsage; }
            set { saleTaxUsage = value; }
        }

        [DataMember(Name = "accountStatus")]
        public string AccountStatus
        {
            get { return accountStatus; }
            set { accountStatus = value; }
        }

        [DataMember(Name = "redReason")]
        public string RedReason
        {
            get { return redReason; }
            set { redReason = value; }
        }

        [DataMember(Name = "extensionNumber")]
        public string ExtensionNumber
        {
            get { return extensionNumber; }
            set { extensionNumber = value; }
        }

        [DataMember(Name = "autoInvoice")]
        public string AutoInvoice
        {
            get { return autoInvoice; }
            set { autoInvoice = value; }
        }

        [DataMember(Name = "orderNo")]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        [DataMember(Name = "phone")]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        [DataMember(Name = "email")]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        [DataMember(Name = "callbackUrl")]
        public string CallbackUrl
        {
            get { return callbackUrl; }
            set { callbackUrl = value; }
        }

        /// <summary>
        /// The key is "detail", not "invoiceDetail"; renaming it changes the payload.
        /// </summary>
        [DataMember(Name = "detail")]
        public List<RedInvoiceDetailData> InvoiceDetail
        {
            get { return invoiceDetail; }
            set { invoiceDetail = value; }
        }
    }

    /// <summary>
    /// One line item inside the request's detail list. [Serializable] is added alongside
    /// [DataContract]; DataContractSerializer uses the DataContract and its DataMember names.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RedInvoiceDetailData
    {
        private string blueDetailIndex;
        private string goodsName;
        private string unit;
        private string specType;
        /// <summary>
        /// Quantity, prices, amounts and rate below are strings, so precision and decimal format
        /// are the caller's responsibility; nothing here parses or checks them.
        /// </summary>
        private string num;
        private string taxExcludedPrice;
        private string taxExcludedAmount;
        private string taxAmount;
        private string taxRate;
        private string goodsCode;
        private string favouredPolicyFlag;

        [DataMember(Name = "blueDetailIndex")]
        public string BlueDetailIndex
        {
            get { return blueDetailIndex; }
            set { blueDetailIndex = value; }
        }

        [DataMember(Name = "goodsName")]
        public string GoodsName
        {
            get { return goodsName; }
            set { goodsName = value; }
        }

        [DataMember(Name = "unit")]
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        [DataMember(Name = "specType")]
        public string SpecType
        {
            get { return specType; }
            set { specType = value; }
        }

        [DataMember(Name = "num")]
        public string Num
        {
            get { return num; }
            set { num = value; }
        }

        [DataMember(Name = "taxExcludedPrice")]
        public string TaxExcludedPrice
        {
            get { return taxExcludedPrice; }
            set { taxExcludedPrice = value; }
        }

        [DataMember(Name = "taxExcludedAmount")]
        public string TaxExcludedAmount
        {
            get { return taxExcludedAmount; }
            set { taxExcludedAmount = value; }
        }

        [DataMember(Name = "taxAmount")]
        public string TaxAmount
        {
            get { return taxAmount; }
            set { taxAmount = value; }
        }

        [DataMember(Name = "taxRate")]
        public string TaxRate
        {
            get { return taxRate; }
            set { taxRate = value; }
        }

        [DataMember(Name = "goodsCode")]
        public string GoodsCode
        {
            get { return goodsCode; }
            set { goodsCode = value; }
        }

        /// <summary>
        /// Sent under the key "favouredPolicyFlag" as text, whatever string the caller assigns.
        /// </summary>
        [DataMember(Name = "favouredPolicyFlag")]
        public string FavouredPolicyFlag
        {
            get { return favouredPolicyFlag; }
            set { favouredPolicyFlag = value; }
        }
    }
}
