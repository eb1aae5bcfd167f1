/*
 * Business layer for map-set detail records: a thin pass-through to a factory-made data-access
 * object, plus an order-clause builder and a reader that returns a page with its total in a
 * Hashtable. Exists takes no key, so what it tests is decided entirely by the data layer.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_MapSetD
	/// </summary>
	public class Acss_MapSetD {
		public static Acss_MapSetD Instance() {
			return new Acss_MapSetD();
		}
		/// <summary>
		/// Built once per wrapper and used by every method.
		/// </summary>
		private readonly ALROREN.AM.Interface.IAcss_MapSetD dal=ALROREN.AM.Factory.DataAccess.CreateAcss_MapSetD();
		public Acss_MapSetD() { }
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
		public int Add(ALROREN.AM.Entity.Acss_MapSetD model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_MapSetD model)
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
		public ALROREN.AM.Entity.Acss_MapSetD GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_MapSetD> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_MapSetD> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
		/// <summary>
		/// 获取记录条数
		/// </summary>
		public Hashtable GetList(int PageSize,int PageIndex,string Where,string sortField,string sortOrder)
		{
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // The clause built here replaces sortOrder before the call; a direction of "DESC "
            // becomes "desc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_MapSetD> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // A null list still goes in under data, but then total is left out.
            ht.Add("data", cb);
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// After trimming, the field must match ^\w+(\.\w+)?$, for example "AutoID" or "m.AutoID".
		/// Otherwise "" is returned and no caller-chosen order is applied.
		/// </summary>
		private static string BuildOrderBy(string sortField, string sortOrder)
		{
            if (string.IsNullOrWhiteSpace(sortField) || !Regex.IsMatch(sortField.Trim(), @"^\w+(\.\w+)?$"))
            {
                return "";
            }
            string direction = sortOrder == null ? "" : sortOrder.Trim().ToLowerInvariant();
            if (direction != "asc" && direction != "desc")
            {
                direction = "";
            }
            return " order by " + sortField.Trim() + " " + direction;
		}
		#endregion  BasicMethod
	}
}
