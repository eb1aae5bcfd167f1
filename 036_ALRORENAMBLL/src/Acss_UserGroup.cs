/*
 * Business layer for access user groups keyed by a numeric GroupID, where each method delegates to
 * a factory-made data-access object created per wrapper. Its own logic is limited to validating a
 * sort field and direction into an order-by clause and returning one page of groups with its total
 * in a Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_UserGroup
	/// </summary>
	public class Acss_UserGroup {
		public static Acss_UserGroup Instance() {
			return new Acss_UserGroup();
		}
		private readonly ALROREN.AM.Interface.IAcss_UserGroup dal=ALROREN.AM.Factory.DataAccess.CreateAcss_UserGroup();
		public Acss_UserGroup() { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string GroupName,int GroupID)
		{
			// Takes both a name and a GroupID and forwards them; Add and Update do not call this
			// check.
			return dal.Exists(GroupName,GroupID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_UserGroup model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_UserGroup model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int GroupID)
		{
			
			return dal.Delete(GroupID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Acss_UserGroup GetModel(int GroupID)
		{
			
			return dal.GetModel(GroupID);
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_UserGroup> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_UserGroup> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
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
            // sortField "GroupID" and sortOrder "Desc" become " order by GroupID desc" in place of
            // sortOrder.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_UserGroup> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // data is always present, and total only for a non-null list.
            ht.Add("data", cb);
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// Returns "" for blank or malformed fields such as "a.b.c". The direction is kept only
		/// when it reads asc or desc after trimming and lowercasing.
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
