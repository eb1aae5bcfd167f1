/*
 * Business-layer wrapper for toll-collector work records keyed by a long TollID; every method
 * forwards to a data-access object created per instance. Add returns the data layer's long result.
 * The Hashtable GetList overload turns a checked sort column and a direction into an order-by
 * clause before paging, and packs the rows and the total count.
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
	/// 当前收费员工作信息
	/// </summary>
	public class Park_TollData
	{
        public static Park_TollData Instance() {
            return new Park_TollData();
        }

		/// <summary>
		/// Built once per instance; Instance() creates a new object on every call.
		/// </summary>
		private readonly PELVOTO.Interface.IPark_TollData dal=PELVOTO.Factory.DataAccess.CreatePark_TollData();
		public Park_TollData()
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否已经存在该记录
		/// </summary>
		public bool Exists()
		{
			return dal.Exists();
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(PELVOTO.Entity.Park_TollData model)
		{
			// Returns the data layer's long result unchanged.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TollData model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long TollID)
		{
			
			return dal.Delete(TollID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_TollData GetModel(long TollID)
		{
			
			return dal.GetModel(TollID);
		}

        /// <summary>
		/// 查询数据列表
		/// </summary>
        public IList<PELVOTO.Entity.Park_TollData> GetList() {
            return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TollData> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // Sorting applies only to a non-blank field of word characters and dots. The direction
            // is desc when it trims to desc in any case, and asc otherwise.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            IList<PELVOTO.Entity.Park_TollData> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // total is written only for a non-null list.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

		#endregion  BasicMethod
	}
}
