/*
 * Role records: existence check by full name with an optional id, insert, update, delete, restore,
 * and single, full and paged reads are forwarded to a factory-built data-access object. The
 * Hashtable GetList turns a checked sort field and direction into an order clause and returns the
 * page with its total. Pub_Operator reads roles through GetModel when it builds an operator's
 * permissions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;


namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 角色
	/// </summary>
	public class Pub_Role_Info
	{
		/// <summary>
		/// Each call creates a new instance.
		/// </summary>
		public static Pub_Role_Info Instance()
		{
			return new Pub_Role_Info();
		}

		private readonly IPub_Role_Info dal = DataAccess.CreatePub_Role_Info();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Role_Info()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string FullName,int AutoID=0)
		{
			// AutoID is optional and reaches the data layer as 0 when omitted.
			return dal.Exists(FullName,AutoID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Role_Info model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Role_Info model)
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

        public bool Restore()
        {
            // Takes no arguments; what is restored is decided entirely by the data layer.
            return dal.Restore();
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Entity.Pub_Role_Info GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

		/// <summary>
		/// 得到一个对象列表
		/// </summary>
        public IList<Entity.Pub_Role_Info> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Pub_Role_Info> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy, ref  RecordCount);
		}

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // Only nonblank fields of word characters, dots and square brackets are accepted, else
            // there is no order clause; a trimmed "desc" in any case means descending, anything
            // else ascending.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }else
            {
                sortOrder = "";
            }
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "data" is always added; "total" only for a non-null page.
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
