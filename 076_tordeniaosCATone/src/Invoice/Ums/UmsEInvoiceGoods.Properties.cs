/*
 * Declares the wire form of one goods line of a Ums electronic invoice as string backing fields,
 * each wrapped in a property whose DataMember name sets the key it is written under. Several keys
 * differ from the property names, so always check the DataMember name before renaming or matching
 * a field. Index and Attribute are always written. Every other member has EmitDefaultValue set to
 * false, so a line carries only the fields that were set.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
    public partial class UmsEInvoiceGoods
    {
        /// <summary>
        /// Every field is a string, so numbers go out as text exactly as set.
        /// </summary>
        private string _Index;
        /// <summary>
        /// index and attribute have no EmitDefaultValue setting, so they are written even while
        /// null. Every member after these two is dropped from the output while null.
        /// </summary>
        [DataMember(Name = "index")]
        public string Index
        {
            // The accessors only pass values through: nothing is trimmed, checked or defaulted, so
            // any string, including a badly formatted number, is stored and sent unchanged.
            get { return _Index; }
            set { this._Index = value; }
        }

        private string _Attribute;
        [DataMember(Name = "attribute")]
        public string Attribute
        {
            get { return _Attribute; }
            set { this._Attribute = value; }
        }

        private string _DiscountIndex;
        /// <summary>
        /// Fields with EmitDefaultValue false are left out of the output while null; an empty
        /// string is still sent.
        /// </summary>
        [DataMember(Name = "discountIndex", EmitDefaultValue = false)]
        public string DiscountIndex
        {
            get { return _DiscountIndex; }
            set { this._DiscountIndex = value; }
        }

        private string _GoodsName;
        /// <summary>
        /// The wire keys differ from the property names here: GoodsName is written as name and
        /// GoodsCode as sn.
        /// </summary>
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string GoodsName
        {
            get { return _GoodsName; }
            set { this._GoodsName = value; }
        }

        private string _GoodsCode;
        [DataMember(Name = "sn", EmitDefaultValue = false)]
        public string GoodsCode
        {
            get { return _GoodsCode; }
            set { this._GoodsCode = value; }
        }

        private string _TaxRate;
        [DataMember(Name = "taxRate", EmitDefaultValue = false)]
        public string TaxRate
        {
            get { return _TaxRate; }
            set { this._TaxRate = value; }
        }

        private string _Amount;
        /// <summary>
        /// Amount is written under the tax-inclusive key priceIncludingTax, so the value set here
        /// is read on the wire as a price including tax.
        /// </summary>
        [DataMember(Name = "priceIncludingTax", EmitDefaultValue = false)]
        public string Amount
        {
            get { return _Amount; }
            set { this._Amount = value; }
        }

        private string _Quantity;
        [DataMember(Name = "quantity", EmitDefaultValue = false)]
        public string Quantity//数量是非必填项
        {
            get { return _Quantity; }
            set { this._Quantity = value; }
        }

        private string _UnitPriceIncludingTax;
        [DataMember(Name = "unitPriceIncludingTax", EmitDefaultValue = false)]
        public string UnitPriceIncludingTax//数量不为1时必填
        {
            get { return _UnitPriceIncludingTax; }
            set { this._UnitPriceIncludingTax = value; }
        }

        private string _Unit;
        [DataMember(Name = "unit", EmitDefaultValue = false)]
        public string Unit
        {
            get { return _Unit; }
            set { this._Unit = value; }
        }

        private string _Model;
        [DataMember(Name = "model", EmitDefaultValue = false)]
        public string Model
        {
            get { return _Model; }
            set { this._Model = value; }
        }

        private string _FreeTaxType;
        /// <summary>
        /// freeTaxType, preferPolicyFlag and vatSpecial are passed through as set; no relation
        /// between them is enforced on this side.
        /// </summary>
        [DataMember(Name = "freeTaxType", EmitDefaultValue = false)]
        public string FreeTaxType
        {
            get { return _FreeTaxType; }
            set { this._FreeTaxType = value; }
        }

        private string _PreferPolicyFlag;
        [DataMember(Name = "preferPolicyFlag", EmitDefaultValue = false)]
        public string PreferPolicyFlag
        {
            get { return _PreferPolicyFlag; }
            set { this._PreferPolicyFlag = value; }
        }

        private string _VatSpecial;
        [DataMember(Name = "vatSpecial", EmitDefaultValue = false)]
        public string VatSpecial
        {
            get { return _VatSpecial; }
            set { this._VatSpecial = value; }
        }

    }
}
