/*
 * Holds a visitor's submission as a data contract so it can be serialized and handed on for an
 * access request. Every member is a plain string, so any date, number or flag must already be
 * formatted as text by the caller.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Talnoza
{
    /// <summary>
    /// 访客提交审核数据后触发bpm进行访客权限申请
    /// </summary>
    [DataContract]
    public class FkToBpmRequest
    {
        //底表 PASSENGER_YYDJB
        [DataMember(Name = "CreatedBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Each DataMember name repeats the property name, so renaming a property leaves the
        /// serialized key unchanged unless the Name is edited too.
        /// </summary>
        [DataMember(Name = "CreatedByName")]
        public string CreatedByName { get; set; }

        [DataMember(Name = "Sfrlxfs")]
        public string Sfrlxfs { get; set; }

        [DataMember(Name = "Gzdw")]
        public string Gzdw { get; set; }

        //访客信息 PASSENGER_FKXXB
        [DataMember(Name = "LfName")]
        public string LfName { get; set; }

        [DataMember(Name = "Lfxb")]
        public string Lfxb { get; set; }
        
        [DataMember(Name = "Lfdw")]
        public string Lfdw { get; set; }

        /// <summary>
        /// Values are not checked or trimmed here; empty or null strings serialize as they are.
        /// </summary>
        [DataMember(Name = "LfNum")]
        public string LfNum { get; set; }

        [DataMember(Name = "LfZjnum")]
        public string LfZjnum { get; set; }

        [DataMember(Name = "LfCar")]
        public string LfCar { get; set; }

        [DataMember(Name = "Sfkc")]
        public string Sfkc { get; set; }
        
        [DataMember(Name = "Lftxry")]
        public string Lftxry { get; set; }

        [DataMember(Name = "Dfgzcq")]
        public string Dfgzcq { get; set; }

        [DataMember(Name = "LfSy")]
        public string LfSy { get; set; }

        [DataMember(Name = "LfKssj")]
        public string LfKssj { get; set; }

        [DataMember(Name = "LfJssj")]
        public string LfJssj { get; set; }

        [DataMember(Name = "Lfqt")]
        public string Lfqt { get; set; }

        /// <summary>
        /// Unlike the other members, this key is serialized in lower camel case as "orderNo", and
        /// the receiving side must match that exact spelling.
        /// </summary>
        [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }
    }
}
