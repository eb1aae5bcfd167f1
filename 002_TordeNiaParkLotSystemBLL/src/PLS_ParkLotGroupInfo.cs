/*
 * Business layer for park lot groups, forwarding to an IPLS_ParkLotGroupInfo data-access object.
 * Most methods are plain pass-through calls. Three list methods build quoted filter strings and
 * ask the paged GetList for a single large page: by area, by area for groups with no map, and by
 * map.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_ParkLotGroupInfo
	/// </summary>	
    public class PLS_ParkLotGroupInfo
    {
        public static PLS_ParkLotGroupInfo Instance()
        {
            return new PLS_ParkLotGroupInfo();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_ParkLotGroupInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_ParkLotGroupInfo();
        public PLS_ParkLotGroupInfo() { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string groupName, string areano, Int32 autoID = 0)
        {
            // autoID defaults to 0 and is passed through along with the group name and area
            // number.
            return dal.Exists(groupName, areano, autoID);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(int autoID)
		{
			
			return dal.Delete(autoID);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string groupNo)
        {

            // This overload deletes by group number instead of by auto id.
            return dal.Delete(groupNo);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo GetModel(int autoID)
		{
			return dal.GetModel(autoID);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo GetModel(string groupNo)
        {
            return dal.GetModel(groupNo);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetList(string areaNo="")
		{
            // A null, empty or whitespace area number returns the unfiltered list.
            if (String.IsNullOrWhiteSpace(areaNo))
            {
                return dal.GetList();
            }
            else
            {
                Int32 RecordCount = 0;
                // Single quotes are doubled so the value stays inside the literal. Only the first
                // page of 10000 rows is requested, and the count is discarded.
                return dal.GetList(10000, 1, string.Format("areaNo='{0}' ", areaNo.Replace("'", "''")), "", ref RecordCount);
            } 
		}

        /// <summary>
        /// 通过编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetListOutMap(string areaNo)
        {
            Int32 RecordCount = 0;
            // isnull(MapNo,'')='' treats a NULL MapNo and an empty one alike, so both count as not
            // yet on a map. A null areaNo becomes an empty string. For example, areaNo A1 gives
            // isnull(MapNo,'')='' and AreaNo='A1'.
            return dal.GetList(100000, 1, string.Format("isnull(MapNo,'')='' and AreaNo='{0}' ", (areaNo ?? "").Replace("'", "''")),
                "", ref RecordCount);
        }

        /// <summary>
        /// 通过编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetListInMap(string mapNo)
        {
            Int32 RecordCount = 0;
            // Selects groups on the given map regardless of area, requesting the first page of
            // 100000 rows.
            return dal.GetList(100000, 1, string.Format("MapNo='{0}' ", (mapNo ?? "").Replace("'", "''")),
                "", ref RecordCount);
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetList(Int32 pageSize, Int32 pageIndex, string where, string orderBy, ref Int32 recordCount)
		{
			return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
		}

       

		#endregion  ExtensionMethod
    }
}
