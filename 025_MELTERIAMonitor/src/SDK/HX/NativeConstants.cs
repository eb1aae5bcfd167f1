namespace MELTERIA.Monitor.SDK.HX
{
    /// <summary>
    /// 所有的枚举、常量、结构定义均放在此处
    /// </summary>
    public class NativeConstants
    {
        /// <summary>
        /// 最大支持停车位数量限制
        /// </summary>
        public const int ICE_MAX_PARKING_SPACE_NUM = 6;
    }
}
