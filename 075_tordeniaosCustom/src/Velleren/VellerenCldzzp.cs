/*
 * Data-contract record of a vehicle passage, serialized under upper-case keys such as CPH and
 * ZPXP_URL. Construction pre-fills the site and jurisdiction members from VellerenConfig and fixes
 * Sjly, leaving Id, Jckbm, Jckmc, Cph, Sj, ZpxpUrl and Xw to the caller.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Velleren
{
    [DataContract]
    public class VellerenCldzzp
    {
        /// <summary>
        /// The constructor leaves _id null. A null member is still written out because
        /// EmitDefaultValue is not turned off.
        /// </summary>
        private string _id;
        private string _sqdzbm;
        private string _sqDzmc;
        private string _jckbm;
        private string _jckmc;
        private string _cph;
        /// <summary>
        /// _sj and _sssj are both plain strings, so any date or time format is up to the caller;
        /// nothing here formats or checks them.
        /// </summary>
        private string _sj;
        private string _zpxpUrl;
        private string _sqGuid;
        private string _xw;
        private string _sssj;
        private string _ssfxj;
        private string _sspcs;
        private string _sszrq;
        private string _sbbh;
        private string _sjly;

        /// <summary>
        /// The wire keys come only from these DataMember names, so renaming a property does not
        /// change the serialized form.
        /// </summary>
        [DataMember(Name = "ID")]
        public string Id { get { return _id; } set { _id = value; } }
        [DataMember(Name = "SQ_DZBM")]
        public string Sqdzbm { get { return _sqdzbm; } set { _sqdzbm = value; } }
        [DataMember(Name = "SQ_DZMC")]
        public string SqDzmc { get { return _sqDzmc; } set { _sqDzmc = value; } }
        [DataMember(Name = "JCKBM")]
        public string Jckbm { get { return _jckbm; } set { _jckbm = value; } }
        [DataMember(Name = "JCKMC")]
        public string Jckmc { get { return _jckmc; } set { _jckmc = value; } }
        [DataMember(Name = "CPH")]
        public string Cph { get { return _cph; } set { _cph = value; } }
        [DataMember(Name = "SJ")]
        public string Sj { get { return _sj; } set { _sj = value; } }
        [DataMember(Name = "ZPXP_URL")]
        public string ZpxpUrl { get { return _zpxpUrl; } set { _zpxpUrl = value; } }
        [DataMember(Name = "SQ_GUID")]
        public string SqGuid { get { return _sqGuid; } set { _sqGuid = value; } }
        [DataMember(Name = "XW")]
        public string Xw { get { return _xw; } set { _xw = value; } }
        [DataMember(Name = "SSSJ")]
        public string Sssj { get { return _sssj; } set { _sssj = value; } }
        [DataMember(Name = "SSFXJ")]
        public string Ssfxj { get { return _ssfxj; } set { _ssfxj = value; } }
        [DataMember(Name = "SSPCS")]
        public string Sspcs { get { return _sspcs; } set { _sspcs = value; } }
        [DataMember(Name = "SSZRQ")]
        public string Sszrq { get { return _sszrq; } set { _sszrq = value; } }
        [DataMember(Name = "SBBH")]
        public string Sbbh { get { return _sbbh; } set { _sbbh = value; } }
        [DataMember(Name = "SJLY")]
        public string Sjly { get { return _sjly; } set { _sjly = value; } }

        /// <summary>
        /// Fills the site and jurisdiction fields from VellerenConfig so each caller only supplies the
        /// per-event values; any of them can still be overwritten after construction.
        /// </summary>
        public VellerenCldzzp()
        {
            // These assignments copy the VellerenConfig values at construction time, so a later
            // change to the configuration does not reach a record that already exists.
            Sqdzbm = VellerenConfig.SQ_DZBM;
            SqDzmc = VellerenConfig.SQ_DZMC;
            Sssj = VellerenConfig.SSSJ;
            Sspcs = VellerenConfig.SSPCS;
            Ssfxj = VellerenConfig.SSFXJ;
            Sszrq = VellerenConfig.SSZRQ;
            Sbbh = VellerenConfig.SBBH;
            // SqGuid also comes from configuration, so every record built under the same
            // configuration carries the same SQ_GUID value.
            SqGuid = VellerenConfig.SQ_GUID;
            // Sjly is the one default fixed in code rather than read from VellerenConfig.
            Sjly = "29";
        }
    }
}
