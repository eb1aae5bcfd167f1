/*
 * Declares the data contracts for one invoice line and for real property rental details. Each
 * member is serialised under the camel-case name given in its DataMember attribute, so the keys
 * differ from the property names; for example, GoodsName is written as goodsName. Every field is a
 * string, amounts and flags included.
 */
using System.Runtime.Serialization;
using tordenia.os.Park.Invoice;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    //开票详细信息
    [DataContract]
    [System.Serializable]
    public class InvoiceDetailData
    {
        [DataMember(Name = "goodsName")]
        public string GoodsName { get; set; }

        [DataMember(Name = "goodsCode")]
        public string GoodsCode { get; set; }

        [DataMember(Name = "selfCode")]
        public string SelfCode { get; set; }

        [DataMember(Name = "withTaxFlag")]
        public string WithTaxFlag { get; set; }

        /// <summary>
        /// Price, Num and the amounts are strings, so any number format is whatever the caller
        /// writes into them.
        /// </summary>
        [DataMember(Name = "price")]
        public string Price { get; set; }

        [DataMember(Name = "num")]
        public string Num { get; set; }

        [DataMember(Name = "unit")]
        public string Unit { get; set; }

        [DataMember(Name = "specType")]
        public string SpecType { get; set; }

        [DataMember(Name = "tax")]
        public string Tax { get; set; }

        [DataMember(Name = "taxRate")]
        public string TaxRate { get; set; }

        /// <summary>
        /// Both the tax-excluded and the tax-included amount are carried; the class computes
        /// neither from the other.
        /// </summary>
        [DataMember(Name = "taxExcludedAmount")]
        public string TaxExcludedAmount { get; set; }

        [DataMember(Name = "taxIncludedAmount")]
        public string TaxIncludedAmount { get; set; }

        [DataMember(Name = "invoiceLineProperty")]
        public string InvoiceLineProperty { get; set; }

        [DataMember(Name = "favouredPolicyFlag")]
        public string FavouredPolicyFlag { get; set; }

        [DataMember(Name = "favouredPolicyName")]
        public string FavouredPolicyName { get; set; }

        [DataMember(Name = "deduction")]
        public string Deduction { get; set; }

        [DataMember(Name = "zeroRateFlag")]
        public string ZeroRateFlag { get; set; }

        /// <summary>
        /// DField1 to DField5 are carried under the keys dField1 to dField5, and this class gives
        /// them no meaning.
        /// </summary>
        [DataMember(Name = "dField1")]
        public string DField1 { get; set; }

        [DataMember(Name = "dField2")]
        public string DField2 { get; set; }

        [DataMember(Name = "dField3")]
        public string DField3 { get; set; }

        [DataMember(Name = "dField4")]
        public string DField4 { get; set; }

        [DataMember(Name = "dField5")]
        public string DField5 { get; set; }
    }


    //不动产租赁信息
    [DataContract]
    [System.Serializable]
    public class RealPropertyRentInfoData
    {  
        [DataMember(Name = "realPropertyAddress")]
        public string RealPropertyAddress { get; set; }

        [DataMember(Name = "detailAddress")]
        public string DetailAddress { get; set; }

        /// <summary>
        /// The rental dates are strings, so their format is set by whoever fills them, not by the
        /// contract.
        /// </summary>
        [DataMember(Name = "rentStartDate")]
        public string RentStartDate { get; set; }

        [DataMember(Name = "rentEndDate")]
        public string RentEndDate { get; set; }

        [DataMember(Name = "crossCityFlag")]
        public string CrossCityFlag { get; set; }

        /// <summary>
        /// The key spelling realPropertyCertificat is part of the contract; renaming it changes the
        /// serialised key.
        /// </summary>
        [DataMember(Name = "realPropertyCertificat")]
        public string RealPropertyCertificat { get; set; }

        [DataMember(Name = "unit")]
        public string Unit { get; set; }


    }

}
