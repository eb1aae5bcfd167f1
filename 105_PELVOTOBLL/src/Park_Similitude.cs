/*
 * Business-layer wrapper for picture-similarity records; every method forwards to a data-access
 * object created when the instance is built. The Hashtable GetList overload first turns a sort
 * column and a direction into an order-by clause. It then fetches one page and returns the rows
 * with their total count.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace  PELVOTO.BLL
{
	/// <summary>
	/// 图片相似度
	/// </summary>
	public class Park_Similitude
	{
        public static Park_Similitude Instance() {
            return new Park_Similitude();
        }

		/// <summary>
		/// Created per instance. Instance() returns a fresh object each time, so each call chain
		/// gets its own data-access object.
		/// </summary>
		private readonly PELVOTO.Interface.IPark_Similitude dal=PELVOTO.Factory.DataAccess.CreatePark_Similitude();
		public Park_Similitude()
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否已经存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			return dal.Exists(AutoID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_Similitude model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_Similitude model)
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
		public PELVOTO.Entity.Park_Similitude GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        /// <summary>
		/// 查询数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_Similitude> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_Similitude> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy, ref RecordCount);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // The column must be non-blank and consist only of word characters and dots, or no
            // ordering is sent. A direction is desc only when it trims to desc in any case;
            // otherwise it is asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            IList<PELVOTO.Entity.Park_Similitude> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // total appears only when the data layer returned a list.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

		#endregion  BasicMethod

	}
}
