/*
 * Permission-resource records with a shared cache of the full list under the key
 * "Pub_Role_ResourceAll". Reads, existence checks and inserts go straight to a factory-built
 * data-access object. Update and Delete write first and then reload the cache from the data layer.
 * GetListByCache fills the cache on first use, and GetModelByCache picks one resource from it by
 * AutoID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;


namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 资源
	/// </summary>
	public class Pub_Role_Resource
	{
		/// <summary>
		/// New instance per call; the cache, not the instance, is what callers share.
		/// </summary>
		public static Pub_Role_Resource Instance()
		{
			return new Pub_Role_Resource();
		}

		private readonly IPub_Role_Resource dal = DataAccess.CreatePub_Role_Resource();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Role_Resource()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exists(string Code, string FullName, int AutoID = 0)
		{
			return dal.Exists(Code,FullName,AutoID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Role_Resource model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Role_Resource model)
		{
			// The write goes first so the reload below reads the changed rows; the cache is
			// refreshed even when result is false.
			bool result = dal.Update(model);
			DataCache.SetCache("Pub_Role_ResourceAll", this.GetList());
			return result;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID)
		{
			// Same order as Update: delete, then reload the whole list into the cache whatever the
			// result.
			bool result = dal.Delete(AutoID);
			DataCache.SetCache("Pub_Role_ResourceAll", this.GetList());
			return result;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Entity.Pub_Role_Resource GetModel(int AutoID)
		{
			return dal.GetModel(AutoID);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_Role_Resource GetModel(string code)
        {
            return dal.GetModel(code);
        }
		/// <summary>
		/// 得到一个对象列表
		/// </summary>
        public IList<Entity.Pub_Role_Resource> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Pub_Role_Resource> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy, ref  RecordCount);
		}

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // Only nonblank fields of word characters, dots and square brackets make an order
            // clause, e.g. ("Code", "desc") gives " order by Code desc".
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }else
            {
                sortOrder = "";
            }

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            // "total" is set only when the page is non-null.
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// 得到一个对象列表
        /// </summary>
        public IList<Entity.Pub_Role_Resource> GetListByCache()
        {
            // All instances share this one cache key. Add here does not clear it; Update and Delete reload it.
            string cachekey = "Pub_Role_ResourceAll";
            object objModel = DataCache.GetCache(cachekey);
            // A missing entry triggers one full read, which is stored and returned.
            if (objModel == null)
            {
                IList<Entity.Pub_Role_Resource> list = this.GetList();
                DataCache.SetCache(cachekey, list);
                return list;
            }
            else
            {
                // The as cast yields null if the entry holds another type.
                return objModel as IList<Entity.Pub_Role_Resource>;
            }
        }
        /// <summary>
        /// 根据资源编号从缓存获取资源
        /// </summary>
        public Entity.Pub_Role_Resource GetModelByCache(int AutoID)
        {
            var list = GetListByCache();
            // Returns null when no resource has this AutoID; SingleOrDefault throws
            // InvalidOperationException if the cached list holds two with the same id.
            return list.SingleOrDefault(a => a.AutoID == AutoID);
        }
		#endregion
	}
}
