using System.ComponentModel;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 通用模块类型
    /// </summary>
    public enum ModuleType
    {
        /// <summary>
        /// 停车场
        /// </summary>
        [Description("停车场")]
        Park = 53,

        /// <summary>
        /// 消费模块
        /// </summary>
        [Description("消费")]
        Consume = 145,

        /// <summary>
        /// 通道闸
        /// </summary>
        [Description("通道闸")]
        Gate = 150,

        /// <summary>
        /// 考勤模块
        /// </summary>
        [Description("考勤")]
        CheckOnWorkAttendance = 155,

        /// <summary>
        /// 门禁模块
        /// </summary>
        [Description("门禁")]
        AM = 171,

        /// <summary>
        /// 梯控模块
        /// </summary>
        [Description("梯控")]
        Elev = 177,

        /// <summary>
        /// 车梯
        /// </summary>
        [Description("车梯")]
        CarElev = 573,
    }
}
