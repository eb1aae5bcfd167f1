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
    }
}
