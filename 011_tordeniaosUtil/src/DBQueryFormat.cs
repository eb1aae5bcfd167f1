using System.Runtime.Serialization;

namespace tordenia.os.Util
{
    /// <summary>
    /// A MaxRowCount of 0 is left out when serialized. RowIndex is always written.
    /// </summary>
    [DataContract]
    public class DBQueryFormat
    {
        /// <summary>
        /// 行位置，从0开始
        /// </summary>
        [DataMember(Name = "RowIndex")]
        public long RowIndex { get; set; }

        /// <summary>
        /// 最大行数
        /// </summary>
        [DataMember(Name = "MaxRowCount", EmitDefaultValue = false)]
        public int MaxRowCount { get; set; }

        /// <summary>
        /// 排序子句(不含 ORDER BY)，如 "AutoID ASC"
        /// </summary>
        [DataMember(Name = "OrderBy", EmitDefaultValue = false)]
        public string OrderBy { get; set; }

        /// <summary>
        /// 页号，从1开始
        /// </summary>
        [DataMember(Name = "PageIndex", EmitDefaultValue = false)]
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页行数
        /// </summary>
        [DataMember(Name = "PageRowCount", EmitDefaultValue = false)]
        public int PageRowCount { get; set; }
    }
}
