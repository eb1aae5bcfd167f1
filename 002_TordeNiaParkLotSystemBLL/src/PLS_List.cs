/*
 * Business-layer access to list records keyed by long ids. Each method forwards its arguments
 * unchanged to a data-access object from the DataAccess factory and returns its result.
 * GetListFromVW pages over the VW_ListCategory type instead of the list entity, with the same page
 * size, index, where, order-by and ref count arguments.
 */
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_List {
        public static PLS_List Instance() { return new PLS_List(); }
        /// <summary>
        /// Made by the factory at construction; each Instance() call yields a new wrapper and a new
        /// data-access object.
        /// </summary>
        private readonly IPLS_List dal = DataAccess.CreatePLS_List();
    	public 	PLS_List() { }
		
		#region  成员方法

        public bool Exists(long SID, long PID, long AutoID)
		{
            return dal.Exists(SID, PID, AutoID);
		}

        public long Add(TordeNia.ParkLotSystem.Entity.PLS_List model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_List model)
        {
            return dal.Update(model);
        }
        public bool Delete(long AutoID)
		{
			
			return dal.Delete(AutoID);
		}
		public TordeNia.ParkLotSystem.Entity.PLS_List GetModel(long AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        public IList<TordeNia.ParkLotSystem.Entity.PLS_List> GetList()
        {
            return dal.GetList();
        }
		public IList<TordeNia.ParkLotSystem.Entity.PLS_List> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
        public IList<VW_ListCategory> GetListFromVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListFromVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
		#endregion
        
    }
}
