/*
 * Forwards type-list operations to the data-access object from the factory. It also keeps the
 * whole table in DataCache under a fixed key, so GetModelByCache can find one row without a query
 * after the first load. The Hashtable GetList builds its order-by clause from a checked field name
 * and a normalised direction, then returns the rows and the total count in a Hashtable.
 */
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections.Generic;
using System.Collections;
using TordeNia.CardSystem.Function;
using System.Linq;

namespace TordeNia.CardSystem.Role.BLL
{
    /// <summary>
    /// Sys_TypeList服务接口实现
    /// </summary>	
    public class Sys_TypeList
    {
        /// <summary>
        /// Instance
        /// </summary>
        public static Sys_TypeList Instance()
        {
            // Each call returns a new object with its own data-access object.
            return new Sys_TypeList();
        }

        private readonly ISys_TypeList dal = DataAccess.CreateSys_TypeList();

        #region  BasicMethod
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="FullName">string</param>
        /// <param name="CategoryID">int</param>
        /// <param name="AutoID">int</param>
        /// <returns>true/false</returns>
        public bool Exists(string FullName, int CategoryID, int AutoID = 0)
        {
            return dal.Exists(FullName, CategoryID, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体模型</param>	
        public long Add(Entity.Sys_TypeList model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">实体模型</param>	
        public bool Update(Entity.Sys_TypeList model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="AutoID">long</param>
        /// <returns></returns>
        public bool Delete(long AutoID)
        {
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 获得实体数据模型
        /// </summary>
        /// <param name="AutoID">long</param>
        /// <returns></returns>
        public Entity.Sys_TypeList GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获取所有数据类型
        /// </summary>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListByCache()
        {
            // The key is fixed, so every instance shares one cached list. Nothing in this class
            // refreshes or removes the entry, so changes made through Add, Update or Delete here
            // do not show up in the cached list while the entry remains.
            string key = "Sys_TypeListAll";
            object cached = DataCache.GetCache(key);
            // A null result means nothing is cached yet. The table is then loaded in full and
            // stored before being returned.
            if (cached == null)
            {
                var result = GetList();
                DataCache.SetCache(key, result);
                return result;
            }
            else
            {
                // The `as` cast yields null if an object of another type is stored under this key.
                return cached as IList<Entity.Sys_TypeList>;
            }
        }

        /// <summary>
        /// 获取数据类型
        /// </summary>
        /// <param name="AutoID"></param>
        /// <returns></returns>
        public Entity.Sys_TypeList GetModelByCache(int AutoID)
        {
            IList<Entity.Sys_TypeList> result = GetListByCache();
            // Returns null when no row has this id; SingleOrDefault throws if two cached rows
            // share it.
            return result.SingleOrDefault(a => a.AutoID == AutoID);
        }

        /// <summary>
        /// 多表查询
        /// </summary>
        /// <param name="PageSize">每页个数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="Where">Where</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">总求ref</param>
        /// <returns>多表查询</returns>
        public IList<Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="PageSize">每页个数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="Where">Where</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortOrder">排序方向</param>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // The sort field is accepted only if, once trimmed, it consists of letters, digits,
            // '_' and '.'. Otherwise no ordering is requested.
            if (!string.IsNullOrWhiteSpace(sortField) && IsColumnName(sortField.Trim()))
            {
                // Only "desc" in any letter case gives descending order; any other value,
                // including null, gives "asc". For example, "SortNo" with "Desc" produces " order
                // by SortNo desc".
                string direction = "desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                sortOrder = " order by " + sortField.Trim() + " " + direction;
            }
            else
            {
                sortOrder = "";
            }
            IList<Entity.Sys_TypeList> data = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", data);
            // "total" is present only when data is non-null, so callers must handle a missing key.
            if (data != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        private static bool IsColumnName(string name)
        {
            foreach (char ch in name)
            {
                // char.IsLetterOrDigit also passes non-ASCII letters and digits.
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.')
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
