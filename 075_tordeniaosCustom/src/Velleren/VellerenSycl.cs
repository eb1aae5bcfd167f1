/*
 * Represents one Velleren vehicle record as a data contract of fourteen string members serialized
 * under upper-case keys. Construction fills the site-wide address, jurisdiction and device members
 * from VellerenConfig and sets a fixed Sjly value. The remaining six, Id, CzXm, CzLxdh, Cph, Scbs
 * and SqGuid, stay null until a caller assigns them.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using tordenia.os.Communicator;

namespace tordenia.os.Custom.Velleren
{
    /// <summary>
    /// Only the DataMember properties are serialized, and since EmitDefaultValue is left at its
    /// default, members that are still null are written as null rather than omitted.
    /// </summary>
    [DataContract]
    public class VellerenSycl
    {
        /// <summary>
        /// All values are strings; this class parses or validates none of them.
        /// </summary>
        private string id;
        private string sqdzbm;
        private string sqDzmc;
        private string czXm;
        private string czLxdh;
        private string cph;
        private string scbs;
        private string sqGuid;
        private string sssj;
        private string ssfxj;
        private string sspcs;
        private string sszrq;
        private string sbbh;
        private string sjly;

        /// <summary>
        /// Each wire key is fixed by its Name argument and differs from the property name; for
        /// example, Sqdzbm is written as "SQ_DZBM".
        /// </summary>
        [DataMember(Name = "ID")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember(Name = "SQ_DZBM")]
        public string Sqdzbm
        {
            get { return sqdzbm; }
            set { sqdzbm = value; }
        }

        [DataMember(Name = "SQ_DZMC")]
        public string SqDzmc
        {
            get { return sqDzmc; }
            set { sqDzmc = value; }
        }

        [DataMember(Name = "CZ_XM")]
        public string CzXm
        {
            get { return czXm; }
            set { czXm = value; }
        }

        [DataMember(Name = "CZ_LXDH")]
        public string CzLxdh
        {
            get { return czLxdh; }
            set { czLxdh = value; }
        }

        [DataMember(Name = "CPH")]
        public string Cph
        {
            get { return cph; }
            set { cph = value; }
        }

        [DataMember(Name = "SCBS")]
        public string Scbs
        {
            get { return scbs; }
            set { scbs = value; }
        }

        [DataMember(Name = "SQ_GUID")]
        public string SqGuid
        {
            get { return sqGuid; }
            set { sqGuid = value; }
        }

        [DataMember(Name = "SSSJ")]
        public string Sssj
        {
            get { return sssj; }
            set { sssj = value; }
        }

        [DataMember(Name = "SSFXJ")]
        public string Ssfxj
        {
            get { return ssfxj; }
            set { ssfxj = value; }
        }

        [DataMember(Name = "SSPCS")]
        public string Sspcs
        {
            get { return sspcs; }
            set { sspcs = value; }
        }

        [DataMember(Name = "SSZRQ")]
        public string Sszrq
        {
            get { return sszrq; }
            set { sszrq = value; }
        }

        [DataMember(Name = "SBBH")]
        public string Sbbh
        {
            get { return sbbh; }
            set { sbbh = value; }
        }

        [DataMember(Name = "SJLY")]
        public string Sjly
        {
            get { return sjly; }
            set { sjly = value; }
        }

        /// <summary>
        /// Every new record starts with the site-wide address, jurisdiction and device values from
        /// VellerenConfig, so callers only fill the per-vehicle fields; assigning them afterwards
        /// overrides these defaults.
        /// </summary>
        public VellerenSycl()
        {
            Sqdzbm = VellerenConfig.SQ_DZBM;
            SqDzmc = VellerenConfig.SQ_DZMC;
            Sssj = VellerenConfig.SSSJ;
            Sspcs = VellerenConfig.SSPCS;
            Ssfxj = VellerenConfig.SSFXJ;
            Sszrq = VellerenConfig.SSZRQ;
            Sbbh = VellerenConfig.SBBH;
            // Sjly is the one default set from a literal rather than from VellerenConfig, so
            // changing it means changing this line.
            Sjly = "29";
        }
    }
}
