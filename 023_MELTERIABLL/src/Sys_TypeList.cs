/*
 * Business layer for enumeration list entries keyed by SysType and ItemID, with lookups and CRUD
 * forwarded to the data-access object. The GetListBySysType overloads check their input before
 * querying. The two GetItemName overloads resolve a name from a list the caller has already
 * loaded, without touching the database.
 */
using MELTERIA.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 枚举数据列表
    /// </summary>
    public class Sys_TypeList
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Sys_TypeList Instance()
        {
            return new Sys_TypeList();
        }
        private readonly Interface.ISys_TypeList dal = DataAccess.CreateSys_TypeList();
        public Sys_TypeList()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="LangID">语种ID</param>
        /// <param name="SysType">字段类型</param>
        /// <param name="ItemID">字段值</param>
        /// <param name="ItemName">字段名称</param>
        public bool Exists(int LangID, string SysType, int ItemID, string ItemName)
        {
            return dal.Exists(LangID, SysType, ItemID, ItemName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(MELTERIA.Entity.Sys_TypeList model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Sys_TypeList model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {

            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_TypeList GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_TypeList GetModel(string systype, int itemId)
        {
            return dal.GetModel(systype, itemId);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_TypeList GetModel(string systype, string itemName)
        {

            return dal.GetModel(systype, itemName);
        }

        /// <summary>
        /// 根据ItemID获取ItemName
        /// </summary>
        public string GetItemName(IList<MELTERIA.Entity.Sys_TypeList> list, int ItemID)
        {
            try
            {
                // SingleOrDefault throws when two entries share the ItemID or the list is null,
                // and a missing entry gives null, so reading ItemName throws. All these cases end
                // in the catch, and the method returns the ItemID as text, so 7 becomes "7".
                var SingleOrDefault = list.SingleOrDefault(a => a.ItemID == ItemID);
                return SingleOrDefault.ItemName;
            }
            catch
            {

            }
            return ItemID.ToString();
        }
        /// <summary>
        /// 根据ItemID获取ItemName
        /// </summary>
        public string GetItemName(IList<MELTERIA.Entity.Sys_TypeList> list, string systype, int ItemID)
        {
            try
            {
                // Matches on both SysType and ItemID; no match, several matches or a null list
                // fall through to an empty string instead of the numeric fallback used above.
                var SingleOrDefault = list.SingleOrDefault(a => a.SysType == systype && a.ItemID == ItemID);
                return SingleOrDefault.ItemName;
            }
            catch
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        ///  通过sysTypes获取枚举号
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes)
        {
            // An empty list raises ArgumentNullException before any query, and a null list fails
            // on reading Count with NullReferenceException.
            if (sysTypes.Count == 0)
            {
                throw new ArgumentNullException("sysTypes");
            }

            return dal.GetListBySysType(sysTypes);
        }

        /// <summary>
        ///  通过sysType获取枚举号
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(string sysType)
        {
            // A blank or whitespace-only sysType is rejected, and a valid one is wrapped in a
            // one-item list for the shared data call.
            if (string.IsNullOrWhiteSpace(sysType))
            {
                throw new ArgumentNullException("sysType");
            }

            return dal.GetListBySysType(new List<string>(){sysType});
        }

        /// <summary>
        /// 通过主键 获取数据
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(string sysType, string key)
        {
            if (string.IsNullOrWhiteSpace(sysType))
            {
                throw new ArgumentNullException("sysType");
            }

            // Applies the same check as above, then passes key on to the data layer's overload
            // that takes it.
            return dal.GetListBySysType(new List<string>() { sysType },key);
        }
    }
}
