namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 通知推送类型
    /// </summary>
    public enum NoticeType
    {
        /// <summary>
        /// 门点状态
        /// </summary>
        DoorStatus,

        /// <summary>
        /// 门点故障
        /// </summary>
        DoorFault,

        /// <summary>
        /// 门的出口按钮
        /// </summary>
        DoorSwitch,

        /// <summary>
        /// 刷卡记录
        /// </summary>
        DoorReader,

        /// <summary>
        /// 门点过开关
        /// </summary>
        DoorDoorSense,

        /// <summary>
        /// 锁具
        /// </summary>
        MagneticLock,

        /// <summary>
        /// 报警按钮
        /// </summary>
        AlarmButton
    }
}
