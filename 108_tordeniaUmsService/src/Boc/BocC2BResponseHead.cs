/*
 * Maps the head of a bank response for both XmlSerializer, under the root "header", and the
 * data-contract serializer, keeping the status and body-flag codes as plain strings.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc
{
    [DataContract]
    [XmlRoot("header")]
    public class BocC2BResponseHead
    {
        //头处理状态
        //000000为空，000001为成功，000002为异常，000003为失败。
        [XmlElement("hdlSts")]
        [DataMember(Name = "hdlSts")]
        public string HdlSts { get; set; }
        //业务数据标志
        //0为无报文体，1为有报文体。
        [XmlElement("bdFlg")]
        [DataMember(Name = "bdFlg")]
        public string BdFlg { get; set; }
    }
}
