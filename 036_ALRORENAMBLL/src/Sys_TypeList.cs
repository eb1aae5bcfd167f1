/*
 * Business layer for system type lists, whose entries map an ItemID within a SysType to an
 * ItemName. Storage calls pass through to a data-access object. Two GetItemName helpers search a
 * list the caller has already loaded instead of querying again, and they return an empty string
 * whenever no single match is found. The lookups by system type accept one type or several, and
 * reject empty input.
 */
using System.Collections;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Factory;
using ALROREN.AM.Interface;
using System.Linq;
using System;

namespace ALROREN.AM.BLL
{
    /// <summary>
    /// 系统类型服务类
    /// </summary>
    public class Sys_TypeList
    {
        #region  ExtensionMethod

        public static Sys_TypeList Instance() {
            return new Sys_TypeList();
        }

        #endregion  ExtensionMethod

        /// <summary>
        /// Created once per instance and used by every method that reads or writes storage.
        /// </summary>
        readonly ISys_TypeList dal = DataAccess.CreateSys_TypeList();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int LangID, string SysType, int ItemID, string ItemName) {
            return dal.Exists(LangID, SysType, ItemID, ItemName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(Entity.Sys_TypeList model) {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Sys_TypeList model) {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID) {
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Sys_TypeList GetModel(long AutoID) {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 从List中获取ItemName
        /// </summary>
        public string GetItemName(IList<Entity.Sys_TypeList> list, int ItemID) {
            // SingleOrDefault throws when more than one entry matches. No match gives null, and
            // reading ItemName on null throws. Both cases, and a null list, land in the catch and
            // return "". For example, two entries with ItemID 3 give "".
            try {
                var model = list.SingleOrDefault(a => a.ItemID == ItemID);
                return model.ItemName;
            } catch {
                return string.Empty;
            }
        }

        /// <summary>
        /// 从list中获取ItemName(系统类型)
        /// </summary>
        public string GetItemName(IList<Entity.Sys_TypeList> list, string systype, int ItemID) {
            try {
                // Same as the overload above, but SysType must also be equal, so an ItemID that
                // repeats across types can still resolve.
                var model = list.SingleOrDefault(a => a.SysType==systype && a.ItemID == ItemID);
                return model.ItemName;
            } catch {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Sys_TypeList> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 得到类型名称
        /// </summary>
        /// <param name="sysTypes">系统类型</param>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes)
        {
            // An empty list throws ArgumentNullException, and a null list throws
            // NullReferenceException on Count.
            if (sysTypes.Count == 0)
                throw new ArgumentNullException("sysTypes");
            return dal.GetListBySysType(sysTypes);
        }

        /// <summary>
        /// 得到类型名称
        /// </summary>
        /// <param name="sysType">系统类型</param>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListBySysType(string sysType)
        {
            if (string.IsNullOrWhiteSpace(sysType))
                throw new ArgumentNullException("sysType");
            // A single type is wrapped in a one-element list so that it reuses the list query.
            return dal.GetListBySysType(new List<string> { sysType });
        }
    }
}
