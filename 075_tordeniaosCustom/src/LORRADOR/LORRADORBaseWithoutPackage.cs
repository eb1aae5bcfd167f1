/*
 * Abstract base for message types that inherit Ver and Osn. XmlSerializer writes these as XML
 * attributes named Ver and Osn on the element of the derived type.
 */
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 静安区上海黑旗无牌车报文基类
    /// </summary>
    public abstract class LORRADORBaseWithoutPackage
    {
        /// <summary>
        /// 版本
        /// </summary>
        private string ver;
        /// <summary>
        /// 操作人
        /// </summary>
        private string osn;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create derived types when
        /// reading. Both values stay null until their attributes are read.
        /// </summary>
        public LORRADORBaseWithoutPackage()
        {
        }

        public LORRADORBaseWithoutPackage(string ver,string osn)
        {
            this.Ver = ver;
            this.Osn = osn;
        }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlAttribute("Ver")]
        public string Ver
        {
            get { return ver; }
            set { ver = value; }
        }

        /// <summary>
        /// 操作人编号
        /// </summary>
        [XmlAttribute("Osn")]
        public string Osn
        {
            get { return osn; }
            set { osn = value; }
        }
    }
}
