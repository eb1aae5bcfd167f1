/*
 * Passes each request straight to the charge-period detail data object from the factory. Add
 * returns the data layer's int result. The Hashtable GetList overload turns a sort field and a
 * direction into an order-by string before requesting a page.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 收费时段明细表接口
	/// </summary>
	public class Park_ChargePeriodD
	{

		/// <summary>
		/// Each call builds a new object, so the factory runs again for every instance.
		/// </summary>
		public static Park_ChargePeriodD Instance()
		{
			return new Park_ChargePeriodD();
		}
		private readonly PELVOTO.Interface.IPark_ChargePeriodD dal=PELVOTO.Factory.DataAccess.CreatePark_ChargePeriodD();
		public Park_ChargePeriodD()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			return dal.Exists();
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_ChargePeriodD model)
		{
              return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_ChargePeriodD model)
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
		public PELVOTO.Entity.Park_ChargePeriodD GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_ChargePeriodD> GetList()
		{
			return dal.GetList();
		} 
        public IList<PELVOTO.Entity.Park_ChargePeriodD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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
            // Non-blank fields made only of word characters, dots and brackets, such as
            // "t.[StartTime]", are accepted. Anything else drops sorting entirely.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Only "desc", in any case, gives descending order; every other direction, null
                // included, sorts ascending.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
			else
			{
				sortOrder="";
			}
            IList<PELVOTO.Entity.Park_ChargePeriodD> ilt= dal.GetList(PageSize,PageIndex,Where,sortOrder,ref recordCount);
            // Callers read the page under "data" and the count under "total". "total" is missing
            // when the list is null.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
		#endregion
	}
}
