/*
 * Door state codes numbered from 1: communication, open timeout, door fault and door open; no
 * member has the value 0.
 */
namespace ALROREN.Monitor.Models.Acss {
    public enum StateType {
        /// <summary>
        /// 通讯
        /// </summary>
        Connect = 1,

        /// <summary>
        /// 开门超时
        /// </summary>
        OpenTimeout = 2,

        /// <summary>
        /// 门故障
        /// </summary>
        Break = 3,

        /// <summary>
        /// 开门
        /// </summary>
        Open = 4,
    }
}
