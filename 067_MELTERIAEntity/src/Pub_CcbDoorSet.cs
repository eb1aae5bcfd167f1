namespace MELTERIA.Entity
{
    /// <summary>
    /// 延时门设置实体类
    /// </summary>
    public class Pub_CcbDoorSet
    {
        /// <summary>
        /// 每页数
        /// </summary>
        public int PageSize
        {
            // Paging and query settings only; nothing here checks that PageSize and PageIndex are
            // positive.
            get;
            set;
        }
        /// <summary>
        /// 当前页索引
        /// </summary>
        public int PageIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 查询关键字
        /// </summary>
        public string Key
        {
            get;
            set;
        }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortField
        {
            get;
            set;
        }
        /// <summary>
        /// 排序顺序
        /// </summary>
        public string SortOrder
        {
            get;
            set;
        }

        /// <summary>
        /// 排序条件
        /// </summary>
        public string OrderByString
        {
            get;
            set;
        }
        /// <summary>
        /// 模块类型
        /// </summary>
        public string ModuleType
        {
            get;
            set;
        }

        /// <summary>
        /// 条件类型 用在某码区域
        /// </summary>
        public string Where {
            // Holds a condition string as given; this class does not validate or escape it.
            get;
            set;
        }
    }

}
