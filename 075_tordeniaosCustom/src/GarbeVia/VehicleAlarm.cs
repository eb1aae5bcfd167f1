using System.Collections.Generic;

namespace tordenia.os.Custom.GarbeVia
{
    /// <summary>
    /// Paged query for vehicle alarms. PageFirstRowNumber and PageRowNum select the window, and the
    /// entries in Condition filter it.
    /// </summary>
    public class VehicleAlarm
    {
        /// <summary>
        /// 查询结果
        /// </summary>
        public int ItemNum { get; set; }

        /// <summary>
        /// 过滤条件
        /// </summary>
        public List<Condition> Condition { get; set; }

        /// <summary>
        /// 总数据量
        /// </summary>
        public int QueryCount { get; set; }

        /// <summary>
        /// 当前页起始记录数
        /// </summary>
        public int PageFirstRowNumber { get; set; }

        /// <summary>
        /// 一段数据能获取到的总数据量
        /// </summary>
        public int PageRowNum { get; set; }
    }

    public class Condition
    {
        /// <summary>
        /// 查询类型
        /// </summary>
        public int QueryType { get; set; }

        /// <summary>
        /// 逻辑运算
        /// </summary>
        public int LogicFlag { get; set; }

        /// <summary>
        /// 查询数据
        /// </summary>
        public string QueryData { get; set; }
    }
}
