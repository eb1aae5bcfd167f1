/*
 * Business layer for time-section state groups, forwarding each operation to a data-access object
 * that the factory builds with every new wrapper. Its own code only turns sort inputs into an
 * order-by clause and returns a page and its total in a Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_TimeSectStateGroup
	/// </summary>
	public class Acss_TimeSectStateGroup {
		public static Acss_TimeSectStateGroup Instance() {
			return new Acss_TimeSectStateGroup();
		}
		private readonly ALROREN.AM.Interface.IAcss_TimeSectStateGroup dal=ALROREN.AM.Factory.DataAccess.CreateAcss_TimeSectStateGroup();
		public Acss_TimeSectStateGroup() { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string GroupName,int AutoID)
		{
			// Both the name and AutoID go to the data layer's check. Add and Update do not call
			// it, so callers that need it must run it first.
			return dal.Exists(GroupName,AutoID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_TimeSectStateGroup model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_TimeSectStateGroup model)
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
		public ALROREN.AM.Entity.Acss_TimeSectStateGroup GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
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
            // The combined clause overwrites sortOrder, such as " order by GroupName asc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // Readers should test for total, which is absent when the list is null.
            ht.Add("data", cb);
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// A field like "GroupName desc" fails the word or word.word pattern and yields "". "ASC"
		/// and " desc " are normalised; any other direction is dropped.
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
