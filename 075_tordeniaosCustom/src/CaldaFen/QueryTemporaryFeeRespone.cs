/*
 * Holds the result of a temporary parking fee query, on top of the resultCode inherited from
 * CaldafenRespone. All counts and money fields are unsigned. The string constructor sets only
 * resultCode and leaves every other member at zero or null.
 */
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Custom.CaldaFen
{
    public class QueryTemporaryFeeRespone : CaldafenRespone
    {
        public uint present { get; set; }
        public uint free { get; set; }
        public uint monthly { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// 单位：分
        /// </summary>
        public uint fee { get; set; }
        public ulong timestamp { get; set; }
        /// <summary>
        /// 停车时长，单位：分钟
        /// </summary>
        public uint duration { get; set; }
        /// <summary>
        /// 单位：分
        /// </summary>
        public uint discount { get; set; }
        public string chargeinfo { get; set; }
        public QueryTemporaryFeeRespone()
        {
        }
        public QueryTemporaryFeeRespone(string result)
        {
            resultCode = result;
        }
    }
}
