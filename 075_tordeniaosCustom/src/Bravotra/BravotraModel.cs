/*
 * Declares an empty request base class and a class that holds the cost of a plate at exit: names,
 * codes and the leave time as strings, and three integer amounts.
 */
namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 机场请求基类
    /// </summary>
    public class BravotraRequest
    {
    }
    /// <summary>
    /// 查询费用出场参数
    /// </summary>
    public class BravotraQueryCost
    {
        public string factoryName { get; set; }
        public string factoryCode { get; set; }
        public string plateNo { get; set; }
        public string parkingCode { get; set; }
        public string leaveTime { get; set; }
        public int cost { get; set; }
        public int shouldPayCost { get; set; }
        public int paidCost { get; set; }
    }
}
