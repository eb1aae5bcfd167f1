using System.Collections.Generic;

namespace tordenia.os.Util
{
    /// <summary>
    /// 分页查询结果：总记录数、本页起始行与本页数据
    /// </summary>
    public class DBQueryResult<T>
    {
        public int Total { get; set; }

        public long RowIndex { get; set; }

        public List<T> List { get; set; }

        /// <summary>
        /// 附加结果(如合计金额)
        /// </summary>
        public string[] Array { get; set; }
    }
}
