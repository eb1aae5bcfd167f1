/*
 * Forwards each call unchanged to a data-access object built by PELVOTO.Factory.DataAccess and
 * returns its result. Only the Hashtable GetList overload adds logic: it builds an order-by clause
 * and then fetches one page.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 黑名单提示信息接口
	/// </summary>
	public class Park_BlackHint
	{

		public static Park_BlackHint Instance()
		{
			return new Park_BlackHint();
		}
		private readonly PELVOTO.Interface.IPark_BlackHint dal=PELVOTO.Factory.DataAccess.CreatePark_BlackHint();
		public Park_BlackHint()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return dal.Exists(id);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string name)
		{
			return dal.Exists(name);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_BlackHint model)
		{
              dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_BlackHint model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			return dal.Delete(id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_BlackHint GetModel(int id)
		{
			
			return dal.GetModel(id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_BlackHint GetModel(string name)
		{
			
			return dal.GetModel(name);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_BlackHint> GetList()
		{
			return dal.GetList();
		} 
        public IList<PELVOTO.Entity.Park_BlackHint> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
		/// <summary>
        /// 获得动态数据列表
		/// </summary>
		public Hashtable GetList(int PageSize,int PageIndex,string Where,string sortField,string sortOrder)
		{
            Hashtable ht = new Hashtable();
			int recordCount=0;
            // The sort field is used only when it is non-blank and made solely of word characters,
            // dots and square brackets. "Name desc" contains a space, so it fails the check and
            // the page is requested unsorted.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Any direction other than "desc" (case and outer spaces ignored) becomes "asc".
                // For example, field "Id" with " DESC " gives " order by Id desc", and with null
                // gives " order by Id asc".
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
			else
			{
				sortOrder="";
			}
            IList<PELVOTO.Entity.Park_BlackHint> ilt= dal.GetList(PageSize,PageIndex,Where,sortOrder,ref recordCount);
            // "data" is added even when the list is null. "total" is added only for a non-null
            // list, and it is 0 if the data layer never writes recordCount.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
		#endregion
	}
}
