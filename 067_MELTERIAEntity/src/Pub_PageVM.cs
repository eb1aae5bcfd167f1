/*
 * Bundles the parameters of one paged list query: page size and index, a search key, a sort field
 * and direction, a preset ordering string, a module type and a filter string. Every property only
 * stores and returns its value. Nothing here checks ranges, combines fields or chooses between
 * SortField/SortOrder and OrderByString, so those rules belong to whatever code reads the object.
 */
namespace MELTERIA.Entity
{
    /// <summary>
    /// Module:服务端 Pub_PageVM
    /// </summary>
    public class Pub_PageVM
    {
        /// <summary>
        /// 获取或设置页大小
        /// </summary>
        private int _PageSize;
        /// <summary>
        /// No bound is enforced, so 0 or a negative size is stored as given. Whether PageIndex
        /// counts from 0 or 1 is not fixed in this class.
        /// </summary>
        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
            }
        }

        /// <summary>
        /// 获取或设置当前页索引
        /// </summary>
        private int _PageIndex;
        public int PageIndex
        {
            get
            {
                return _PageIndex;
            }
            set
            {
                _PageIndex = value;
            }
        }

        /// <summary>
        /// 获取或设置 查询的关键字
        /// </summary>
        private string _Key;
        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }


        /// <summary>
        /// 获取或设置 排序字段
        /// </summary>
        private string _SortField;
        public string SortField
        {
            get
            {
                return _SortField;
            }
            set
            {
                _SortField = value;
            }
        }
        /// <summary>
        /// 获取或设置 排序方向
        /// </summary>
        private string _SortOrder;
        public string SortOrder
        {
            get
            {
                return _SortOrder;
            }
            set
            {
                _SortOrder = value;
            }
        }
        //直接cs代码里面写死的排序值
        private string _OrderByString;
        public string OrderByString
        {
            set
            {
                _OrderByString = value;
            }
            get
            {
                return _OrderByString;
            }
        }

        private string _ModuleType;
        public string ModuleType
        {
            get { return _ModuleType; }
            set { _ModuleType = value; }
        }
        private string _where;
        /// <summary>
        /// Holds a free-form string that is neither checked nor escaped here.
        /// </summary>
        public string Where
        {
            get { return _where; }
            set { _where = value; }
        }
    }
}
