namespace tordenia.WSConsole.Models
{
    /// <summary>
    /// 订单扩展属性。
    /// </summary>
    public class OrderExtInfo
    {
        /// <summary>
        /// 获取或设置该车辆剩余的有效停车时间，单位为毫秒。
        /// </summary>
        public long remainingTime { get; set; }
    }
}
