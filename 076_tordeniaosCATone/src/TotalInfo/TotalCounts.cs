/*
 * Carries three integer counts as DataContract members of a ResultData result. The properties only
 * store and return their fields, with no checks.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// 统计合计
    /// </summary>
    [DataContract]
    public class TotalCounts:ResultData
    {
        private int newAppUserCount;
        [DataMember]
        public int NewAppUserCount
        {
            get { return newAppUserCount; }
            set { newAppUserCount = value; }
        }

        private int newParkPayCount;
        [DataMember]
        public int NewParkPayCount
        {
            get { return newParkPayCount; }
            set { newParkPayCount = value; }
        }

        private int yestodayLoginCount;
        [DataMember]
        public int YestodayLoginCount
        {
            // The property is spelled YestodayLoginCount, and because DataMember sets no Name,
            // that spelling is the serialized member name.
            get { return yestodayLoginCount; }
            set { yestodayLoginCount = value; }
        }
    }
}
