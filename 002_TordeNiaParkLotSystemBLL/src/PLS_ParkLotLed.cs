/*
 * Business-layer access to links between parking spaces and LED numbers: every method forwards
 * unchanged to a data-access object from the DataAccess factory. Lookups and deletes come by
 * numeric AutoID or by parking-space and LED number pair. Reads cover all rows, one map, a paged
 * filter, or the VW_PLS_ParkLotLed type.
 */
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_ParkLotLed {
        public static PLS_ParkLotLed Instance() { return new PLS_ParkLotLed(); }
        private readonly IPLS_ParkLotLed dal = DataAccess.CreatePLS_ParkLotLed();
    	public 	PLS_ParkLotLed() { }
		
		#region  成员方法
        /// <summary>
        /// The one-argument check takes only the parking-space number; the two-argument overload
        /// adds the LED number.
        /// </summary>
        public bool Exists(string parkLot)
        {
            return dal.Exists(parkLot);
        }
        public bool Exists(string ParkLotNo, string LedNo)
        {
            return dal.Exists(ParkLotNo, LedNo);
        }
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed model)
        {
            return dal.Update(model);
        }
        public bool Update(string parkLotNo,string ledNo) 
        {
            return dal.Update(parkLotNo,ledNo);
        }

        public bool Delete(int AutoID)
		{
            return dal.Delete(AutoID);
		}
        /// <summary>
        /// Argument order here is LED number first, then parking-space number, the reverse of
        /// Exists and Update.
        /// </summary>
        public bool Delete(string LedNo, string ParkLotNo)
        {
            return dal.Delete(LedNo, ParkLotNo);
        }
		public TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetList()
        {
            return dal.GetList();
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetListByMapNo(string MapNo) {
            return dal.GetListByMapNo(MapNo);
        }
		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
        public IList<VW_PLS_ParkLotLed> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
		#endregion
        
    }
}
