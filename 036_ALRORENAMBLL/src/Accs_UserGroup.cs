/*
 * Business-layer wrapper over user-group records keyed by group name. Every public method forwards
 * to one data-access object that the factory builds when the wrapper is constructed. The wrapper's
 * own logic is limited to two things: turning a sort field and direction into an order-by clause,
 * and packing one page of results with its total into a Hashtable. Instance hands out a new
 * wrapper, and so a new data-access object, on every call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Accs_UserGroup
	/// </summary>
	public class Accs_UserGroup {
		public static Accs_UserGroup Instance() {
			return new Accs_UserGroup();
		}
		private readonly ALROREN.AM.Interface.IAccs_UserGroup dal=ALROREN.AM.Factory.DataAccess.CreateAccs_UserGroup();
		public Accs_UserGroup() { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string GroupName)
		{
			return dal.Exists(GroupName);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(ALROREN.AM.Entity.Accs_UserGroup model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Accs_UserGroup model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string GroupName)
		{
			
			return dal.Delete(GroupName);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Accs_UserGroup GetModel(string GroupName)
		{
			
			return dal.GetModel(GroupName);
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Accs_UserGroup> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Accs_UserGroup> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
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
            // The sortOrder argument is overwritten with the full clause. For sortField
            // "GroupName" and sortOrder "ASC", the data layer receives " order by GroupName asc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Accs_UserGroup> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", cb);
            // The data key is always present, even when it holds null; total is added only when a
            // list came back.
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// Yields an empty string unless the trimmed field is one word or word.word, so a field
		/// such as "Name desc" or "a,b" adds no ordering at all.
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
