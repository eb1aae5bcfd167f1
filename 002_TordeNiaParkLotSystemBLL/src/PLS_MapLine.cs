/*
 * Gives business access to map line records through an IPLS_MapLine object from the factory. Most
 * members delegate directly. The Hashtable overload of GetList turns a sort field and direction
 * into an order clause with BuildOrderBy, calls the DAL's paged list, and returns the rows under
 * 'data' and the count under 'total'. Delete and fetch use LineName alone as the key, while Exists
 * also takes a map number.
 */
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 网点-网点边关系定义表 /// </summary>
    public class PLS_MapLine
    {
        /// <summary>
        /// Returns a new object, with its own data-access object, on every call.
        /// </summary>
        public static PLS_MapLine Instance()
        {
            return new PLS_MapLine();
        }

        readonly IPLS_MapLine dal = DataAccess.CreatePLS_MapLine();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_MapLine()
        {
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string LineName, string MapNo)
        {
            // Checks the line name and map number together.
            return dal.Exists(LineName, MapNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(TordeNia.ParkLotSystem.Entity.PLS_MapLine model)
        {
            // Void, so the DAL's outcome is not returned to the caller.
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapLine model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string LineName)
        {

            // Deletes by LineName only, without a map number.
            return dal.Delete(LineName);
        }
      

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_MapLine GetModel(string LineName)
        {

            return dal.GetModel(LineName);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion  BasicMethod


        /// <summary>
        /// Differs from the ref overload in that its last two parameters are strings, so calls with
        /// a string fifth argument resolve here.
        /// </summary>
        public System.Collections.Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // The direction parameter is overwritten with the whole clause. For example,
            // 'LineName' and 'ASC' become ' order by LineName ASC'.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            // Calls the DAL directly, not this class's ref overload.
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> data = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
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
                // Rejects fields containing spaces, commas, quotes or any punctuation other than
                // '_' and '.', and returns no ordering at all.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return "";
                }
            }
            string dir = (sortOrder ?? "").Trim();
            // A direction other than asc or desc, in any case, is dropped, which leaves ' order by
            // LineName ' with a trailing space.
            if (!dir.Equals("asc", System.StringComparison.OrdinalIgnoreCase) && !dir.Equals("desc", System.StringComparison.OrdinalIgnoreCase))
            {
                dir = "";
            }
            return " order by " + field + " " + dir;
        }
    }
}
