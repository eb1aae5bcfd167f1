/*
 * Holds the repeated order transactions of a query reply body.
 */
namespace tordenia.UmsService.Boc
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract, XmlRoot("body")]
    public class BocPayQueryResponseBody
    {
        private List<BocPayQueryResponseBodyItem> orderTrans;

        /// <summary>
        /// XmlElement on a list reads each orderTrans element directly under body, with no wrapper
        /// element. With IsRequired false, an absent list stays null, and the parent's status
        /// checks allow for that.
        /// </summary>
        [XmlElement("orderTrans"), DataMember(Name="orderTrans", IsRequired=false)]
        public List<BocPayQueryResponseBodyItem> OrderTrans
        {
            get { return this.orderTrans; }
            set { this.orderTrans = value; }
        }
    }
}
