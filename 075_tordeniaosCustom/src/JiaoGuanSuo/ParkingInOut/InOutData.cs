/*
 * Defines an in/out record for both XmlSerializer and DataContractSerializer. An InOutData root
 * named "xml" wraps an InOutDataHead under "head" and an InOutDataData under "data". Each member
 * carries the same name in its XmlElement and DataMember attributes, so both formats produce
 * matching element names. AutoId and SendFlag are marked XmlIgnore and have no DataMember, so
 * neither serializer writes them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingInOut
{
    [XmlRoot("xml")]
    [DataContract(Name = "InOutData")]
    public class InOutData
    {
        [XmlElement("head")]
        [DataMember(Name = "head")]
        public InOutDataHead Head { get; set; }
        
        [XmlElement("data")]
        [DataMember(Name = "data")]
        public InOutDataData Data { get; set; }

        [XmlIgnore]
        public string AutoId { get; set; }

        [XmlIgnore]
        public int SendFlag { get; set; }
    }

    /// <summary>
    /// This XmlRoot names the element only when InOutDataHead is serialized on its own. When it is
    /// nested in InOutData, the XmlElement on the Head property supplies the name.
    /// </summary>
    [XmlRoot("head")]
    [DataContract]
    public class InOutDataHead
    {
        [XmlElement("bh")]
        [DataMember(Name="bh")]
        public string Bh { get; set; }

        [DataMember(Name = "mc")]
        [XmlElement("mc")]
        public string Mc { get; set; }

        [DataMember(Name = "scsj")]
        [XmlElement("scsj")]
        public string Scsj { get; set; }
        
        [XmlElement("version")]
        [DataMember(Name = "version")]
        public string Version { get; set; }
    }
    
    /// <summary>
    /// As with the head class, the "data" name comes from the Data property's XmlElement when
    /// nested.
    /// </summary>
    [XmlRoot("data")]
    [DataContract]
    public class InOutDataData
    {
        [XmlElement("jccsjid")]
        [DataMember(Name = "jccsjid")]
        public string Jccsjid { get; set; }
        
        [XmlElement("hphm")]
        [DataMember(Name = "hphm")]
        public string Hphm { get; set; }

        /// <summary>
        /// 00：大型汽车号牌，
        /// 01：小型汽车号牌，
        /// 99：其它号牌 
        /// </summary>
        [DataMember(Name = "hpzl")]
        [XmlElement("hpzl")]
        public string Hpzl { get; set; }
         
        /// <summary>
        /// Fs is the only integer in the data block, so XML output always contains it, as 0 when
        /// unset, while null string members are left out.
        /// </summary>
        [XmlElement("fs")]
        [DataMember(Name = "fs")]
        public int Fs { get; set; }
         
        [DataMember(Name = "crkbh")]
        [XmlElement("crkbh")]
        public string Crkbh { get; set; }

        [DataMember(Name = "csys")]
        [XmlElement("csys")]
        public string Csys { get; set; }

        [XmlElement("tp")]
        [DataMember(Name = "tp")]
        public string Tp { get; set; }

        /// <summary>
        /// 图片,base64编码
        /// </summary>
        [XmlElement("tztp")]
        [DataMember(Name = "tztp")]
        public string Tztp { get; set; }

        /// <summary>
        ///抓拍经过时间
        /// </summary>
        [XmlElement("tgsj")]
        [DataMember(Name = "tgsj")]
        public string Tgsj { get; set; }
         
        [XmlElement("sjzt")]
        [DataMember(Name = "sjzt")]
        public string Sjzt { get; set; }
         
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
