/*
 * Residential-community records: existence check by name, number and id, insert, update, delete,
 * and single, full and paged reads are each forwarded to a factory-built data-access object. The
 * Hashtable GetList builds an order clause from a checked sort field and returns one page with its
 * total.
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
	/// 小区设置
	/// </summary>
	public class Pub_Hr_Uptown
	{
		/// <summary>
		/// New instance, and new data-access object, on every call.
		/// </summary>
		public static Pub_Hr_Uptown Instance()
		{
			return new Pub_Hr_Uptown();
		}

		private readonly IPub_Hr_Uptown dal = DataAccess.CreatePub_Hr_Uptown();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Hr_Uptown()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string UpTown,int UptownNo,int UptownID)
		{
			// Name, number and id all go to the data layer; the rule combining them is applied
			// there.
			return dal.Exists(UpTown,UptownNo,UptownID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Hr_Uptown model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Hr_Uptown model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int UptownID)
		{
			
			return dal.Delete(UptownID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Pub_Hr_Uptown GetModel(int UptownID)
		{
			
			return dal.GetModel(UptownID);
		}
		/// <summary>
		/// 得到一个对象列表
		/// </summary>
		public IList<Entity.Pub_Hr_Uptown> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Pub_Hr_Uptown> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy, ref  RecordCount);
		}
        /// <summary>
        /// Key "data" is always set, possibly to null; "total" appears only when the page is
        /// non-null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // Blank fields, or fields with characters other than word characters, dots and square
            // brackets, produce an empty order clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // For example ("UptownNo", "ASC") gives " order by UptownNo asc"; only a trimmed
                // "desc", in any case, flips it.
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
