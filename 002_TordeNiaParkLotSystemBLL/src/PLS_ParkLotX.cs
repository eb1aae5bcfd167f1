/*
 * Business-layer access to parking-space point records: each method forwards unchanged to a
 * data-access object from the DataAccess factory. AddAndProbe hands a probe model to the data
 * layer together with the parking-space model in one call. Reads go by parking-space number or by
 * area number, or return the node numbers in use.
 */
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_ParkLotX {
        public static PLS_ParkLotX Instance() { return new PLS_ParkLotX(); }
        private readonly IPLS_ParkLotX dal = DataAccess.CreatePLS_ParkLotX();
    	public 	PLS_ParkLotX() { }
		
		#region  成员方法

        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotX model)
        {
            return dal.Add(model);
        }
        public int AddAndProbe(TordeNia.ParkLotSystem.Entity.PLS_ParkLotX model, Entity.PLS_ProbeInfo modelProbe) {
            return dal.AddAndProbe(model,modelProbe);
        }
        /// <summary>
        /// ProbeNo defaults to "" and reaches the data layer alongside the model.
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotX model,string ProbeNo="")
        {
            return dal.Update(model, ProbeNo);
        }
        /// <summary>
        /// This list overload calls the data layer's UpdateAreaNo, not its model Update.
        /// </summary>
        public bool Update(IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotX> list) {
            return dal.UpdateAreaNo(list);
        }
        public bool Delete(int AutoID)
		{
			
			return dal.Delete(AutoID);
		}
		/// <summary>
		/// Keyed by the parking-space number string, while Delete takes the numeric AutoID.
		/// </summary>
		public TordeNia.ParkLotSystem.Entity.PLS_ParkLotX GetModel(string ParkLotNo)
		{
			
			return dal.GetModel(ParkLotNo);
		}
        /// <summary>
        /// 获取全部车位点位信息
        /// </summary>
        /// <returns></returns>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotX> GetList()
        {
            return dal.GetList();
        }

        public IList<Entity.PLS_NodeInfo> GetUsedNodeNO()
        {
            return dal.GetUsedNodeNO();
        }
        /// <summary>
        /// 根据片区编号获取车位列表
        /// </summary>
        /// <param name="AreaNo"></param>
        /// <returns></returns>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotX> GetListByAreaNo(string AreaNo) {
            return dal.GetListByAreaNo(AreaNo);
        }
		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotX> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
		#endregion        
    }
}
