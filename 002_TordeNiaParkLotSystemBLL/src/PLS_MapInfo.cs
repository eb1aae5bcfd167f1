/*
 * Business-layer access to electronic map records: every method forwards unchanged to a
 * data-access object from the DataAccess factory. Besides the whole-model Update there are
 * UpdateXY and two narrower Update overloads, one taking an id plus a name and one also taking a
 * column number. Reads go by numeric id, by map number string, or through the VW_Map type.
 */
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_MapInfo {
        public static PLS_MapInfo Instance() { return new PLS_MapInfo(); }
        private readonly IPLS_MapInfo dal = DataAccess.CreatePLS_MapInfo();
    	public 	PLS_MapInfo() { }
		
		
		#region  成员方法

        /// <summary>
        /// AutoID defaults to 0 when omitted; the name, parent id and AutoID reach the data layer
        /// as given.
        /// </summary>
        public bool Exists(string MapName, int PID, int AutoID = 0)
		{
            return dal.Exists(MapName, PID, AutoID);
		}
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model)
        {
            return dal.Update(model);
        }
        public bool UpdateXY(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model)
        {
            return dal.UpdateXY(model);
        }
        public bool Update(int AutoID, string MapName)
        {
            return dal.Update(AutoID, MapName);
        }
        public bool Update(int autoID, string mapName, int columnNumber)
        {
            return dal.Update(autoID, mapName, columnNumber);
        }
        public bool Delete(int AutoID)
		{
			
			return dal.Delete(AutoID);
		}
		public TordeNia.ParkLotSystem.Entity.PLS_MapInfo GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}
        /// <summary>
        /// This overload takes the map number string, not the numeric AutoID; both return the data
        /// layer's result as is.
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_MapInfo GetModel(string MapNo)
        {

            return dal.GetModel(MapNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> GetList()
        {
            return dal.GetList();
        }
		public IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
        public IList<VW_Map> GetListFormVW_Map(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListFormVW_Map(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Takes only an order-by string and no paging arguments, and hands it to the data layer as
        /// given.
        /// </summary>
        public IList<VW_Map> GetVW_MapListByOrder(string orderBy)
        {
            return dal.GetVW_MapListByOrder(orderBy);
        }
		#endregion
        
    }
}
