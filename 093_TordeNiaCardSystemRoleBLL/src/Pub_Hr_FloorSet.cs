/*
 * Building records: existence check, insert, update, delete, and single, full and paged reads are
 * each forwarded unchanged to a factory-built data-access object. The Hashtable GetList turns a
 * checked sort field and direction into an order clause. It then fetches that page and reports it
 * with its record count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;


namespace TordeNia.CardSystem.Role.BLL
{
	/// <summary>
	/// 楼座设置
	/// </summary>
	public class Pub_Hr_FloorSet
	{
		/// <summary>
		/// Returns a new instance each time rather than a shared one.
		/// </summary>
		public static Pub_Hr_FloorSet Instance()
		{
			return new Pub_Hr_FloorSet();
		}

		private readonly IPub_Hr_FloorSet dal = DataAccess.CreatePub_Hr_FloorSet();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Hr_FloorSet()
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int FloorID,int CellID,string FloorName)
		{
			// All three values go to the data layer together; how they combine into the check is
			// decided there.
			return dal.Exists(FloorID,CellID,FloorName);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Hr_FloorSet model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Hr_FloorSet model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int FloorID)
		{
			
			return dal.Delete(FloorID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Pub_Hr_FloorSet GetModel(int FloorID)
		{
			
			return dal.GetModel(FloorID);
		}
		/// <summary>
		/// 得到一个对象列表
		/// </summary>
		public IList<Entity.Pub_Hr_FloorSet> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Pub_Hr_FloorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy,  ref  RecordCount);
		}

        /// <summary>
        /// Result keys: "data" is the page, possibly null; "total" is the record count, added only
        /// for a non-null page.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // The field must be nonblank and hold only word characters, dots and square brackets;
            // otherwise sortOrder becomes empty and no order clause is sent.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // A direction of " desc " or "DESC" gives desc after trimming; null or anything
                // else gives asc.
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }else
            {
                sortOrder = "";
            }

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }
		
		#endregion
	}
}
