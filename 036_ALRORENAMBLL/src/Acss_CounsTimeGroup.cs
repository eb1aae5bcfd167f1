/*
 * Business layer for time groups that blocks duplicate names on add and update. It also blocks
 * deleting a group that is missing or still used by a controller. Everything else forwards to a
 * factory-made data-access object. A failed check throws a plain Exception with a Chinese message
 * and writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_CounsTimeGroup
	/// </summary>
	public class Acss_CounsTimeGroup {
		public static Acss_CounsTimeGroup Instance() {
			return new Acss_CounsTimeGroup();
		}
		private readonly ALROREN.AM.Interface.IAcss_CounsTimeGroup dal=ALROREN.AM.Factory.DataAccess.CreateAcss_CounsTimeGroup();
		public Acss_CounsTimeGroup() { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string groupName,int autoId=0)
		{
			return dal.Exists(groupName,autoId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_CounsTimeGroup model)
		{
            // Checked before the insert with the model's name and AutoID; on a match the exception
            // stops the call, so dal.Add never runs.
            if (Exists(model.GroupName,model.AutoID))
            {
                throw new Exception("名称已经存在");
            }
            return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_CounsTimeGroup model)
		{
            // Update runs the same name check as Add, passing the record's own AutoID.
            if (Exists(model.GroupName, model.AutoID))
            {
                throw new Exception("名称已经存在");
            }
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID)
		{
            // Order matters: a missing record is reported first, then a reference from the
            // controller time-group table, and only then is the row deleted.
            ALROREN.AM.Entity.Acss_CounsTimeGroup obj = GetModel(AutoID);
            if (obj == null)
            {
                throw new Exception("记录不存在");
            }
            // Rejects deletion while Acss_CounsCtrlTimeGroup.Exists reports a use of this AutoID.
            if (ALROREN.AM.BLL.Acss_CounsCtrlTimeGroup.Instance().Exists(AutoID))
            {
                throw new Exception("时间组已被控制器使用，不能删除");
            }
			return dal.Delete(AutoID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Acss_CounsTimeGroup GetModel(int AutoID)
		{
			return dal.GetModel(AutoID);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_CounsTimeGroup> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_CounsTimeGroup> GetList(string where)
		{
            int RecordCount = 0;
            // Asks for one page of int.MaxValue rows at index 0 with no order, and throws the
            // count away.
            return GetList(int.MaxValue,0,where,"",ref RecordCount);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_CounsTimeGroup> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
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
            // sortOrder now carries the whole clause, such as " order by GroupName desc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_CounsTimeGroup> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", cb);
            // total is present only when a list came back; data is always added.
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// Returns "" for a blank field or one that is not word or word.word, so "GroupName;x"
		/// gives no ordering.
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
