/*
 * Delegates add, update, delete, fetch by AutoID, and full or paged listing of interface element
 * status records to an IPLS_InterfaceElStatus object from the factory. It adds no checks or
 * conversions, and results come back from the data layer unchanged.
 */
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// 业务逻辑类PLS_InterfaceElStatus 的摘要说明。
	/// </summary>
    public  class PLS_InterfaceElStatus
    {
        /// <summary>
        /// Returns a new object on each call, and each one has its own data-access object.
        /// </summary>
        public static PLS_InterfaceElStatus Instance()
        {
            return new PLS_InterfaceElStatus();
        }

        /// <summary>
        /// Set by the field initializer when the object is built, and used by every method.
        /// </summary>
        readonly IPLS_InterfaceElStatus dal = DataAccess.CreatePLS_InterfaceElStatus();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_InterfaceElStatus()
		{
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElStatus model)
        {
            // Returns the DAL's int result as is.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElStatus model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            
			// Deletes by AutoID, the same key that GetModel uses.
			return dal.Delete(AutoID);
        }
      

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_InterfaceElStatus GetModel(int AutoID)
        {
            
	        return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElStatus> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElStatus> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            // The DAL writes the record count back through the ref parameter.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion  BasicMethod
    }
}
