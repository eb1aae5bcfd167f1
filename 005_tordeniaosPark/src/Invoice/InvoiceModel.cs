/*
 * Serializable data contract holding an invoice's id, code, amount, take-away time, order id, send
 * flag and creation time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, and here that is all seven
    /// properties.
    /// </summary>
    [DataContract]
    public class InvoiceModel
    {
        private Int32 autoID = 0;
        [DataMember]
        public Int32 AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }
        private String invoiceCode = null;
        [DataMember]
        public String InvoiceCode
        {
            get { return invoiceCode; }
            set { invoiceCode = value; }
        }
        private decimal invoiceMoney = 0;
        [DataMember]
        public decimal InvoiceMoney
        {
            get { return invoiceMoney; }
            set { invoiceMoney = value; }
        }
        /// <summary>
        /// With no initializer, TakeAwayTime is DateTime.MinValue until it is set.
        /// </summary>
        private DateTime takeAwayTime;
        [DataMember]
        public DateTime TakeAwayTime
        {
            get { return takeAwayTime; }
            set { takeAwayTime = value; }
        }
        private String orderId = null;
        [DataMember]
        public String OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        private Int32 sendFlag = 0;
        [DataMember]
        public Int32 SendFlag
        {
            get { return sendFlag; }
            set { sendFlag = value; }
        }
        /// <summary>
        /// The backing field is named cDataTime, but serialization uses the property name
        /// CDateTime.
        /// </summary>
        private DateTime cDataTime;
        [DataMember]
        public DateTime CDateTime
        {
            get { return cDataTime; }
            set { cDataTime = value; }
        }
    }
}
