using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
  /// <summary>
  /// 开票服务请求
  /// </summary>
  [DataContract]
  public class NuoNuoSdkOpenRequest
  {
    /// <summary>
    /// 订单数据
    /// </summary>
    [DataMember(Name = "order")]
    public NuoNuoSdkOrderData Order { get; set; }
  }

  /// <summary>
  /// Marked both Serializable and DataContract so it can go through either binary or data-contract
  /// serialization. Only members carrying DataMember are written by the JSON serializer, and each
  /// Name is the exact key the platform reads, so renaming a property is safe but changing a Name
  /// changes the request.
  /// </summary>
  [System.Serializable]
  [DataContract]
  public class NuoNuoSdkOrderData {

    /// <summary> 
    ///  订单数据（对象）  
    /// </summary>
    public NuoNuoSdkOrderData() {
      // Every new order defaults to "pc", the electronic invoice line, because this program issues
      // e-invoices. A caller that needs another line must overwrite it after construction.
      this.InvoiceLine = "pc";
      // Defaults the remark to the temporary-parking-fee wording, so an order built without
      // setting Remark still carries a printed note. Setting Remark to null removes the default.
      this.Remark = "临时停车费";
      // The callback address is read when the object is constructed, not when it is sent. A change
      // to the configured URL affects only orders created afterwards. The platform can also
      // deliver the result to this address, alongside the polling done by the query method.
      this.CallBackUrl = NuoNuoSdkUtil.OpenEinvoiceNotifyServiceUrl;
    }  
    #region 订单头信息
    /// <summary>
    /// 购票方名称
    /// </summary>
    [DataMember(Name = "buyername")]
    public string Buyername { get; set; }

    /// <summary>
    /// 购票方税号
    /// </summary>
    [DataMember(Name = "buyerTaxNum")]
    public string BuyerTaxNum { get; set; }
    
    /// <summary>
    /// 购票方电话
    /// </summary>
    [DataMember(Name = "buyerTel")]
    public string BuyerTel { get; set; }

    /// <summary>
    /// 购票方地址
    /// </summary>
    [DataMember(Name = "buyerAddress")]
    public string BuyerAddress { get; set; }

    /// <summary>
    /// 购票方银行账户
    /// </summary>
    [DataMember(Name = "buyerAccount")]
    public string BuyerAccount { get; set; }

    /// <summary>
    /// 销售方税号
    /// </summary>
    [DataMember(Name = "salerTaxNum")]
    public string SalerTaxNum { get; set; }

    /// <summary>
    /// 销售方电话
    /// </summary>
    [DataMember(Name = "salerTel")]
    public string SalerTel { get; set; }

    /// <summary>
    /// 销售方地址
    /// </summary>
    [DataMember(Name = "salerAddress")]
    public string SalerAddress { get; set; }

    /// <summary>
    /// 销售方银行账户
    /// </summary>
    [DataMember(Name = "salerAccount")]
    public string SalerAccount { get; set; }

    /// <summary>
    /// 销方开户行及账号(1-发票左上角2-发票备注栏（不填默认为2）)
    /// </summary>
    [DataMember(Name = "showBankAccountType")]
    public string ShowBankAccountType { get; set; }

    /// <summary>
    /// 订单流水号
    /// </summary>
    [DataMember(Name = "orderNo")]
    public string OrderNo { get; set; }

    /// <summary>
    /// 开票日期
    /// </summary>
    [DataMember(Name = "invoiceDate")]
    public string InvoiceDate { get; set; }

    /// <summary>
    /// 蓝字发票代码
    /// </summary>
    [DataMember(Name = "invoiceCode")]
    public string InvoiceCode { get; set; }

    /// <summary>
    /// 蓝字发票号码
    /// </summary>
    [DataMember(Name = "invoiceNum")]
    public string InvoiceNum { get; set; }

    /// <summary>
    /// 红冲原因
    /// </summary>
    [DataMember(Name = "redReason")]
    public string RedReason { get; set; }

    /// <summary>
    /// 退票单流水号
    /// </summary>
    [DataMember(Name = "billInfoNo")]
    public string BillInfoNo { get; set; }

    /// <summary>
    /// 门店编码
    /// </summary>
    [DataMember(Name = "departmentId")]
    public string DepartmentId { get; set; }

    /// <summary>
    /// 开票员编码
    /// </summary>
    [DataMember(Name = "clerkId")]
    public string ClerkId { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    [DataMember(Name = "remark")]
    public string Remark { get; set; }

    /// <summary>
    /// 复核人
    /// </summary>
    [DataMember(Name = "checker")]
    public string Checker { get; set; }

    /// <summary>
    /// 收款人
    /// </summary>
    [DataMember(Name = "payee")]
    public string Payee { get; set; }

    /// <summary>
    /// 复核人显示类型
    /// </summary>
    [DataMember(Name = "showCheckerType")]
    public string ShowCheckerType { get; set; }

    /// <summary>
    /// 开票人
    /// </summary>
    [DataMember(Name = "clerk")]
    public string Clerk { get; set; }

    /// <summary>
    /// 清单标示 0-无清单 1有清单
    /// </summary>
    [DataMember(Name = "listFlag")]
    public string ListFlag { get; set; }

    /// <summary>
    /// 清单标题 货物名称（固定值）
    /// </summary>
    [DataMember(Name = "listName")]
    public string ListName { get; set; }

    /// <summary>
    /// 推送方式 0-邮箱， 1-短信，2-邮箱&短信，3-不推送
    /// </summary>
    [DataMember(Name = "pushMode")]
    public string PushMode { get; set; }

    /// <summary>
    /// 购票方手机号码
    /// </summary>
    [DataMember(Name = "buyerPhone")]
    public string BuyerPhone { get; set; }

    /// <summary>
    /// 购票方邮箱地址
    /// </summary>
    [DataMember(Name = "email")]
    public string Email { get; set; }

    /// <summary>
    /// 抄送人手机号码
    /// </summary>
    [DataMember(Name = "ccPhone")]
    public string CcPhone { get; set; }

    /// <summary>
    /// 抄送人邮箱地址
    /// </summary>
    [DataMember(Name = "ccEmail")]
    public string CcEmail { get; set; }
    #endregion

    #region 订单体信息

    /// <summary>
    /// 发票类型 1-蓝票 2-红票
    /// </summary>
    [DataMember(Name = "invoiceType")]
    public string InvoiceType { get; set; }

    /// <summary>
    /// 发票种类 pc 代表电票(默认）
    /// </summary>
    [DataMember(Name = "invoiceLine")]
    public string InvoiceLine { get; set; }

    /// <summary>
    /// 纸票类型 pt-普通发票（默认），zy-增值发票，
    ///          jdc-机动车发票，js-通用机打发票，cy-客运发票
    /// </summary>
    [DataMember(Name = "paperInvoiceType")]
    public string PaperInvoiceType { get; set; }

    /// <summary>
    /// 自定义类型 0（默认为0）
    /// </summary>
    [DataMember(Name = "specificFactor")]
    public string SpecificFactor { get; set; }

    /// <summary>
    /// 强制换开标志 0-正常换开（默认为0） 1-强制换开（专票超过6个月不允许开，强制换开标记）
    /// </summary>
    [DataMember(Name = "forceFlag")]
    public string ForceFlag { get; set; }

    /// <summary>
    /// 委托代开标志 0- 不是（默认为0） 1-是
    /// </summary>
    [DataMember(Name = "proxyInvoiceFlag")]
    public string ProxyInvoiceFlag { get; set; }

    /// <summary>
    /// 代开企业税号 如果委托标记为1，则代开企业税号必填
    /// </summary>
    [DataMember(Name = "taxRebateProxy")]
    public string TaxRebateProxy { get; set; }

    /// <summary>
    /// 使用非正常户的换开原因
    /// （1-换开正常户使用非正常户换开门店开票-40005，2-非正常门店开票）,
    /// 仅当使用非正常户开票时才会传入此字段
    /// </summary>
    [DataMember(Name = "invoiceDifferenceType")]
    public string InvoiceDifferenceType { get; set; }

    /// <summary>
    /// 企业回调地址 请求的地址与订阅的开票结果消息地址一致时，接收到的开票结果消息会加密
    /// </summary>
    [DataMember(Name = "callBackUrl")]
    public string CallBackUrl { get; set; }


    /// <summary>
    /// 扩展字段 收银机号
    /// </summary>
    [DataMember(Name = "extensionNumber")]
    public string ExtensionNumber { get; set; }

    /// <summary>
    /// 终端号 终端机号
    /// </summary>
    [DataMember(Name = "terminalNumber")]
    public string TerminalNumber { get; set; }

    /// <summary>
    /// 机器编码 机器编码
    /// </summary>
    [DataMember(Name = "machineCode")]
    public string MachineCode { get; set; }

    /// <summary>
    /// 来源标识 默认填0 0-pos端，1-web端，2-无线终端，3-微信端，4-自助终端，607-大客户直连
    /// </summary>
    [DataMember(Name = "vehicleFlag")]
    public string VehicleFlag { get; set; }

    /// <summary>
    /// 是否隐藏版本号 1-是.不传或传其他值则不隐藏
    /// </summary>
    [DataMember(Name = "hiddenBmbbbh")]
    public string HiddenBmbbbh { get; set; }

    /// <summary>
    /// 下一张发票代码
    /// </summary>
    [DataMember(Name = "nextInvoiceCode")]
    public string NextInvoiceCode { get; set; }

    /// <summary>
    /// 下一张发票号码
    /// </summary>
    [DataMember(Name = "nextInvoiceNum")]
    public string NextInvoiceNum { get; set; }

    /// <summary>
    /// 专票号段发票之票止号
    /// </summary>
    [DataMember(Name = "invoiceNumEnd")]
    public string InvoiceNumEnd { get; set; }

    /// <summary>
    /// 调查项（1：安全性，2：快捷性，3：服务态度和品质，4：真实性和可靠性）
    /// </summary>
    [DataMember(Name = "surveyAnswerType")]
    public string SurveyAnswerType { get; set; }

    /// <summary>
    /// 报销人（建筑服务）
    /// </summary>
    [DataMember(Name = "buyerManagerName")]
    public string BuyerManagerName { get; set; }

    /// <summary>
    /// 证件类型1-身份证2-军人身份证3- 武装警察身份证4-港澳通行证5-台湾通行证6-港澳居住证7-台湾居住证8-外国人永久居留身份证9-外国护照
    /// </summary>
    [DataMember(Name = "managerCardType")]
    public string ManagerCardType { get; set; }

    /// <summary>
    /// 证件号码（建筑服务、自然人、经办人）
    /// </summary>
    [DataMember(Name = "managerCardNo")]
    public string ManagerCardNo { get; set; }

    /// <summary>
    /// 制单日期/预键！
    /// </summary>
    [DataMember(Name = "bField1")]
    public string BField1 { get; set; }

    /// <summary>
    /// 报文类型/预键  ！
    /// </summary>
    [DataMember(Name = "bField2")]
    public string BField2 { get; set; }

    /// <summary>
    /// 医疗保险定点医药机构编码/预键！
    /// </summary>
    [DataMember(Name = "bField3")]
    public string BField3 { get; set; }
    /// <summary>
    /// 全面数字化的电子发票，自然人标记，
    /// （1-有自然人标记，其他-无自然人标记）
    /// </summary>
    [DataMember(Name = "naturalPersonFlag")]
    public string NaturalPersonFlag { get; set; }

    /// <summary>
    /// 证件类型（自然人） 1.居民身份证/护照,2.社会组织社会团体法人统一社会信用代码证书,3.事业单位法人事业单位法人证书,4.机关单位法人统一社会信用代码证书,5.军队、武警单位法人军队、武警部队备案通知书,6.下属单位社会信用代码赋码通知书,
    /// </summary>
    [DataMember(Name = "certificateType")]
    public string CertificateType { get; set; }

    /// <summary>
    /// 纳税人识别号校验标记 0-请求校验，0以外的值-不校验
    /// </summary>
    [DataMember(Name = "taxNumVerifyFlag")]
    public string TaxNumVerifyFlag { get; set; }

    /// <summary>
    /// 自然人开票校验标记，（0-校验开票点，0以外的值-不校验）
    /// </summary>
    [DataMember(Name = "naturalPersonVerifyFlag")]
    public string NaturalPersonVerifyFlag { get; set; }

    #endregion



    /// <summary>
    /// 发票明细
    /// </summary>
    [DataMember(Name = "invoiceDetail")]
    public List<InvoiceDetailData> InvoiceDetail { get; set; }

    /// <summary>
    /// 不动产租赁扩展
    /// </summary>
    [DataMember(Name = "realPropertyRentInfo")]
    public RealPropertyRentInfoData RealPropertyRentInfo { get; set; }
  }
}
