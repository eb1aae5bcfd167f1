/*
 * Handles operation log records through an IPls_OperLog object from the factory. Most methods
 * delegate directly. The Hashtable overload of GetList turns a sort field and direction into an
 * order clause with BuildOrderBy and pages through the DAL. It returns the rows under 'data' and,
 * when there is a list, the total under 'total'.
 */
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑类Pls_OperLog 的摘要说明。
    /// </summary>
    public class Pls_OperLog
    {
        /// <summary>
        /// Returns a new object, with its own data-access object, on every call.
        /// </summary>
        public static Pls_OperLog Instance()
        {
            return new Pls_OperLog();
        }

        readonly IPls_OperLog dal = DataAccess.CreatePls_OperLog();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pls_OperLog()
        {
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Takes no key, so what it checks is left entirely to the DAL.
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.Pls_OperLog model)
        {
            // Returns the DAL's int result unchanged.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.Pls_OperLog model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.Pls_OperLog GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The DAL writes the total back through RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        /// <summary>
        /// Chosen over the ref overload whenever the last two arguments are strings.
        /// </summary>
        public System.Collections.Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // The direction parameter is overwritten with the whole clause.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            // Calls the DAL directly rather than this class's ref overload.
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> data = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", data);
            // 'total' is added only when the DAL returned a list.
            if (data != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                // Any character other than a letter, digit, '_' or '.' empties the whole clause.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return "";
                }
            }
            string dir = (sortOrder ?? "").Trim();
            // Only asc or desc, in any case, survive; anything else becomes empty.
            if (!dir.Equals("asc", System.StringComparison.OrdinalIgnoreCase) && !dir.Equals("desc", System.StringComparison.OrdinalIgnoreCase))
            {
                dir = "";
            }
            // For example, ' OperTime ' with 'Desc' gives ' order by OperTime Desc', and with 'x'
            // gives ' order by OperTime '.
            return " order by " + field + " " + dir;
        }
        #endregion  BasicMethod
    }
}
