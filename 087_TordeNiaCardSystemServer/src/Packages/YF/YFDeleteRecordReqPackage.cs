/*
 * Builds a POST request to a device's newDeleteRecords endpoint that deletes recognition records.
 * The records are filtered by person id, a time range and a model value, and the device password
 * goes with them.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFDeleteRecordReqPackage : YFPostReqPackage
    {
        /// <summary>
        /// Unless the caller overrides them, personId is sent as "-1", both times are sent as "0"
        /// and model is sent as -1.
        /// </summary>
        public YFDeleteRecordReqPackage()
        {
            PerId = "-1";
            StartTime = "0";
            EndTime = "0";
            Model = -1;
        }

        public override string GetPackageName()
        {
            return "识别记录删除";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/newDeleteRecords", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "personId")]
        public string PerId { get; set; }

        [DataMember(Name = "startTime")]
        public string StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public string EndTime { get; set; }

        [DataMember(Name = "model")]
        public int Model { get; set; }
    }
}
