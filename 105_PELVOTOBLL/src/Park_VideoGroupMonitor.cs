/*
 * Thin layer over the factory-created data object for video group monitor rows, passing every call
 * through. It has two Exists overloads, deletes either by autoId or by whole group, and returns
 * whole or paged lists.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 视频组监视控制器表接口
	/// </summary>
	public class Park_VideoGroupMonitor
	{

		/// <summary>
		/// Every call returns a separate wrapper.
		/// </summary>
		public static Park_VideoGroupMonitor Instance()
		{
			return new Park_VideoGroupMonitor();
		}
		private readonly PELVOTO.Interface.IPark_VideoGroupMonitor dal=PELVOTO.Factory.DataAccess.CreatePark_VideoGroupMonitor();
		public Park_VideoGroupMonitor()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int autoId, int groupId, string workstationNo, int serialNumber)
		{
			return dal.Exists(autoId,groupId,workstationNo,serialNumber);
		}
        /// <summary>
        /// The overload is picked by the type of the last argument. A string controllerNo selects
        /// this one; an int serialNumber selects the one above.
        /// </summary>
        public bool Exists(int autoId, int groupId, string workstationNo, string controllerNo)
        {
            return dal.Exists(autoId, groupId, workstationNo, controllerNo);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_VideoGroupMonitor model)
		{
              dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_VideoGroupMonitor model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int autoId)
		{
			
			return dal.Delete(autoId);
		}

        public bool DeleteByGroupId(int groupId)
        {

            // Keyed by groupId rather than autoId; the data layer decides which rows it removes.
            return dal.DeleteByGroupId(groupId);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_VideoGroupMonitor GetModel(int autoId)
		{
			
			return dal.GetModel(autoId);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_VideoGroupMonitor> GetList()
		{
			return dal.GetList();
		} 
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<PELVOTO.Entity.Park_VideoGroupMonitor> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // The record total comes back through recordCount by reference.
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

		#endregion
	}
}
