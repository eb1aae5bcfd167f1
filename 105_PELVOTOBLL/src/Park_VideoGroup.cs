/*
 * Business-layer wrapper for video groups. Each method forwards to a data-access object created
 * per instance, covering an existence check, CRUD, a full list, and a paged list whose count comes
 * back through recordCount.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using System.Collections;
using System.Collections.Generic;

namespace  PELVOTO.BLL
{
	/// <summary>
	/// 视频分组
	/// </summary>
	public class Park_VideoGroup
	{
        public static Park_VideoGroup Instance() {
            return new Park_VideoGroup();
        }

		private readonly PELVOTO.Interface.IPark_VideoGroup dal=PELVOTO.Factory.DataAccess.CreatePark_VideoGroup();
		public Park_VideoGroup()
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否已经存在该记录
		/// </summary>
		public bool Exists(int groupId,string groupName)
		{
			// Both the group id and the name are passed to the data layer for the existence check.
			return dal.Exists(groupId,groupName);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_VideoGroup model)
		{
            // Add returns nothing, so the caller gets no id or success flag from this call.
            dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_VideoGroup model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int groupId)
		{
			
			return dal.Delete(groupId);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_VideoGroup GetModel(int groupId)
		{
			
			return dal.GetModel(groupId);
		}

        /// <summary>
		/// 查询数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_VideoGroup> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_VideoGroup> GetList(int pageSize,int pageIndex,string where,string orderBy, ref int recordCount)
		{
			// Unlike the other wrappers, this class has no Hashtable overload; callers build the
			// order-by text themselves.
			return dal.GetList(pageSize,pageIndex,where,orderBy, ref recordCount);
		}

		#endregion  BasicMethod
	}
}
