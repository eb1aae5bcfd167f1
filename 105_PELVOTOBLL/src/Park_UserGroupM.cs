/*
 * Business-layer wrapper for user groups, forwarding each call to a data-access object created per
 * instance. Besides CRUD and paging, it offers a list filtered by group type. That list asks the
 * data layer for everything in one oversized page. The Hashtable GetList overload builds an
 * order-by clause from a checked column name and returns the page with its total.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace  PELVOTO.BLL
{
	/// <summary>
	/// 用户组
	/// </summary>
	public class Park_UserGroupM
	{
        public static Park_UserGroupM Instance() {
            return new Park_UserGroupM();
        }

		private readonly PELVOTO.Interface.IPark_UserGroupM dal=PELVOTO.Factory.DataAccess.CreatePark_UserGroupM();
		public Park_UserGroupM()
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否已经存在该记录
		/// </summary>
		public bool Exists(string GroupName,int AutoID=0)
		{
			// AutoID defaults to 0 and is passed on with the name; its effect on the check is
			// decided by the data layer.
			return dal.Exists(GroupName,AutoID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_UserGroupM model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_UserGroupM model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int GroupID)
		{
			
			return dal.Delete(GroupID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_UserGroupM GetModel(int GroupID)
		{
			
			return dal.GetModel(GroupID);
		}

        /// <summary>
		/// 查询数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_UserGroupM> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_UserGroupM> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy, ref RecordCount);
		}

        /// <summary>
        /// 查询数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_UserGroupM> GetList(int GroupTypeID) {
            // GroupTypeID 3 gives " where GroupTypeID=3". Zero or a negative value gives no
            // filter, so all groups are returned.
            string strWhere = "";
            int total = 0;
            if (GroupTypeID > 0) strWhere = strWhere + " where GroupTypeID=" + GroupTypeID;
            // A page size of int.MaxValue on page 1 asks for every matching row in one page. The
            // count written into total is not used.
            return dal.GetList(int.MaxValue, 1, strWhere, "", ref total);
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // The column name must match word characters and dots only. Anything else drops
            // ordering, and any direction but desc becomes asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            IList<PELVOTO.Entity.Park_UserGroupM> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // total is added only when the list is non-null.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

		#endregion  BasicMethod
	}
}
