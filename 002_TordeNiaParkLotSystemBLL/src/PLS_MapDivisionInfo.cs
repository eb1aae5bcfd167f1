/*
 * Business-layer pass-through for map division records. Every method forwards its arguments to an
 * IPLS_MapDivisionInfo object from DataAccess.CreatePLS_MapDivisionInfo and returns its result
 * unchanged. Instance() builds a fresh wrapper each time, so callers share no state.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_MapDivisionInfo
	/// </summary>	
    public class PLS_MapDivisionInfo
    {
        public static PLS_MapDivisionInfo Instance()
        {
            return new PLS_MapDivisionInfo();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_MapDivisionInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_MapDivisionInfo();
        public PLS_MapDivisionInfo()
        { }
		#region  BasicMethod
      
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(string mapNo)
		{
			// Deletion is keyed by map number, while GetModel below looks up by auto id or by map
			// number together with map path.
			return dal.Delete(mapNo);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo GetModel(int autoID)
		{
			return dal.GetModel(autoID);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo GetModel(string mapNo, string mapPath)
        {
            // mapNo and mapPath are passed together to the data layer as the lookup key.
            return dal.GetModel(mapNo, mapPath);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> GetList(string mapNo)
		{
			return dal.GetList(mapNo);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
		{
			// Where and OrderBy text reach the data layer as given, and RecordCount is passed by
			// reference so the total can be written back.
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

		#endregion  ExtensionMethod
    }
}
