/*
 * Holds the orderTrans list of a pay-query reply.
 */
namespace tordenia.UmsService.Boc
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    [XmlRoot("body")]
    public class BocPayQueryResponseBody
    {
        /// <summary>
        /// XmlElement on a List maps each repeated orderTrans element directly to one item, with no
        /// wrapper element; the list is null when none appear.
        /// </summary>
        [DataMember(Name="orderTrans", IsRequired=false), XmlElement("orderTrans")]
        public List<BocPayQueryResponseBodyItem> OrderTrans { get; set; }
    }
}
