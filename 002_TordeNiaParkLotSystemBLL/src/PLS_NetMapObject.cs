/*
 * Gives business access to net map objects through an IPLS_NetMapObject object from the factory,
 * delegating existence checks, add, update, delete, fetch and listing directly. GetListByMapNo
 * fetches every object of one map in a single page by building a quoted MapNo condition. The
 * Hashtable overload of GetList builds an order clause from a sort field and direction with
 * BuildOrderBy, pages through the DAL, and packs the rows and total into a Hashtable.
 */
using System;
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑类PLS_NetMapObject 的摘要说明。
    /// </summary>
    public class PLS_NetMapObject
    {
        /// <summary>
        /// Returns a new object, with a new data-access object, on every call.
        /// </summary>
        public static PLS_NetMapObject Instance()
        {
            return new PLS_NetMapObject();
        }

        readonly IPLS_NetMapObject dal = DataAccess.CreatePLS_NetMapObject();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_NetMapObject()
        {
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string NetMapObjectNo,string FullName, string MapNo)
        {
            // Passes number, full name and map number together to the DAL's existence check.
            return dal.Exists(NetMapObjectNo, FullName, MapNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_NetMapObject model)
        {
            // Returns the DAL's bool unchanged.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_NetMapObject model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string NetMapObjectNo)
        {

            // Delete and GetModel use NetMapObjectNo alone as the key.
            return dal.Delete(NetMapObjectNo);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_NetMapObject GetModel(string NetMapObjectNo)
        {

            return dal.GetModel(NetMapObjectNo);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获取地图下的信息
        /// </summary>
        /// <param name="MapNo"></param>
        /// <returns></returns>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetListByMapNo(string MapNo)
        {
            int RecordCount = 0;
            // A page size of int.MaxValue on page 1 asks for all rows of the map at once. Single
            // quotes are doubled inside the literal, so a'b becomes 'a''b', and null becomes an
            // empty MapNo. The empty order string leaves row order to the DAL.
            return dal.GetList(int.MaxValue, 1, string.Format(" where MapNo='{0}' ", (MapNo ?? string.Empty).Replace("'", "''")), "", ref RecordCount);
        }

        /// <summary>
        /// 'data' always holds the DAL result; 'total' appears only when that result is not null.
        /// </summary>
        public System.Collections.Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // For example, 'FullName' with 'desc' becomes ' order by FullName desc'.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> data = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", data);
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
                // One disallowed character empties the whole clause, so a field of 'MapNo desc'
                // gives no ordering.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return "";
                }
            }
            string dir = (sortOrder ?? "").Trim();
            // Any direction other than asc or desc, in any case, is replaced by an empty string.
            if (!dir.Equals("asc", StringComparison.OrdinalIgnoreCase) && !dir.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                dir = "";
            }
            return " order by " + field + " " + dir;
        }
        #endregion  BasicMethod
    }
}
