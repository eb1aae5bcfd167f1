/*
 * Data contracts for an electronic-invoice issuing request sent to an external invoicing service.
 * The request carries seller, buyer and receiver details, a list of goods lines and optional
 * real-estate rental details. Each member goes out under its DataMember name, not its C# name; for
 * example OrderNo is sent as invoiceReqSerialNo. Members marked EmitDefaultValue = false are left
 * out of the payload while null. On a goods line, setting FavouredPolicyFlag or ZeroTaxFlag also
 * rewrites VatSpecialManage, so the order in which callers assign these three decides the final
 * value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    #region 壹沓科技的请求协议
    /// <summary>
    /// 壹沓科技请求的Data数据类
    /// </summary>
    [DataContract, Serializable]
    public class PiaoTongRequestData
    {
        /// <summary>
        /// The base type declares no members of its own and serves as the common type for request
        /// payloads.
        /// </summary>
        public PiaoTongRequestData()
        { }
    }

    /// <summary>
    /// 壹沓科技电子发票开票请求类
    /// </summary>
    [DataContract, Serializable]
    public class PiaoTongEInvoiceOpenRequestData : PiaoTongRequestData
    {
        /// <summary>
        /// 销售方税号
        /// </summary>
        [DataMember(Name = "taxpayerNum")]
        public string SalerTaxNum { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "invoiceReqSerialNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        [DataMember(Name = "invoiceIssueKindCode")]
        public string InvoiceType { get; set; }

        /// <summary>
        /// 购方名称
        /// </summary>
        [DataMember(Name = "buyerName")]
        public string BuyerName { get; set; }

        /// <summary>
        /// 购方税号
        /// </summary>
        [DataMember(Name = "buyerTaxpayerNum")]
        public string BuyerTaxNum { get; set; }

        /// <summary>
        /// 购方电话
        /// </summary>
        [DataMember(Name = "buyerTel")]
        public string BuyerTel { get; set; }

        /// <summary>
        /// 购方地址
        /// </summary>
        [DataMember(Name = "buyerAddress")]
        public string BuyerAddress { get; set; }

        /// <summary>
        /// 购方开户行名称
        /// </summary>
        [DataMember(Name = "buyerBankName")]
        public string BuyerBankName { get; set; }

        /// <summary>
        /// 购方开户行账号
        /// </summary>
        [DataMember(Name = "buyerBankAccount")]
        public string BuyerAccount { get; set; }

        /// <summary>
        /// 销售方电话
        /// </summary>
        [DataMember(Name = "sellerTel")]
        public string SalerTel { get; set; }

        /// <summary>
        /// 销售方地址
        /// </summary>
        [DataMember(Name = "sellerAddress")]
        public string SalerAddress { get; set; }

        /// <summary>
        /// 销售方开户行名称
        /// </summary>
        [DataMember(Name = "sellerBankName")]
        public string SalerBankName { get; set; }

        /// <summary>
        /// 销售方开户行账号
        /// </summary>
        [DataMember(Name = "sellerBankAccount")]
        public string SalerAccount { get; set; }

        /// <summary>
        /// 发票复核人名称
        /// </summary>
        [DataMember(Name = "reviewerName")]
        public string Checker { get; set; }

        /// <summary>
        /// 发票收款人名称
        /// </summary>
        [DataMember(Name = "casherName")]
        public string Payee { get; set; }

        /// <summary>
        /// 收票人名称
        /// </summary>
        [DataMember(Name = "takerName")]
        public string TakerName { get; set; }

        /// <summary>
        /// 收票人电话
        /// </summary>
        [DataMember(Name = "takerTel")]
        public string TakerTel { get; set; }

        /// <summary>
        /// 收票人电子邮箱
        /// </summary>
        [DataMember(Name = "takerEmail")]
        public string TakerEmail { get; set; }

        /// <summary>
        /// 开票人备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 销售方门店号
        /// </summary>
        [DataMember(Name = "shopNum")]
        public string ShopNum { get; set; }

        /// <summary>
        /// 开票项目列表
        /// </summary>
        [DataMember(Name = "itemList")]
        public List<PiaoTongEInvoiceGoods> GoodsList { get; set; }

        /// <summary>
        /// 不动产租赁服务信息
        /// </summary>
        [DataMember(Name = "realEstateRentalService", IsRequired = false, EmitDefaultValue = false)]
        public RealPropertyRentInfoData RealPropertyRentInfo { get; set; }

        /// <summary>
        /// 不动产租赁服务信息列表
        /// </summary>
        [DataMember(Name = "realEstateRentalList", IsRequired = false, EmitDefaultValue = false)]
        public List<RealPropertyRentInfoData> RealPropertyRentList { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so these defaults
        /// apply only to requests built in code.
        /// </summary>
        public PiaoTongEInvoiceOpenRequestData() : base()
        {
            // Callers that need another issue kind must overwrite this after construction.
            this.InvoiceType = "82";
            // The default remark is a parking-fee text, so any request issued for something else
            // must set Remark explicitly.
            this.Remark = "临时停车费";
        }
    }
    #endregion

    #region 壹沓科技的实体类
    /// <summary>
    /// 壹沓科技电子发票货物信息数据类
    /// </summary>
    [DataContract, Serializable]
    public class PiaoTongEInvoiceGoods
    {
        /// <summary>
        /// 货物名称
        /// </summary>
        [DataMember(Name = "goodsName")]
        public string GoodsName { get; set; }

        /// <summary>
        /// 税收分类编码
        /// </summary>
        [DataMember(Name = "taxClassificationCode")]
        public string GoodsCode { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        [DataMember(Name = "specificationModel", IsRequired = false, EmitDefaultValue = false)]
        public string Model { get; set; }

        /// <summary>
        /// 含税标志IncludeTaxFlag
        /// </summary>
        [DataMember(Name = "includeTaxFlag")]
        public string IncludeTaxFlag { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [DataMember(Name = "unitPrice")]
        public string Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember(Name = "quantity")]
        public string Quantity { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [DataMember(Name = "invoiceAmount")]
        public string InvoiceAmount { get; set; }

        /// <summary>
        /// 税额
        /// </summary>
        [DataMember(Name = "taxRateAmount")]
        public string Tax { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        [DataMember(Name = "taxRateValue")]
        public string TaxRate { get; set; }

        /// <summary>
        /// 优惠政策标志 1：优惠政策  0：无优惠政策
        /// </summary>
        string _favouredPolicyFlag = null;
        /// <summary>
        /// The value is emitted only when non-null; it stays null until a caller sets it.
        /// </summary>
        [DataMember(Name = "preferentialPolicyFlag", IsRequired = false, EmitDefaultValue = false)]
        public string FavouredPolicyFlag
        {
            get
            {
                return _favouredPolicyFlag;
            }
            set
            {
                // The raw value is stored before the check so the condition below tests the new
                // flag.
                this._favouredPolicyFlag = value;
                // A value other than "1", such as "0", leaves any earlier derived VatSpecialManage
                // unchanged. For example, setting "1" then "0" still leaves the simplified-levy
                // text in place. A zero-tax flag set earlier also blocks the fill: ZeroTaxFlag "3"
                // followed by this flag "1" keeps VatSpecialManage null.
                if ("1".Equals(_favouredPolicyFlag) && string.IsNullOrEmpty(_zeroTaxFlag))//优惠政策为1且未维护了零税率标识时，需根据是否有优惠政策填充增值税特殊管理
                    this._vatSpecialManage = "简易征收";
            }
        }

        /// <summary>
        /// 零税率标识
        /// </summary>
        string _zeroTaxFlag = null;
        /// <summary>
        /// 零税率标识 1：免税  2：不征税  3：普通零税率
        /// </summary>       
        [DataMember(Name = "zeroTaxFlag", IsRequired = false, EmitDefaultValue = false)]
        public string ZeroTaxFlag
        {
            get { return this._zeroTaxFlag; }
            set
            {
                // The flag is stored first; VatSpecialManage is then derived from it and overrides
                // whatever FavouredPolicyFlag put there. For example, FavouredPolicyFlag "1" then
                // ZeroTaxFlag "2" ends with the non-taxable text.
                this._zeroTaxFlag = value;
                // Setting null or empty clears only the flag and does not touch VatSpecialManage.
                if (!string.IsNullOrEmpty(this._zeroTaxFlag))
                {
                    // Values other than "1", "2" and "3" fall through the switch and leave
                    // VatSpecialManage as it was.
                    switch (this._zeroTaxFlag)
                    {
                        // "1" maps to the tax-exempt management text.
                        case "1":
                            this._vatSpecialManage = "免税";
                            break;
                        // "2" maps to the non-taxable management text.
                        case "2":
                            this._vatSpecialManage = "不征税";
                            break;
                        // "3" clears the field, so a value set by hand or derived earlier is
                        // dropped.
                        case "3":
                            this._vatSpecialManage = null;//零税率自动控制的增值税特管，在触发的时候带上，手工维护的不填充
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        string _vatSpecialManage = null;
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        [DataMember(Name = "vatSpecialManage", IsRequired = false, EmitDefaultValue = false)]
        public string VatSpecialManage
        {
            get
            {
                return this._vatSpecialManage;
            }
            set
            {
                // A direct assignment replaces any derived value, but a later assignment of
                // ZeroTaxFlag ("1" to "3") or of FavouredPolicyFlag ("1" with no zero-tax flag)
                // overwrites it again. To keep a manual value, set it after both flags.
                this._vatSpecialManage = value;
            }
        }
    }

    /// <summary>
    /// 不动产租赁服务信息
    /// </summary>
    [DataContract, Serializable]
    public class RealPropertyRentInfoData
    {
        /// <summary>
        /// 不动产所在地
        /// </summary>
        [DataMember(Name = "region")]
        public string Region { get; set; }

        /// <summary>
        /// 不动产所在详细地址
        /// </summary>
        [DataMember(Name = "detailedAddress")]
        public string DetailAddress { get; set; }
        /// <summary>
        /// 面积单位：m²
        /// </summary>
        [DataMember(Name = "areaUnit")]
        public string Unit { get; set; }

        /// <summary>
        ///跨地市标志：0代表本地市，1代表跨地市
        /// </summary>
        [DataMember(Name = "crossCitySign")]
        public string CrossCityFlag { get; set; }

        /// <summary>
        /// 租赁期
        /// </summary>
        [DataMember(Name = "leaseTerm")]
        public string LeaseTerm { get; set; }

        /// <summary>
        /// 不动产产权证号
        /// </summary>
        [DataMember(Name = "titleNo")]
        public string RealPropertyCertificat { get; set; }

        /// <summary>
        /// 车牌号(客户未产生实际租赁关系无需填写)
        /// </summary>
        [DataMember(Name = "carPlateNum", IsRequired = false, EmitDefaultValue = false)]
        public string CarPlateNum { get; set; }

        /// <summary>
        /// As with the request class, this default is applied only to instances built in code, not
        /// to deserialized ones.
        /// </summary>
        public RealPropertyRentInfoData() : base()
        {
            // The certificate number defaults to the text meaning "none"; callers with a real
            // certificate number overwrite it.
            this.RealPropertyCertificat = "无";
        }
    }

    #endregion
}
