/*
 * Delegates tariff detail operations to the factory-supplied data object. Exists matches on
 * TariffID, InTime, StartPos and EndPos together, while Delete and GetModel use AutoID. The
 * Hashtable GetList overload returns a sorted page together with its total.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 计费规则第二时段明细接口
	/// </summary>
	public class Park_TariffD2
	{

		/// <summary>
		/// Returns a new wrapper per call, and the factory is invoked again each time.
		/// </summary>
		public static Park_TariffD2 Instance()
		{
			return new Park_TariffD2();
		}
		private readonly PELVOTO.Interface.IPark_TariffD2 dal=PELVOTO.Factory.DataAccess.CreatePark_TariffD2();
		public Park_TariffD2()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TariffID,int InTime,int StartPos,int EndPos)
		{
			return dal.Exists(TariffID,InTime,StartPos,EndPos);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_TariffD2 model)
		{
              return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffD2 model)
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
		public PELVOTO.Entity.Park_TariffD2 GetModel(int AutoID)
		{
			return dal.GetModel(AutoID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffD2> GetList()
		{
			return dal.GetList();
		} 
        public IList<PELVOTO.Entity.Park_TariffD2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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
            // Sorting is dropped unless the field is non-blank and made only of word characters,
            // dots and brackets. "[TariffID]" passes, but "TariffID;" does not.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // A null or blank sortOrder falls back to ascending through the ?? "" and Trim.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
			else
			{
				sortOrder="";
			}
            IList<PELVOTO.Entity.Park_TariffD2> ilt= dal.GetList(PageSize,PageIndex,Where,sortOrder,ref recordCount);
            // The result table always has "data"; "total" is added only when the list came back
            // non-null.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
		#endregion
	}
}
