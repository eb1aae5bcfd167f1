/*
 * Carries the request body for issuing an invoice through the NuoNuo open API, with each property
 * serialized under the DataMember name on its attribute, mostly in lower case. The constructor
 * gives most optional members a default, chiefly the empty string, sets KpType to "1" and Tsfs to
 * "0", and stamps InvoiceDate with the local time of construction. The buyer details, OrderNo,
 * Clerk, SaleTaxnum, Email, Deptid and the Detail goods list are left null, so the caller fills
 * them before serializing. Beyond that, every property simply reads or writes its backing field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuo {
    /// <summary>
    /// 诺诺openapi开票请求数据
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class NuoNuoOpenData {
        #region data

        /// <summary>
        /// Private backing fields. With Serializable, binary serialization stores these names,
        /// while DataContract output uses the Name values on the property attributes, so renaming a
        /// property alone leaves that wire format unchanged.
        /// </summary>
        private string buyerName;
        private string taxNum;
        private string phone;
        private string address;
        private string account;
        private string telephone;
        private string orderNo;
        /// <summary>
        /// A value type, so it is never null. It holds the DateTime.Now taken in the constructor
        /// until it is replaced, not the moment the request is sent.
        /// </summary>
        private System.DateTime invoiceDate;
        private string clerk;
        private string saleAccount;
        private string salePhone;
        private string saleAddress;
        private string saleTaxnum;
        private string kpType;
        private string message;
        private string payee;
        private string checker;
        private string fpdm;
        private string fphm;
        private string tsfs;
        private string email;
        private string qdbz;
        private string qdxmmc;
        private string dkbz;
        private string deptid;
        private string clerkId;
        private string invoiceLine;
        private string cpybz;
        private string billInfoNo;
        /// <summary>
        /// The setter stores the list reference as given and makes no copy, so later changes made
        /// through either reference show up in the serialized request.
        /// </summary>
        private System.Collections.Generic.List<NuoNuoEInvoiceGoods> detail;
        #endregion

        #region prop
        /// <summary>
        /// 购方名称 sting (100) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "buyername")]
        public string Buyername {
            // Buyername, TaxNum, Phone, Address and Account are all left null by the constructor.
            // Since EmitDefaultValue is not turned off, they are written out as explicit nulls
            // when unset.
            get {
                return this.buyerName;
            }
            set {
                this.buyerName = value;
            }
        }
        /// <summary>
        /// 纳税人识别号 string(20) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "taxnum")]
        public string TaxNum {
            get {
                return this.taxNum;
            }
            set {
                this.taxNum = value;
            }
        }
        /// <summary>
        /// 联系手机 string (20) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "phone")]
        public string Phone {
            get {
                return this.phone;
            }
            set {
                this.phone = value;
            }
        }
        /// <summary>
        /// 地址 string (100) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "address")]
        public string Address {
            get {
                return this.address;
            }
            set {
                this.address = value;
            }
        }
        /// <summary>
        /// 银行账户 string(100) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "account")]
        public string Account {
            get {
                return this.account;
            }
            set {
                this.account = value;
            }
        }
        /// <summary>
        /// 联系电话 String (20) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "telephone")]
        public string Telephone {
            // Telephone starts as "" while Phone starts as null, so the two contact numbers
            // serialize differently when neither is set.
            get {
                return this.telephone;
            }
            set {
                this.telephone = value;
            }
        }
        /// <summary>
        /// 发票请求唯一流水号 string (50) 是
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderno")]
        public string OrderNo {
            // The constructor leaves this null, so each request sets its own value; the doc
            // comment marks it as required and as the request's unique serial number.
            get {
                return this.orderNo;
            }
            set {
                this.orderNo = value;
            }
        }
        /// <summary>
        /// 开票日期 DateTime 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "invoicedate")]
        public System.DateTime InvoiceDate {
            get {
                return this.invoiceDate;
            }
            set {
                this.invoiceDate = value;
            }
        }
        /// <summary>
        /// 开票人 string (20) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "clerk")]
        public string Clerk {
            // Clerk is left null by the constructor, as are SaleTaxnum and Deptid, while ClerkId
            // starts as ""; callers set the ones the request needs.
            get {
                return this.clerk;
            }
            set {
                this.clerk = value;
            }
        }
        /// <summary>
        /// 销方银行账户 string(100) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "saleaccount")]
        public string SaleAccount {
            get {
                return this.saleAccount;
            }
            set {
                this.saleAccount = value;
            }
        }
        /// <summary>
        /// 销方联系电话 string (100) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "salephone")]
        public string SalePhone {
            get {
                return this.salePhone;
            }
            set {
                this.salePhone = value;
            }
        }
        /// <summary>
        /// 销方地址 string (100) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "saleaddress")]
        public string SaleAddress {
            get {
                return this.saleAddress;
            }
            set {
                this.saleAddress = value;
            }
        }
        /// <summary>
        /// 销方纳税人识别号 string (20)
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "saletaxnum")]
        public string SaleTaxnum {
            get {
                return this.saleTaxnum;
            }
            set {
                this.saleTaxnum = value;
            }
        }
        /// <summary>
        /// 开票类型 String (1) 否 0：蓝票、1：红票
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "kptype")]
        public string KpType {
            // The constructor defaults this to "1", which the doc comment above maps to 红票. A
            // caller wanting "0" (蓝票) must set it explicitly.
            get {
                return this.kpType;
            }
            set {
                this.kpType = value;
            }
        }
        /// <summary>
        /// 备注 string (300) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "message")]
        public string Message {
            get {
                return this.message;
            }
            set {
                this.message = value;
            }
        }
        /// <summary>
        /// 收款人 String (20) 否 收款人
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "payee")]
        public string Payee {
            get {
                return this.payee;
            }
            set {
                this.payee = value;
            }
        }
        /// <summary>
        /// 复核人 String (20) 否 复核人
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "checker")]
        public string Checker {
            get {
                return this.checker;
            }
            set {
                this.checker = value;
            }
        }
        /// <summary>
        /// 对应蓝票代码 string (12) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fpdm")]
        public string Fpdm {
            // Starts as "" from the constructor, as does Fphm; both are sent as empty strings
            // unless a caller sets them.
            get {
                return this.fpdm;
            }
            set {
                this.fpdm = value;
            }
        }
        /// <summary>
        /// 对应蓝票号码 string (8) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fphm")]
        public string Fphm {
            get {
                return this.fphm;
            }
            set {
                this.fphm = value;
            }
        }
        /// <summary>
        /// 推送方式 string (1 ) 必填 0：推送邮箱和手机，不推送为1或空
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "tsfs")]
        public string Tsfs {
            // Defaults to "0" in the constructor. By the comment above, that value requests the
            // push, while "1" or empty turns it off.
            get {
                return this.tsfs;
            }
            set {
                this.tsfs = value;
            }
        }
        /// <summary>
        /// 销方邮箱 string(32) 否 邮件总长度限制为64
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "email")]
        public string Email {
            // Unlike most optional strings here, the constructor leaves Email null, so an unset
            // Email is written as null, not "".
            get {
                return this.email;
            }
            set {
                this.email = value;
            }
        }
        /// <summary>
        /// 清单标志 string(2) 否 0或者为空：不打印清单
        ///1：打印带清单发票 ；
        /// 担当详细清单行数：1~127行
        /// 当清单长度10~15行时，清单不打印勾选项，不打印一级和二级标题
        /// 当清单长度16~22行时，清单打印合价栏下方，打印一级标题
        /// 当清单长度超过23行，清单选定表格拆分，打印于后续独立清单，默认无清单标题，一二级标题不打印
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "qdbz")]
        public string Qdbz {
            // Starts as "", which the comment above treats like "0": no list is printed. The
            // line-count ranges apply only when it is "1".
            get {
                return this.qdbz;
            }
            set {
                this.qdbz = value;
            }
        }
        /// <summary>
        /// 清单项目名称 String (20) 否 项目名称超过此限制进行截取展示
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "qdxmmc")]
        public string Qdxmmc {
            get {
                return this.qdxmmc;
            }
            set {
                this.qdxmmc = value;
            }
        }
        /// <summary>
        /// 打印单位总额标志  string(1) 否 是否打印单位总额
        /// 0或者为空：不打印
        /// 1：打印
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "dkbz")]
        public string Dkbz {
            // Starts as "", which by the comment above means the total is not printed.
            get {
                return this.dkbz;
            }
            set {
                this.dkbz = value;
            }
        }
        /// <summary>
        /// 部门id string(20) 否
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "deptid")]
        public string Deptid {
            get {
                return this.deptid;
            }
            set {
                this.deptid = value;
            }
        }
        /// <summary>
        /// 开票员ID string(20)
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "clerkid")]
        public string ClerkId {
            get {
                return this.clerkId;
            }
            set {
                this.clerkId = value;
            }
        }
        /// <summary>
        /// 发票行性质 string(1)  1：正常行；2：折扣行 ；3：被折扣行
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "invoiceLine")]
        public string InvoiceLine {
            // The wire name "invoiceLine" is mixed case, unlike most members here. DataContract
            // names match case-sensitively, so the receiving side sees exactly this spelling. The
            // constructor sets the value to "".
            get {
                return this.invoiceLine;
            }
            set {
                this.invoiceLine = value;
            }
        }
        /// <summary>
        /// 冲红标志
        /// 1：冲正蓝票
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cpybz")]
        public string Cpybz {
            get {
                return this.cpybz;
            }
            set {
                this.cpybz = value;
            }
        }
        /// <summary>
        /// 票据信息编码 String (50) 否 留用参数，商户自定义开票终端编码。仅会在响应报文参数email_info、sms_info中返回
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "billInfoNo")]
        public string BillInfoNo {
            // Also mixed case on the wire ("billInfoNo"); it starts as "" from the constructor.
            get {
                return this.billInfoNo;
            }
            set {
                this.billInfoNo = value;
            }
        }
        /// <summary>
        /// 商品信息 是 最多支持 10条商品信息
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "detail")]
        public System.Collections.Generic.List<NuoNuoEInvoiceGoods> Detail {
            // Starts null because the constructor never assigns it. The list is sent with whatever
            // count it holds, so keeping within the limit of 10 above is up to the code that fills
            // it.
            get {
                return this.detail;
            }
            set {
                this.detail = value;
            }
        }
        #endregion
        /// <summary>
        /// Assigns through the setters, which only store values, so the order of these lines
        /// carries no meaning. DataContract deserialization does not call this constructor, so an
        /// object read back from data gets null or default values, not these defaults, for any
        /// member the data omits.
        /// </summary>
        public NuoNuoOpenData() {
            this.KpType = "1";
            this.Telephone = "";
            this.InvoiceDate = System.DateTime.Now;
            // The seller account, phone and address start as "", while SaleTaxnum stays null.
            this.SaleAccount = "";
            this.SalePhone = "";
            this.SaleAddress = "";
            this.Message = "";
            this.Payee = "";
            this.Checker = "";
            this.Fpdm = "";
            this.Fphm = "";
            this.Tsfs = "0";
            this.Qdbz = "";
            this.Qdxmmc = "";
            this.Dkbz = "";
            this.ClerkId = "";
            this.InvoiceLine = "";
            this.Cpybz = "";
            this.BillInfoNo = "";
        }

    }
}
