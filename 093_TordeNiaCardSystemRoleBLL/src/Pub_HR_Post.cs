/*
 * Job-post records: existence check, insert, update, delete, single and list reads are passed to a
 * factory-built data-access object. The Hashtable GetList builds an order clause from a vetted
 * sort field and direction, fetches one page and returns it with its total count.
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
	/// 职务设置
	/// </summary>
	public class Pub_HR_Post
	{
		public static Pub_HR_Post Instance()
		{
			return new Pub_HR_Post();
		}

        private readonly IPub_HR_Post dal = DataAccess.CreatePub_HR_Post();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_HR_Post()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string PostName,int PostID=0)
		{
			// PostID is optional and reaches the data layer as 0 when omitted.
			return dal.Exists(PostName,PostID);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_HR_Post model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_HR_Post model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int PostID)
		{
			
			return dal.Delete(PostID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Entity.Pub_HR_Post GetModel(int PostID)
		{
			
			return dal.GetModel(PostID);
		}
		/// <summary>
		/// 得到一个对象列表
		/// </summary>
        public IList<Entity.Pub_HR_Post> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<Entity.Pub_HR_Post> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy, ref  RecordCount);
		}		

        /// <summary>
        /// Returns a table with "data" set to the page, possibly null, and "total" set only when
        /// the page is non-null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // A blank sort field, or one with characters other than word characters, dots and
            // brackets, leaves sortOrder empty, so no order clause is passed.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // For example ("PostName", null) yields " order by PostName asc", since only
                // "desc" in any case selects descending.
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
