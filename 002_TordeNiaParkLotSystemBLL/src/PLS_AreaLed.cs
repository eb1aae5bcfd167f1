/*
 * Passes area LED record operations straight to an IPLS_AreaLed data-access object from the
 * factory: an existence check by area and LED number, add, update, delete and fetch by AutoID, and
 * full or paged listing. Each method returns whatever the data layer returns, with no further
 * checks.
 */
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// 业务逻辑类PLS_AreaLed 的摘要说明。
	/// </summary>
    public  class PLS_AreaLed
    {
        /// <summary>
        /// Returns a new object on every call rather than a shared one, so each call also creates a
        /// new data-access object through the field initializer.
        /// </summary>
        public static PLS_AreaLed Instance()
        {
            return new PLS_AreaLed();
        }

        /// <summary>
        /// Initialised from DataAccess.CreatePLS_AreaLed before the constructor body runs, and used
        /// by every method.
        /// </summary>
        readonly IPLS_AreaLed dal = DataAccess.CreatePLS_AreaLed();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_AreaLed()
		{
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string AreaNo, string LedNo)
        {
            // Passes both numbers through unchanged to the DAL's existence check.
            return dal.Exists(AreaNo, LedNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_AreaLed model)
        {
            // Returns the DAL's int result unchanged; this layer gives it no meaning of its own.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_AreaLed model)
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
      

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_AreaLed GetModel(int AutoID)
        {
            
	        return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        protected System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            // Protected, so only derived classes can request a page. The DAL fills RecordCount
            // through the ref parameter.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion  BasicMethod
    }
}
