/*
 * Business-layer access to typed lookup entries identified by SysType, ItemID and language.
 * Besides pass-through calls to a factory-supplied data-access object, it resolves item names from
 * lists already in memory and checks arguments before querying by type. The single-type
 * GetListBySysType overloads end in a call with a one-element list and a language id, defaulting
 * to language 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// Sys_TypeList
    /// </summary>
    public class Sys_TypeList  
    {
        private readonly ISys_TypeList dal = DataAccess.CreateSys_TypeList();
        public Sys_TypeList()
        { }

        public static Sys_TypeList Instance()
        {
            return new Sys_TypeList();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int LangID, string SysType, int ItemID, string ItemName)
        {
            return dal.Exists(LangID, SysType, ItemID, ItemName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(Entity.Sys_TypeList model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Sys_TypeList model)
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
        public Entity.Sys_TypeList GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }

        public string GetItemName(IList<Entity.Sys_TypeList> list, int ItemID)
        {
            try
            {
                // SingleOrDefault throws when more than one entry has this ItemID, and a missing
                // entry gives null so reading ItemName throws; both cases, and a null list, are
                // caught and fall back to the id as text, so ItemID 5 with no match returns "5".
                var item = list.SingleOrDefault(a => a.ItemID == ItemID);
                return item.ItemName;
            }
            catch { }
            return ItemID.ToString();
        }

        public string GetItemName(IList<Entity.Sys_TypeList> list, string systype, int ItemID)
        {
            try
            {
                // Matches on both SysType and ItemID with the same failure handling, but any
                // failure returns an empty string instead of the id.
                var item = list.SingleOrDefault(a => a.SysType == systype && a.ItemID == ItemID);
                return item.ItemName;
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Sys_TypeList> GetList()
        {
            return dal.GetList();
        }

        #endregion  BasicMethod

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 根据类型查询参数
        /// </summary>
        /// <param name="sysTypes">参数类型数据</param>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes)
        {
            // An empty list is rejected with ArgumentNullException; a null list fails on Count
            // with NullReferenceException before reaching the data layer.
            if (sysTypes.Count == 0)
            {
                throw new ArgumentNullException("sysTypes");
            }
            return dal.GetListBySysType(sysTypes);
        }

        /// <summary>
        /// 获取指定类型参数，程序语言默认
        /// </summary>
        /// <param name="sysType">类型名称</param>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListBySysType(string sysType)
        {
            // Language 0 is used when none is given.
            return GetListBySysType(sysType, 0);
        }

        /// <summary>
        ///  获取指定类型参数，指定程序语言
        /// </summary>
        /// <param name="sysType">类型名称</param>
        /// <param name="langID">指定程序语言</param>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListBySysType(string sysType,int langID)
        {
            // Null, empty or whitespace-only names are rejected; a valid name is wrapped in a
            // one-element list and sent with the given language.
            if (String.IsNullOrWhiteSpace(sysType))
            {
                throw new ArgumentNullException("sysType");
            }
            return dal.GetListBySysType(new List<string>() {sysType}, langID);
        }

    }
}
