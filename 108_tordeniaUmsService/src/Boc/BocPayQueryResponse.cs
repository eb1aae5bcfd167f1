/*
 * Root res element of a pay-query reply. It judges the order state from the first orderTrans entry
 * only.
 */
namespace tordenia.UmsService.Boc
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("res"), DataContract]
    public class BocPayQueryResponse
    {
        public BocPayQueryResponse()
        {
        }

        /// <summary>
        /// The constructor gives a reply carrying only a header exception text. For it IsDone is
        /// true when the text is non-empty, and IsUndo is false because Body is null.
        /// </summary>
        public BocPayQueryResponse(string exception)
        {
            this.Head = new BocPayQueryResponseHead();
            this.Head.Exception = exception;
        }

        /// <summary>
        /// True only when a first entry exists with status "0", "4" or "6".
        /// </summary>
        public bool IsUndo
        {
            get
            {
                return (((this.Body != null) && (this.Body.OrderTrans != null)) && ((this.Body.OrderTrans.Count > 0) && ((this.Body.OrderTrans[0].OrderStatus == "0") || (this.Body.OrderTrans[0].OrderStatus == "4") || (this.Body.OrderTrans[0].OrderStatus == "6"))));
            }
        }

        /// <summary>
        /// True when the head is missing or reports an exception, when there is no entry, or when
        /// the first status is "2" or "3". A status outside both lists, such as "1", leaves both
        /// flags false. A missing head with a status of "0" makes both true.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return ((this.Head == null) || !string.IsNullOrEmpty(this.Head.Exception)) || (((this.Body == null) || (this.Body.OrderTrans == null)) || ((this.Body.OrderTrans.Count == 0) || ((this.Body.OrderTrans[0].OrderStatus == "2") || (this.Body.OrderTrans[0].OrderStatus == "3"))));
            }
        }

        [DataMember(Name="header"), XmlElement("header")]
        public BocPayQueryResponseHead Head { get; set; }

        [XmlElement("body"), DataMember(Name="body")]
        public BocPayQueryResponseBody Body { get; set; }
    }
}
