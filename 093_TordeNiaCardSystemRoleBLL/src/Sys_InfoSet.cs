/*
 * Reads system configuration rows through a data-access object from the factory.
 * GetModelByItemName, used by the password settings, builds a where clause from a system type and
 * an item name and returns the first matching row, or null when there is none.
 */
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.BLL
{
    /// <summary>
    /// Sys_InfoSet服务接口实现
    /// </summary>	
    public class Sys_InfoSet
    {
        /// <summary>
        /// Instance
        /// </summary>
        public static Sys_InfoSet Instance()
        {
            // Each call returns a new object with its own data-access object.
            return new Sys_InfoSet();
        }

        private readonly ISys_InfoSet dal = DataAccess.CreateSys_InfoSet();

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="SysType"></param>
        /// <param name="ItemName"></param>
        /// <param name="ItemValue"></param>
        /// <param name="AutoID"></param>
        public bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0)
        {
            return dal.Exists(SysType, ItemName, ItemValue, AutoID);
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        /// <param name="SysType"></param>
        /// <param name="ItemName"></param>
        /// <returns></returns>
        public static Entity.Sys_InfoSet GetModelByItemName(string SysType, string ItemName)
        {
            // Single quotes are doubled so values stay inside their SQL literals; null arguments
            // are treated as "".
            string safeSysType = (SysType ?? "").Replace("'", "''");
            string safeItemName = (ItemName ?? "").Replace("'", "''");
            // The clause includes the "where" keyword itself, and it is passed to GetList as the
            // Where argument.
            string where = $" where SysType='{safeSysType}' and ItemName='{safeItemName}' ";
            int recodeCount = 0;

            // Page size 1 fetches at most one row, while recodeCount receives the total number of
            // matches. When several rows match, list[0] is whichever row the data layer returns
            // first.
            IList<Entity.Sys_InfoSet> list = Instance().GetList(1, 1, where, "", ref recodeCount);
            // A count of 0 means no matching item, and the caller gets null.
            if (recodeCount > 0)
            {
                return list[0];
            }
            return null;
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
        public IList<Entity.Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获取客户编号
        /// </summary>
        /// <returns></returns>
        public DataSet GetCustomerCode()
        {
            return dal.GetCustomerCode();
        }
    }
}
