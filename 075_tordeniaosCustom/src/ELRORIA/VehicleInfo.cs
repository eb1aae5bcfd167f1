/*
 * XML-serializable vehicle record. XmlRoot names the root element ROOT, and under XmlSerializer's
 * defaults each public property becomes a child element named exactly like the property, so
 * renaming one changes the XML produced. Every field is a plain string with pass-through accessors
 * and no validation.
 */
using System.Xml.Serialization;

namespace tordenia.os.Custom.ELRORIA
{
    [XmlRoot("ROOT")]
    public class VehicleInfo
    {
        private string _licensekey;
        public string LICENSEKEY
        {
            get { return _licensekey; }
            set { _licensekey = value; }
        }
        private string _kKBH;
        public string KKBH
        {
            get { return _kKBH; }
            set { _kKBH = value; }
        }
        private string _jGSK;
        public string JGSK
        {
            get { return _jGSK; }
            set { _jGSK = value; }
        }
        private string _cDBH;
        public string CDBH
        {
            get { return _cDBH; }
            set { _cDBH = value; }
        }
        private string _hPHM;
        public string HPHM
        {
            get { return _hPHM; }
            set { _hPHM = value; }
        }
        private string _hPYS;
        public string HPYS
        {
            get { return _hPYS; }
            set { _hPYS = value; }
        }
        private string _cPTP;
        public string CPTP
        {
            get { return _cPTP; }
            set { _cPTP = value; }
        }
    }
}
