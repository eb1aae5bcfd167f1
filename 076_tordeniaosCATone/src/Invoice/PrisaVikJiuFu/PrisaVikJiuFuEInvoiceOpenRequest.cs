using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 百望电子发票开票接口请求类
    /// </summary>
    /// <remarks>
    /// Mini版电子发票开票=自定义开票申请请求
    /// </remarks>
    [DataContract]
    public class PrisaVikJiuFuEInvoiceOpenRequest : PrisaVikJiuFuRequest
    {
        /// <summary>
        /// 默认的电子发票类型代码
        /// </summary>
        public const string DEFAULT_EINVOICE_TYPE = "026";

        /// <summary>
        /// (必填)发票请求号，8-40位，订单号+冲红次数，每次冲红+1，正数发票无需填写
        /// </summary>
        [DataMember(Name = "reqSerialNo")]
        public string ReqSerialNo { get; set; }

        /// <summary>
        /// (必填)终端号：026 = 普通电子发票(该终端为平台默认，建议使用该种类型)
        /// </summary>
        [DataMember(Name = "terminalCode")]
        public string TerminalCode { get; set; }

        /// <summary>
        /// (必填)电子票票种代码：0-电子普通发票 1-电子专用发票 2-卷式发票
        /// </summary>
        /// 一般发票 0    专用发票 1   卷式发票 2
        [DataMember(Name = "invoiceKindCode")]
        public string InvoiceKindCode { get; set; }

        /// <summary>
        /// (必填)0-正票开具，1-红票开具
        /// </summary>
        [DataMember(Name = "invoiceType")]
        public int InvoiceType { get; set; }

        /// <summary>
        /// (选填)购方纳税人识别号（增值税专用发票请填该字段），单张发票金额在300元（含）以下时，['buyerName','buyerTaxCode']可为空，单张发票金额超过300元（不含）时，['buyerName','buyerTaxCode']均不能为空。
        /// </summary>
        [DataMember(Name = "buyerTaxCode")]
        public string BuyerTaxCode { get; set; }

        /// <summary>
        /// (选填)购方名称，单张发票金额在300元（含）以下时，['buyerName','buyerTaxCode']可为空，单张发票金额超过300元（不含）时，['buyerName','buyerTaxCode']均不能为空。
        /// </summary>
        [DataMember(Name = "buyerName")]
        public string BuyerName { get; set; }

        /// <summary>
        /// (选填)购方地址电话
        /// </summary>
        [DataMember(Name = "buyerTaxAddressTel")]
        public string BuyerTaxAddressTel { get; set; }

        /// <summary>
        /// (选填)购方银行名称账号
        /// </summary>
        [DataMember(Name = "buyerBankNameAccount")]
        public string BuyerBankNameAccount { get; set; }

        /// <summary>
        /// (选填)购方邮箱
        /// </summary>
        [DataMember(Name = "buyerEmail")]
        public string BuyerEmail { get; set; }

        /// <summary>
        /// (选填)购方手机
        /// </summary>
        [DataMember(Name = "buyerMobile")]
        public string BuyerMobile { get; set; }

        /// <summary>
        /// (必填)销方税号
        /// </summary>
        [DataMember(Name = "sellerTaxCode")]
        public string SellerTaxCode { get; set; }

        /// <summary>
        /// (必填)销方名称
        /// </summary>
        [DataMember(Name = "sellerName")]
        public string SellerName { get; set; }

        /// <summary>
        /// (必填)销方地址电话
        /// </summary>
        [DataMember(Name = "sellerTaxAddressTel")]
        public string SellerTaxAddressTel { get; set; }

        /// <summary>
        /// (必填)销方银行名称
        /// </summary>
        [DataMember(Name = "sellerBankNameAccount")]
        public string SellerBankNameAccount { get; set; }

        /// <summary>
        /// (必填)销方联系人
        /// </summary>
        [DataMember(Name = "sellerContact")]
        public string SellerContact { get; set; }

        /// <summary>
        /// (选填)征税方式 0：普通征税，9：差额征税
        /// </summary>
        [DataMember(Name = "taxationMode")]
        public int TaxationMode { get; set; }

        /// <summary>
        /// (选填)发票来源标记代码，零售：03
        /// </summary>
        [DataMember(Name = "specialFlag")]
        public string SpecialFlag { get; set; }

        /// <summary>
        /// (选填)差额征税扣减额，保留小数点后2位
        /// </summary>
        [DataMember(Name = "minusAmount")]
        public decimal MinusAmount { get; set; }

        /// <summary>
        /// (必填)不含税总金额
        /// </summary>
        [DataMember(Name = "amount")]
        public string Amount { get; set; }

        /// <summary>
        /// (必填)总税额
        /// </summary>
        [DataMember(Name = "taxAmount")]
        public string TaxAmount { get; set; }

        /// <summary>
        /// (必填)含税总金额
        /// </summary>
        [DataMember(Name = "totalAmount")]
        public string TotalAmount { get; set; }

        /// <summary>
        /// (选填)开票人
        /// </summary>
        [DataMember(Name = "drawer")]
        public string Drawer { get; set; }

        /// <summary>
        /// (选填)领票人
        /// </summary>
        [DataMember(Name = "payee")]
        public string Payee { get; set; }

        /// <summary>
        /// (选填)复核人
        /// </summary>
        [DataMember(Name = "checker")]
        public string Checker { get; set; }

        /// <summary>
        /// (选填)开票备注
        /// </summary>
        [DataMember(Name = "kpRemark")]
        public string KpRemark { get; set; }

        /// <summary>
        /// (红票必填)红字信息表编号-纸质,已下载的纸票红字信息表编号（增值税专用发票填写该字段）
        /// </summary>
        [DataMember(Name = "redInfoNo")]
        public string RedInfoNo { get; set; }

        /// <summary>
        /// (红票选填)原电票代码-纸质-电票 已下载的纸票代码
        /// </summary>
        [DataMember(Name = "originalInvoiceCode")]
        public string OriginalInvoiceCode { get; set; }

        /// <summary>
        /// (红票选填)原电票号码-纸质-电票 已开具的纸票代码
        /// </summary>
        [DataMember(Name = "originalInvoiceNo")]
        public string OriginalInvoiceNo { get; set; }

        /// <summary>
        /// (选填)扩展字段1 发票预留字段1
        /// </summary>
        [DataMember(Name = "expand1")]
        public string Expand1 { get; set; }

        /// <summary>
        /// (选填)扩展字段2 发票预留字段2
        /// </summary>
        [DataMember(Name = "expand2")]
        public string Expand2 { get; set; }

        /// <summary>
        /// (选填)扩展字段3 发票预留字段3
        /// </summary>
        [DataMember(Name = "expand3")]
        public string Expand3 { get; set; }

        /// <summary>
        /// (选填)扩展字段4 发票预留字段4
        /// </summary>
        [DataMember(Name = "expand4")]
        public string Expand4 { get; set; }

        /// <summary>
        /// (选填)商品清单 PrisaVikJiuFuEInvoiceGoods
        /// </summary>
        [DataMember(Name = "goodsList")]
        public System.Collections.Generic.List<PrisaVikJiuFuEInvoiceGoods> GoodsList { get; set; }
    }

    /// <summary>
    /// 百望电子发票开票请求包装类型
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisaVikJiuFuEInvoiceOpenRequestData
    {
    }
}
