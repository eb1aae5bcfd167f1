/*
 * Business-layer access to status records: each method forwards to a data-access object from the
 * DataAccess factory. Exists checks by status number string, while Delete and GetModel use the
 * numeric AutoID.
 */
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_StatusInfo {
        public static PLS_StatusInfo Instance() { return new PLS_StatusInfo(); }
        /// <summary>
        /// Made by the factory for each object; Instance() builds a new object every time.
        /// </summary>
        private readonly IPLS_StatusInfo dal = DataAccess.CreatePLS_StatusInfo();

    	public 	PLS_StatusInfo() { }
		
		#region  成员方法

        public bool Exists(string StatusNo)
		{
            return dal.Exists(StatusNo);
		}
        /// <summary>
        /// Unlike Add in the other classes, this one returns nothing, so callers get no id or
        /// success flag back.
        /// </summary>
        public void Add(TordeNia.ParkLotSystem.Entity.PLS_StatusInfo model)
        {
            dal.Add(model);

        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_StatusInfo model)
        {
            return dal.Update(model);
        }
        public bool Delete(int AutoID)
		{
			
			return dal.Delete(AutoID);
		}
		public TordeNia.ParkLotSystem.Entity.PLS_StatusInfo GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        public IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> GetList()
        {
            return dal.GetList();
        }
		public IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
		#endregion
        
    }
}
