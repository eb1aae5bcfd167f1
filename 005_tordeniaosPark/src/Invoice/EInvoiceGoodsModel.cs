/*
 * Describes one goods line of an electronic invoice as a data contract that derives from
 * ResultData. The invoice id, code, name, model, amount, tax rate, tax amount and optional order
 * number are serialized under their property names, because no DataMember here gives a Name. Money
 * values are decimals, so they avoid binary floating-point rounding.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 对象
    /// </summary>
    [DataContract]
    public class EInvoiceGoodsModel : ResultData
    {
        private Int64 _einvoiceid;
        [DataMember]
        public Int64 EInvoiceID
        {
            get { return _einvoiceid; }
            set { _einvoiceid = value; }
        }

        private string _code;
        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _model;
        [DataMember]
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Amount, TaxRate and TaxAmount are independent settable values. Nothing here keeps
        /// TaxAmount consistent with the other two, so a caller that changes one must update the
        /// rest.
        /// </summary>
        private decimal _amount;
        [DataMember]
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private decimal _taxrate;
        [DataMember]
        public decimal TaxRate
        {
            get { return _taxrate; }
            set { _taxrate = value; }
        }

        private decimal _taxamount;
        [DataMember]
        public decimal TaxAmount
        {
            get { return _taxamount; }
            set { _taxamount = value; }
        }

        private string _orderno;
        /// <summary>
        /// IsRequired=false is already the DataMember default. A message without OrderNo still
        /// deserializes without error and leaves the property null.
        /// </summary>
        [DataMember(IsRequired=false)]
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }

        // the lease dates 076's PiaoTongUtil sets on a goods line from its order and prints as its lease term; not sent on the wire
        public DateTime InDate { get; set; }
        /// <summary>
        /// Neither lease date gets a value from deserialization, so both read as DateTime.MinValue
        /// until code sets them.
        /// </summary>
        public DateTime OutDate { get; set; }
    }
}
