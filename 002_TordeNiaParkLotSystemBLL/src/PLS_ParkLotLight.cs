/*
 * Business-layer pass-through for the links between parking lots and parking lights. Each call is
 * forwarded to an IPLS_ParkLotLight data-access object built by the factory. No method adds logic
 * of its own; arguments and results go through unchanged.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_ParkLotLight
	/// </summary>	
    public class PLS_ParkLotLight
    {
        public static PLS_ParkLotLight Instance()
        {
            return new PLS_ParkLotLight();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_ParkLotLight dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_ParkLotLight();
        public PLS_ParkLotLight()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string parkLotNo, string parkingLightNo)
        {
            // Checks the pair of lot number and light number; the single-argument overload below
            // checks by lot number alone.
            return dal.Exists(parkLotNo, parkingLightNo);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string parkLotNo)
        {
            return dal.Exists(parkLotNo);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLight model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLight model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新关联关系
        /// </summary>
        public bool Update(string parkLotNo, string parkLightNo)
        {
            // Takes the lot number and light number directly instead of a model entity.
            return dal.Update(parkLotNo, parkLightNo);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Int32 autoID)
        {
            return dal.Delete(autoID);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string parkingLightNo, string parkLotNo)
        {
            // The argument order here is light number first, then lot number, which is the reverse
            // of Exists(parkLotNo, parkingLightNo) above. Swapping them passes the wrong values to
            // the data layer.
            return dal.Delete(parkingLightNo, parkLotNo);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotLight GetModel(Int32 autoID)
        {

            return dal.GetModel(autoID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLight> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLight> GetListByMapNo(string MapNo)
        {
            // The data layer does the filtering by map number; no where string is built here.
            return dal.GetListByMapNo(MapNo);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLight> GetList(Int32 pageSize, Int32 pageIndex, string where, string orderBy, ref Int32 recordCount)
        {
            // Where and orderBy text are passed through as given, and recordCount is written back
            // by reference.
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }


        #endregion  ExtensionMethod
    }
}
