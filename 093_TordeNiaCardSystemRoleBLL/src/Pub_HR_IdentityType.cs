/*
 * Wraps identity-type records: lookups, existence checks by name alone or by name with id, insert,
 * update, delete by id or by name, and listings. Each method hands its arguments unchanged to a
 * data-access object from the DataAccess factory. The exception is the Hashtable-returning
 * GetList, which first turns a raw sort field and direction into an order clause. It then packs
 * the page and its total into a table keyed "data" and "total".
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;

namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 证件类型
	/// </summary>
	public class Pub_HR_IdentityType
    {
        /// <summary>
        /// Each call makes a new instance with its own data-access object.
        /// </summary>
        public static Pub_HR_IdentityType Instance()
        {
            return new Pub_HR_IdentityType();
        }

        private readonly IPub_HR_IdentityType dal = DataAccess.CreatePub_HR_IdentityType();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_HR_IdentityType()
        { }

        #region BasicMethod

        /// <summary>
        /// 获取最大的证件类型号
        /// </summary>
        public DataSet GetMaxItid()
        {
            return dal.GetMaxItid();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string itName)
        {
            return dal.Exists(itName);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ITName, int ITID)
        {
            return dal.Exists(ITName, ITID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_HR_IdentityType model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_HR_IdentityType model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ITID)
        {
            return dal.Delete(ITID);
        }

        public bool Delete(string itName)
        {
            return dal.Delete(itName);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_HR_IdentityType GetModel(int ITID)
        {

            return dal.GetModel(ITID);
        }
        /// <summary>
        /// 得到一个对象列表
        /// </summary>
        public IList<Entity.Pub_HR_IdentityType> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.Pub_HR_IdentityType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref  RecordCount);
        }

        /// <summary>
        /// Key "data" always holds the page, even when it is null; "total" is added only when the
        /// page is non-null, so reading ht["total"] then yields null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // The sort field must be nonblank and contain only word characters, dots and square
            // brackets; anything else, such as a name with a space in it, drops ordering entirely
            // and passes an empty clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Only a trimmed, case-insensitive "desc" gives descending; any other value, null
                // included, gives ascending, e.g. ("ITName", " DESC ") becomes " order by ITName
                // desc".
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        #endregion  BasicMethod
    }
}
