/*
 * Business-layer wrapper for tariff master records keyed by TariffID; each method forwards to a
 * data-access object created per instance. The Hashtable GetList overload checks the sort column,
 * builds an order-by clause, pages through the data layer, and returns the rows with their total.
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
	/// 费率主数据
	/// </summary>
    public class Park_TariffM {
        public static Park_TariffM Instance() {
            return new Park_TariffM();
        }

		/// <summary>
		/// Every call in this class goes through this data-access object, which is built once per
		/// instance.
		/// </summary>
		private readonly PELVOTO.Interface.IPark_TariffM dal=PELVOTO.Factory.DataAccess.CreatePark_TariffM();
        public Park_TariffM() { }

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
		public int Add(PELVOTO.Entity.Park_TariffM model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffM model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TariffID)
		{
			
			return dal.Delete(TariffID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_TariffM GetModel(int TariffID)
		{
			return dal.GetModel(TariffID);
		}

        /// <summary>
		/// 查询数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffM> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffM> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy, ref RecordCount);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // A field such as "TariffID" with "asc" gives " order by TariffID asc". A field with
            // spaces or symbols gives an empty clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            IList<PELVOTO.Entity.Park_TariffM> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // A null list yields a table with data set to null and no total.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

		#endregion  BasicMethod
	}
}
