/*
 * Models a query reply with a header and a body of order transactions, and classifies it by the
 * first transaction's status. The exception constructor builds a reply with a header only, so
 * IsDone is true and IsUndo is false for it.
 */
namespace tordenia.UmsService.Boc
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("res"), DataContract]
    public class BocPayQueryResponse
    {
        private BocPayQueryResponseHead head;
        private BocPayQueryResponseBody body;

        public BocPayQueryResponse()
        {
        }

        public BocPayQueryResponse(string exception)
        {
            this.Head = new BocPayQueryResponseHead();
            this.Head.Exception = exception;
        }

        [XmlElement("header"), DataMember(Name="header")]
        public BocPayQueryResponseHead Head
        {
            get { return this.head; }
            set { this.head = value; }
        }

        [XmlElement("body"), DataMember(Name="body")]
        public BocPayQueryResponseBody Body
        {
            get { return this.body; }
            set { this.body = value; }
        }

        /// <summary>
        /// True only when at least one transaction exists and the first one's OrderStatus is "0",
        /// "4" or "6"; later entries are never examined.
        /// </summary>
        public bool IsUndo
        {
            get
            {
                return ((((this.Body != null) && (this.Body.OrderTrans != null)) && (this.Body.OrderTrans.Count > 0)) && (((this.Body.OrderTrans[0].OrderStatus == "0") || (this.Body.OrderTrans[0].OrderStatus == "4")) || (this.Body.OrderTrans[0].OrderStatus == "6")));
            }
        }

        /// <summary>
        /// False only when the header has no exception text, a transaction exists and its first
        /// OrderStatus is neither "2" nor "3". A missing header, body or list, an empty list or any
        /// exception text all count as done. The == "3" test runs only after every guard has
        /// passed, so it never touches a null body.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return (!(((((this.Head != null) && string.IsNullOrEmpty(this.Head.Exception)) && ((this.Body != null) && (this.Body.OrderTrans != null))) && (this.Body.OrderTrans.Count != 0)) && (this.Body.OrderTrans[0].OrderStatus != "2")) || (this.Body.OrderTrans[0].OrderStatus == "3"));
            }
        }
    }
}
