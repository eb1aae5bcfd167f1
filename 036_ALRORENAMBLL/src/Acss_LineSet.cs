/*
 * Business layer for line records that passes each call straight to a factory-made data-access
 * object. Its only additions are sort-clause building and a Hashtable page result. Exists looks up
 * by name, while Delete and GetModel take the numeric AutoID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_LineSet
	/// </summary>
	public class Acss_LineSet {
		public static Acss_LineSet Instance() {
			return new Acss_LineSet();
		}
		/// <summary>
		/// One per wrapper; Instance returns a new wrapper each time, so nothing is shared between
		/// calls.
		/// </summary>
		private readonly ALROREN.AM.Interface.IAcss_LineSet dal=ALROREN.AM.Factory.DataAccess.CreateAcss_LineSet();
		public Acss_LineSet() { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string LineName)
		{
			return dal.Exists(LineName);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_LineSet model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_LineSet model)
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
		public ALROREN.AM.Entity.Acss_LineSet GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_LineSet> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_LineSet> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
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
            // For sortField "LineName" and sortOrder "Asc", the data layer gets " order by
            // LineName asc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_LineSet> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // data may hold null; total is added only for a non-null list, so readers must check
            // for it.
            ht.Add("data", cb);
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// A field with spaces, commas or more than one dot yields "" and no ordering. The
		/// direction is trimmed and lowercased, and kept only if it is asc or desc.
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
