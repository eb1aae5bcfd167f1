/*
 * Business layer for Pub_MonDeviceStructInfo. Create, update, delete, lookup and list calls go
 * straight to an IPub_MonDeviceStructInfo made by DataAccess. The Hashtable GetList adds sort
 * checking and packs the result into a table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Unity.Extension;
namespace MELTERIA.BLL
{
   public class Pub_MonDeviceStructInfo
    {
        /// <summary>
        /// Each call constructs a new instance, and the dal field is created per instance rather
        /// than shared.
        /// </summary>
        public static Pub_MonDeviceStructInfo Instance()
        {
            return new Pub_MonDeviceStructInfo();
        }
        private readonly IPub_MonDeviceStructInfo dal = DataAccess.CreatePub_MonDeviceStructInfo();
	    #region  BasicMethod

	    /// <summary>
        /// 是否存在该记录
	    /// </summary>
        public bool Exists(string Alias,int CID, int AutoID, int SiteID,int PID)
	    {
            return dal.Exists(Alias, CID, AutoID, SiteID, PID);
	    }

	    /// <summary>
	    /// 增加一条数据
	    /// </summary>
        public int Add(Entity.Pub_MonDeviceStructInfo model)
	    {
            return dal.Add(model);
	    }
	    /// <summary>
	    /// 更新一条数据
	    /// </summary>
        public bool Update(Entity.Pub_MonDeviceStructInfo model)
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
	    public Entity.Pub_MonDeviceStructInfo GetModel(int AutoID)
	    {
          	return dal.GetModel(AutoID);
	    }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<Entity.Pub_MonDeviceStructInfo> GetList()
		{
			return dal.GetList();
		}


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.Pub_MonDeviceStructInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {

            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// ("SiteID", "Asc") gives " order by SiteID Asc", keeping the caller's casing. A field
        /// such as "Name desc" fails the pattern because of its space, so the direction must come
        /// in through sortOrder.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// The dal receives a full " order by ..." fragment or "" in place of a bare direction.
        /// "total" is present only when the list is not null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {

            int RecordCount = 0;
            var ht = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

	    #endregion  BasicMethod
    }
}
