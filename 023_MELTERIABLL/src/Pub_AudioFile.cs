/*
 * Business layer for Pub_AudioFile records. Every method passes through to an IPub_AudioFile that
 * DataAccess creates when the object is constructed. The exception is the Hashtable GetList, which
 * first checks the sort input with BuildOrderBy and then packs the page under "data" and the count
 * under "total".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
namespace MELTERIA.BLL
{
	/// <summary>
    /// Pub_AudioFile
	/// </summary>
    public class Pub_AudioFile
	{
        /// <summary>
        /// Returns a fresh object on each call, each with its own dal.
        /// </summary>
        public static Pub_AudioFile Instance()
        {
            return new Pub_AudioFile();
        }
        private readonly IPub_AudioFile dal = DataAccess.CreatePub_AudioFile();
		public Pub_AudioFile()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			return dal.Exists();
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(Entity.Pub_AudioFile model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(Entity.Pub_AudioFile model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AudoId)
		{
			
			return dal.Delete(AudoId);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Pub_AudioFile GetModel(int AudoId)
		{
			
			return dal.GetModel(AudoId);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<Entity.Pub_AudioFile> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<Entity.Pub_AudioFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// A null or blank order is allowed: ("AudoId", null) yields " order by AudoId " with a
        /// trailing space. The checks run before anything reaches the dal, so bad sort input fails
        /// with ArgumentException instead of inside the query.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// Paging uses the given PageSize and PageIndex. The dal fills RecordCount through ref, and
        /// it is copied to "total" only when the list is not null, so callers must allow for a
        /// missing "total" key.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {

            int RecordCount = 0;
            var ht = new Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

		#endregion  BasicMethod
	}
}
