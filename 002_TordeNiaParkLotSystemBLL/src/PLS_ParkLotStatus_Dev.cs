/*
 * Exposes only update and full listing of parking lot device status records, passing each call to
 * an IPLS_ParkLotStatus_Dev object from the factory.
 */
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// 业务逻辑类PLS_ParkLotStatus_Dev 的摘要说明。
	/// </summary>
    public  class PLS_ParkLotStatus_Dev
    {
        /// <summary>
        /// Creates a new object, and a new data-access object, on every call.
        /// </summary>
        public static PLS_ParkLotStatus_Dev Instance()
        {
            return new PLS_ParkLotStatus_Dev();
        }

        readonly IPLS_ParkLotStatus_Dev dal = DataAccess.CreatePLS_ParkLotStatus_Dev();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_ParkLotStatus_Dev()
		{
		}
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev model)
        {
            // Returns the DAL's bool as is; this class has no add, delete or single-record fetch.
            return dal.Update(model);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev> GetList()
        {
            // Returns the DAL's full list unchanged.
            return dal.GetList();
        }

        #endregion  BasicMethod
    }
}
