/*
 * Notification kinds: door status is 0, the default value, and door fault is 1.
 */
namespace ALROREN.Monitor.Models.Notify
{
    public enum NoticeType
    {
        /// <summary>
        /// 门状态
        /// </summary>
        DoorStatus = 0,

        /// <summary>
        /// 门故障
        /// </summary>
        DoorFault = 1,
    }
}
