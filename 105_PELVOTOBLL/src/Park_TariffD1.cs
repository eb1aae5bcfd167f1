/*
 * Forwards each call to the data object from CreatePark_TariffD1 and returns its result. Exists,
 * Delete and GetModel take no key. The Hashtable GetList overload builds an order-by clause before
 * fetching a page.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 计费规则第一时段明细接口
	/// </summary>
	public class Park_TariffD1
	{

		public static Park_TariffD1 Instance()
		{
			return new Park_TariffD1();
		}
		private readonly PELVOTO.Interface.IPark_TariffD1 dal=PELVOTO.Factory.DataAccess.CreatePark_TariffD1();
		public Park_TariffD1()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			// No key is passed, so the data layer alone decides which rows are checked; the same
			// holds for Delete and GetModel.
			return dal.Exists();
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_TariffD1 model)
		{
              dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffD1 model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete()
		{
			
			return dal.Delete();
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_TariffD1 GetModel()
		{

            return dal.GetModel();
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffD1> GetList()
		{
			return dal.GetList();
		} 
        public IList<PELVOTO.Entity.Park_TariffD1> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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
            // A blank field, or one containing anything besides word characters, dots and square
            // brackets, clears the sort text.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Field "StartPos" with order "Desc" gives " order by StartPos desc". Order
                // "descending" gives asc, because only "desc" after trimming counts.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
			else
			{
				sortOrder="";
			}
            IList<PELVOTO.Entity.Park_TariffD1> ilt= dal.GetList(PageSize,PageIndex,Where,sortOrder,ref recordCount);
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
		#endregion
	}
}
