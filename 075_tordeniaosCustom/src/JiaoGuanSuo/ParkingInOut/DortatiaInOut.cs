/*
 * Response model for an in/out record upload: a head block (bh, mc, scsj, version) and a response
 * block (jccsjid, result, id), all kept as strings. Each class carries both XmlSerializer and
 * DataContract attributes, so the same types can be read from XML or through a data contract
 * serializer.
 */
using tordenia.os.Pub;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingInOut
{
    /// <summary>
    /// The two serializers name the root differently: XmlSerializer expects an element called xml,
    /// while the data contract name is InOutResponseResult.
    /// </summary>
    [DataContract(Name = "InOutResponseResult")]
    [XmlRoot("xml")]
    public class InOutResponseResult
    {
        private InOutResponseResultHead _head;

        private InOutResponseResultResponse _response;

        [XmlElement("head")]
        [DataMember(Name = "head")]
        public InOutResponseResultHead Head
        {
            get => _head;
            set => _head = value;
        }

        [XmlElement("response")]
        [DataMember(Name = "response")]
        public InOutResponseResultResponse Response
        {
            get => _response;
            set => _response = value;
        }
    }

    /// <summary>
    /// When this type is read as the Head member, the XmlElement name head on that property decides
    /// the element; this XmlRoot only matters if the class is serialized on its own.
    /// </summary>
    [XmlRoot("head")]
    [DataContract]
    public class InOutResponseResultHead
    {
        private string _bh;
        private string _mc;
        private string _scsj;
        private string _version;


        [DataMember(Name ="bh")]
        [XmlElement("bh")]
        public string Bh { get => _bh; set => _bh = value; }

        [DataMember(Name = "mc")]
        [XmlElement("mc")]
        public string Mc { get => _mc; set => _mc = value; }

        [XmlElement("scsj")]
        [DataMember(Name = "scsj")]
        public string Scsj { get => _scsj; set => _scsj = value; }

        [DataMember(Name = "version")]
        [XmlElement("version")]
        public string Version { get => _version; set => _version = value; }
    }


    [XmlRoot("response")]
    [DataContract]
    public class InOutResponseResultResponse
    {
        private string _jccsjid;
        private string _result;
        private string _id;

        [DataMember(Name = "jccsjid")]
        [XmlElement("jccsjid")]
        public string Jccsjid { get => _jccsjid; set => _jccsjid = value; }
        
        [XmlElement("result")]
        [DataMember(Name = "result")]
        public string Result { get => _result; set => _result = value; }

        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get => _id; set => _id = value; }
    }


}
