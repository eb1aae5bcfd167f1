/*
 * Holds one parking-status record for XmlSerializer. Each property wraps a private field, and
 * DevID is written as an XML attribute while the other five values are child elements with
 * upper-case names. No validation or conversion happens here.
 */
using System;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    public class ParkData   
    {
        private string _devID;
        private DateTime _plTime;
        private int _parkState;
        private int _spaceNum;
        private int _spaceRemainNum;
        private string _guid;
        
        /// <summary>
        /// Serialized as the DevID attribute of the record element rather than as a child element.
        /// </summary>
        [XmlAttribute("DevID")]
        public string DevID
        {
            get { return _devID; }
            set { _devID = value; }
        }

        [XmlElement("PLTIME")]
        public DateTime PLTime
        {
            get { return _plTime; }
            set { _plTime = value; }
        }

        [XmlElement("PARKSTATE")]
        public int ParkState
        {
            get { return _parkState; }
            set { _parkState = value; }
        }

        [XmlElement("SPACENUM")]
        public int SpaceNum
        {
            get { return _spaceNum; }
            set { _spaceNum = value; }
        }

        [XmlElement("SPACEREMAINNUM")]
        public int SpaceRemainNum
        {
            get { return _spaceRemainNum; }
            set { _spaceRemainNum = value; }
        }

        [XmlElement("GUID")]
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
    }
}
