using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 基础分页数据
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class PageResult
    {

        /// <summary>
        /// 页码
        /// </summary>
        [DataMember(Name = "page")]
        public long Page;
        /// <summary>
        /// 库存总量
        /// </summary>
        [DataMember(Name = "page_size")]
        public long PageSize;
        /// <summary>
        /// 总页数
        /// </summary>
        [DataMember(Name = "total_page")]
        public long TotalPage;
        /// <summary>
        /// 返回行数
        /// </summary>
        [DataMember(Name = "count")]
        public long Count;
    }

}
