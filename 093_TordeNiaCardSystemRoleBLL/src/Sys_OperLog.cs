/*
 * Thin layer over the operation-log data-access object; most methods forward their arguments
 * unchanged. The Hashtable GetList turns a sort field and a direction into an order-by clause
 * after checking the field name, then packs the rows and the total count into a Hashtable for the
 * caller.
 */
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections.Generic;
using System.Collections;

namespace TordeNia.CardSystem.Role.BLL
{
    /// <summary>
    /// Sys_OperLog服务接口实现
    /// </summary>	
    public class Sys_OperLog
    {
        /// <summary>
        /// Instance
        /// </summary>
        public static Sys_OperLog Instance()
        {
            // Each call returns a new object with its own data-access object.
            return new Sys_OperLog();
        }

        private readonly ISys_OperLog dal = DataAccess.CreateSys_OperLog();

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体模型</param>	
        public int Add(Entity.Sys_OperLog model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">实体模型</param>	
        public bool Update(Entity.Sys_OperLog model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="AutoID">int</param>
        /// <returns></returns>
        public bool Delete(int AutoID)
        {
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 获得实体数据模型
        /// </summary>
        /// <param name="AutoID">int</param>
        /// <returns></returns>
        public Entity.Sys_OperLog GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Entity.Sys_OperLog> GetList()
        {
            return dal.GetList();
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
        public IList<Entity.Sys_OperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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
            // The sort field is used only if, once trimmed, it contains nothing but letters,
            // digits, '_' and '.'. Any other field, or none, means no ordering is requested.
            if (!string.IsNullOrWhiteSpace(sortField) && IsColumnName(sortField.Trim()))
            {
                // The direction is "desc" only when sortOrder trims to "desc" in any letter case;
                // anything else, including null, becomes "asc". For example, " CreateTime " with
                // "DESC" gives " order by CreateTime desc", while "Create Time" is refused because
                // of the space.
                string direction = "desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                sortOrder = " order by " + sortField.Trim() + " " + direction;
            }
            else
            {
                sortOrder = "";
            }
            // Where is passed through unchanged, and the built clause replaces whatever sortOrder
            // held.
            IList<Entity.Sys_OperLog> data = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", data);
            // "total" is added only when data is non-null, so readers of the table must handle a
            // missing key.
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
                // char.IsLetterOrDigit also accepts non-ASCII letters and digits, not just A–Z and
                // 0–9.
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
