/*
 * Query that adds a plate number and an entry time, given as text, to the fields of
 * LormetecDownRequest.
 */
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Custom.Lormetec
{
    public class LormetecGetSignStatusRequest : LormetecDownRequest
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        public string plateNo { get; set; }
        /// <summary>
        /// 入场时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public string inTime { get; set; }
    }
}
