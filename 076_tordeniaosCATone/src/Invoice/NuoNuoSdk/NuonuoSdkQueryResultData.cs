/*
 * Holds a flat record of invoice fields as a data contract, so that a DataContract serializer (XML
 * or JSON) can turn a payload into an object and back. Each property is a plain getter and setter
 * over a private field. Each one carries a DataMember attribute whose Name gives the exact,
 * case-sensitive wire key, which differs in casing from the C# property name. All members are
 * strings except the nested rent info object, so amounts, times and flags arrive as text and any
 * parsing or checking is left to the caller. The class has no logic, and setters may be called in
 * any order.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    #region 开票结果查询 请求报文
    /// <summary>
    /// 查询结果字段
    /// </summary>
    [DataContractAttribute]
    public class NuonuoSdkQueryResultData
    {

        #region 参数
        /// <summary>
        /// Backing fields carry no attribute. Under DataContractAttribute only members marked
        /// DataMember are serialized, so these fields travel only through their properties and are
        /// never written as keys of their own.
        /// </summary>
        private string serialNo;

        /// <summary>
        /// The Name argument fixes the wire key as "serialNo". Without it the serializer would use
        /// the property name "SerialNo", and a payload keyed in lower camel case would no longer
        /// map here. IsRequired stays at its default of false, so a missing key leaves the field
        /// null rather than failing the read.
        /// </summary>
        [DataMemberAttribute(Name = "serialNo")]
        public string SerialNo { get { return serialNo; } set { serialNo = value; } }
        private string orderNo;

        [DataMemberAttribute(Name = "orderNo")]
        public string OrderNo { get { return orderNo; } set { orderNo = value; } }
        private string status;

        /// <summary>
        /// Status is kept as raw text with no mapping or range check, so callers that branch on
        /// status codes must compare the exact strings the payload uses.
        /// </summary>
        [DataMemberAttribute(Name = "status")]
        public string Status { get { return status; } set { status = value; } }
        private string statusMsg;

        [DataMemberAttribute(Name = "statusMsg")]
        public string StatusMsg { get { return statusMsg; } set { statusMsg = value; } }
        private string failCause;

        /// <summary>
        /// FailCause and StatusMsg are independent strings; nothing here fills one from the other,
        /// so either may be null while the other is set.
        /// </summary>
        [DataMemberAttribute(Name = "failCause")]
        public string FailCause { get { return failCause; } set { failCause = value; } }
        /// <summary>
        /// Declaration order has no effect on the wire. With no Order set on any DataMember, the
        /// data contract serializer writes members in alphabetical order of their Name values, for
        /// example "address" before "bankAccount" before "checkCode".
        /// </summary>
        private string pdfUrl;
        private string pictureUrl;
        private string invoiceTime;
        private string invoiceCode;
        private string invoiceNo;
        private string allElectronicInvoiceNumber;
        /// <summary>
        /// Amounts are strings, so a value such as "100.00" is carried exactly as received.
        /// Converting it to a number, and handling an empty or malformed value, falls to the code
        /// that reads these properties.
        /// </summary>
        private string exTaxAmount;
        private string taxAmount;
        private string orderAmount;
        private string payerName;
        private string payerTaxNo;
        private string address;
        private string telephone;
        private string bankAccount;
        private string invoiceKind;
        private string checkCode;
        private string qrCode;
        private string machineCode;
        private string cipherText;
        private string paperPdfUrl;
        private string ofdUrl;
        private string xmlUrl;
        private string clerk;
        private string payee;
        private string checker;
        private string salerAccount;
        private string salerTel;
        private string salerAddress;
        private string salerTaxNum;

        /// <summary>
        /// EmitDefaultValue stays at its default of true, so on serialization a property that was
        /// never set is written with a null value rather than left out.
        /// </summary>
        [DataMemberAttribute(Name = "pdfUrl")]
        public string PdfUrl { get { return pdfUrl; } set { pdfUrl = value; } }
        [DataMemberAttribute(Name = "pictureUrl")]
        public string PictureUrl { get { return pictureUrl; } set { pictureUrl = value; } }
        [DataMemberAttribute(Name = "invoiceTime")]
        public string InvoiceTime { get { return invoiceTime; } set { invoiceTime = value; } }
        [DataMemberAttribute(Name = "invoiceCode")]
        public string InvoiceCode { get { return invoiceCode; } set { invoiceCode = value; } }
        [DataMemberAttribute(Name = "invoiceNo")]
        public string InvoiceNo { get { return invoiceNo; } set { invoiceNo = value; } }
        [DataMemberAttribute(Name = "allElectronicInvoiceNumber")]
        public string AllElectronicInvoiceNumber { get { return allElectronicInvoiceNumber; } set { allElectronicInvoiceNumber = value; } }
        [DataMemberAttribute(Name = "exTaxAmount")]
        public string ExTaxAmount { get { return exTaxAmount; } set { exTaxAmount = value; } }
        [DataMemberAttribute(Name = "taxAmount")]
        public string TaxAmount { get { return taxAmount; } set { taxAmount = value; } }
        [DataMemberAttribute(Name = "orderAmount")]
        public string OrderAmount { get { return orderAmount; } set { orderAmount = value; } }
        [DataMemberAttribute(Name = "payerName")]
        public string PayerName { get { return payerName; } set { payerName = value; } }
        [DataMemberAttribute(Name = "payerTaxNo")]
        public string PayerTaxNo { get { return payerTaxNo; } set { payerTaxNo = value; } }
        [DataMemberAttribute(Name = "address")]
        public string Address { get { return address; } set { address = value; } }
        [DataMemberAttribute(Name = "telephone")]
        public string Telephone { get { return telephone; } set { telephone = value; } }
        [DataMemberAttribute(Name = "bankAccount")]
        public string BankAccount { get { return bankAccount; } set { bankAccount = value; } }
        [DataMemberAttribute(Name = "invoiceKind")]
        public string InvoiceKind { get { return invoiceKind; } set { invoiceKind = value; } }
        [DataMemberAttribute(Name = "checkCode")]
        public string CheckCode { get { return checkCode; } set { checkCode = value; } }
        [DataMemberAttribute(Name = "qrCode")]
        public string QrCode { get { return qrCode; } set { qrCode = value; } }
        [DataMemberAttribute(Name = "machineCode")]
        public string MachineCode { get { return machineCode; } set { machineCode = value; } }
        /// <summary>
        /// CipherText, QrCode and CheckCode are opaque strings here. They are stored and written
        /// back unchanged, with no decoding or length check.
        /// </summary>
        [DataMemberAttribute(Name = "cipherText")]
        public string CipherText { get { return cipherText; } set { cipherText = value; } }
        [DataMemberAttribute(Name = "paperPdfUrl")]
        public string PaperPdfUrl { get { return paperPdfUrl; } set { paperPdfUrl = value; } }
        [DataMemberAttribute(Name = "ofdUrl")]
        public string OfdUrl { get { return ofdUrl; } set { ofdUrl = value; } }
        [DataMemberAttribute(Name = "xmlUrl")]
        public string XmlUrl { get { return xmlUrl; } set { xmlUrl = value; } }
        [DataMemberAttribute(Name = "clerk")]
        public string Clerk { get { return clerk; } set { clerk = value; } }
        [DataMemberAttribute(Name = "payee")]
        public string Payee { get { return payee; } set { payee = value; } }
        [DataMemberAttribute(Name = "checker")]
        public string Checker { get { return checker; } set { checker = value; } }
        [DataMemberAttribute(Name = "salerAccount")]
        public string SalerAccount { get { return salerAccount; } set { salerAccount = value; } }
        [DataMemberAttribute(Name = "salerTel")]
        public string SalerTel { get { return salerTel; } set { salerTel = value; } }
        [DataMemberAttribute(Name = "salerAddress")]
        public string SalerAddress { get { return salerAddress; } set { salerAddress = value; } }
        [DataMemberAttribute(Name = "salerTaxNum")]
        public string SalerTaxNum { get { return salerTaxNum; } set { salerTaxNum = value; } }
        /// <summary>
        /// Second group of backing fields. As in the first group, each is reached only through the
        /// property with the matching DataMember name below.
        /// </summary>
        private string saleName;
        private string remark;
        private string productOilFlag;
        private string imgUrls;
        private string extensionNumber;
        private string terminalNumber;
        private string deptId;
        private string clerkId;
        private string oldInvoiceCode;
        private string oldInvoiceNo;
        private string oldEleInvoiceNumber;
        private string listFlag;
        private string listName;
        private string phone;
        private string notifyEmail;
        private string vehicleFlag;
        private string createTime;
        private string updateTime;
        private string stateUpdateTime;

        /// <summary>
        /// Keys match by exact spelling, so "saleName" here and "salerTaxNum" above are two
        /// distinct keys. Changing either Name to make them agree would stop the payload's value
        /// for that key from being read.
        /// </summary>
        [DataMemberAttribute(Name = "saleName")]
        public string SaleName { get { return saleName; } set { saleName = value; } }
        [DataMemberAttribute(Name = "remark")]
        public string Remark { get { return remark; } set { remark = value; } }
        [DataMemberAttribute(Name = "productOilFlag")]
        public string ProductOilFlag { get { return productOilFlag; } set { productOilFlag = value; } }
        /// <summary>
        /// ImgUrls is a single string, not a collection, so any list of addresses inside it stays
        /// in whatever textual form the payload used.
        /// </summary>
        [DataMemberAttribute(Name = "imgUrls")]
        public string ImgUrls { get { return imgUrls; } set { imgUrls = value; } }
        [DataMemberAttribute(Name = "extensionNumber")]
        public string ExtensionNumber { get { return extensionNumber; } set { extensionNumber = value; } }
        [DataMemberAttribute(Name = "terminalNumber")]
        public string TerminalNumber { get { return terminalNumber; } set { terminalNumber = value; } }
        [DataMemberAttribute(Name = "deptId")]
        public string DeptId { get { return deptId; } set { deptId = value; } }
        [DataMemberAttribute(Name = "clerkId")]
        public string ClerkId { get { return clerkId; } set { clerkId = value; } }
        /// <summary>
        /// oldInvoiceCode, oldInvoiceNo and oldEleInvoiceNumber are read as three separate strings.
        /// The class does not link them to InvoiceCode, InvoiceNo or AllElectronicInvoiceNumber, so
        /// any pairing is up to the caller.
        /// </summary>
        [DataMemberAttribute(Name = "oldInvoiceCode")]
        public string OldInvoiceCode { get { return oldInvoiceCode; } set { oldInvoiceCode = value; } }
        [DataMemberAttribute(Name = "oldInvoiceNo")]
        public string OldInvoiceNo { get { return oldInvoiceNo; } set { oldInvoiceNo = value; } }
        [DataMemberAttribute(Name = "oldEleInvoiceNumber")]
        public string OldEleInvoiceNumber { get { return oldEleInvoiceNumber; } set { oldEleInvoiceNumber = value; } }
        /// <summary>
        /// Flag properties such as ListFlag and VehicleFlag are strings, not booleans, so whatever
        /// token the payload uses is stored unchanged and must be interpreted by the caller.
        /// </summary>
        [DataMemberAttribute(Name = "listFlag")]
        public string ListFlag { get { return listFlag; } set { listFlag = value; } }
        [DataMemberAttribute(Name = "listName")]
        public string ListName { get { return listName; } set { listName = value; } }
        [DataMemberAttribute(Name = "phone")]
        public string Phone { get { return phone; } set { phone = value; } }
        [DataMemberAttribute(Name = "notifyEmail")]
        public string NotifyEmail { get { return notifyEmail; } set { notifyEmail = value; } }
        [DataMemberAttribute(Name = "vehicleFlag")]
        public string VehicleFlag { get { return vehicleFlag; } set { vehicleFlag = value; } }
        /// <summary>
        /// createTime, updateTime and stateUpdateTime are held as text, so no date format is
        /// enforced on read. An unexpected format only surfaces when a caller tries to parse it.
        /// </summary>
        [DataMemberAttribute(Name = "createTime")]
        public string CreateTime { get { return createTime; } set { createTime = value; } }
        [DataMemberAttribute(Name = "updateTime")]
        public string UpdateTime { get { return updateTime; } set { updateTime = value; } }
        [DataMemberAttribute(Name = "stateUpdateTime")]
        public string StateUpdateTime { get { return stateUpdateTime; } set { stateUpdateTime = value; } }
        /// <summary>
        /// Third group of backing fields, paired by name with the properties that follow.
        /// </summary>
        private string proxyInvoiceFlag;
        private string invoiceDate;
        private string invoiceType;
        private string redReason;
        /// <summary>
        /// The invalid time, source and reason keys are read independently. A payload may set some
        /// and not others, and the class makes no check that they are set together.
        /// </summary>
        private string invalidTime;
        private string invalidSource;
        private string invalidReason;
        private string specificReason;
        private string specificFactor;
        private string invoiceDifferenceType;
        private string emailNotifyStatus;
        private string phoneNotifyStatus;
        private string buyerManagerName;
        private string managerCardType;
        private string managerCardNo;
        /// <summary>
        /// bField1 to bField3 are mapped by their names as they stand, each to its own key.
        /// </summary>
        private string bField1;
        private string bField2;
        private string bField3;
        private string naturalPersonFlag;

        [DataMemberAttribute(Name = "proxyInvoiceFlag")]
        public string ProxyInvoiceFlag { get { return proxyInvoiceFlag; } set { proxyInvoiceFlag = value; } }
        /// <summary>
        /// invoiceDate and invoiceTime are separate keys held in separate fields. This class never
        /// derives one from the other, so either can be null while the other is set.
        /// </summary>
        [DataMemberAttribute(Name = "invoiceDate")]
        public string InvoiceDate { get { return invoiceDate; } set { invoiceDate = value; } }
        [DataMemberAttribute(Name = "invoiceType")]
        public string InvoiceType { get { return invoiceType; } set { invoiceType = value; } }
        [DataMemberAttribute(Name = "redReason")]
        public string RedReason { get { return redReason; } set { redReason = value; } }
        [DataMemberAttribute(Name = "invalidTime")]
        public string InvalidTime { get { return invalidTime; } set { invalidTime = value; } }
        [DataMemberAttribute(Name = "invalidSource")]
        public string InvalidSource { get { return invalidSource; } set { invalidSource = value; } }
        [DataMemberAttribute(Name = "invalidReason")]
        public string InvalidReason { get { return invalidReason; } set { invalidReason = value; } }
        [DataMemberAttribute(Name = "specificReason")]
        public string SpecificReason { get { return specificReason; } set { specificReason = value; } }
        [DataMemberAttribute(Name = "specificFactor")]
        public string SpecificFactor { get { return specificFactor; } set { specificFactor = value; } }
        [DataMemberAttribute(Name = "invoiceDifferenceType")]
        public string InvoiceDifferenceType { get { return invoiceDifferenceType; } set { invoiceDifferenceType = value; } }
        /// <summary>
        /// Both notify-status values are kept as text, with no mapping to a fixed set, so an
        /// unknown value is stored as is.
        /// </summary>
        [DataMemberAttribute(Name = "emailNotifyStatus")]
        public string EmailNotifyStatus { get { return emailNotifyStatus; } set { emailNotifyStatus = value; } }
        [DataMemberAttribute(Name = "phoneNotifyStatus")]
        public string PhoneNotifyStatus { get { return phoneNotifyStatus; } set { phoneNotifyStatus = value; } }
        [DataMemberAttribute(Name = "buyerManagerName")]
        public string BuyerManagerName { get { return buyerManagerName; } set { buyerManagerName = value; } }
        [DataMemberAttribute(Name = "managerCardType")]
        public string ManagerCardType { get { return managerCardType; } set { managerCardType = value; } }
        [DataMemberAttribute(Name = "managerCardNo")]
        public string ManagerCardNo { get { return managerCardNo; } set { managerCardNo = value; } }
        [DataMemberAttribute(Name = "bField1")]
        public string BField1 { get { return bField1; } set { bField1 = value; } }
        [DataMemberAttribute(Name = "bField2")]
        public string BField2 { get { return bField2; } set { bField2 = value; } }
        [DataMemberAttribute(Name = "bField3")]
        public string BField3 { get { return bField3; } set { bField3 = value; } }
        [DataMemberAttribute(Name = "naturalPersonFlag")]
        public string NaturalPersonFlag { get { return naturalPersonFlag; } set { naturalPersonFlag = value; } }
        /// <summary>
        /// The only member whose type is not string. The serializer builds it from the
        /// RealPropertyRentInfoData type, so that type must also be serializable by the same
        /// serializer for a read or write of this class to succeed.
        /// </summary>
        private RealPropertyRentInfoData realPropertyRentInfo;

        /// <summary>
        /// If the payload lacks the "realPropertyRentInfo" key or sends null, this property stays
        /// null, so callers must check it before reading its members.
        /// </summary>
        [DataMemberAttribute(Name = "realPropertyRentInfo")]
        public RealPropertyRentInfoData RealPropertyRentInfo { get { return realPropertyRentInfo; } set { realPropertyRentInfo = value; } }
        #endregion
    }
}
#endregion
