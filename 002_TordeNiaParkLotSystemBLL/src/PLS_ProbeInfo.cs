/*
 * Offers probe record operations backed by an IPLS_ProbeInfo object from the factory, with lookups
 * by AutoID, ProbeNo, node number and place, parking lot and map. Most members delegate directly.
 * One GetModel overload searches a list already in memory. GetList(string) loads every probe and
 * keeps those whose NodeNo matches the argument, ignoring case.
 */
using System;
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑类PLS_ProbeInfo 的摘要说明。
    /// </summary>
    public class PLS_ProbeInfo
    {
        /// <summary>
        /// Returns a new object, with its own data-access object, on every call.
        /// </summary>
        public static PLS_ProbeInfo Instance()
        {
            return new PLS_ProbeInfo();
        }
        readonly TordeNia.ParkLotSystem.Interface.IPLS_ProbeInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_ProbeInfo();
        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_ProbeInfo()
        {
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ProbeNo)
        {
            return dal.Exists(ProbeNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            // Deletes by AutoID; the string overload deletes by ProbeNo.
            return dal.Delete(AutoID);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string ProbeNo)
        {

            return dal.Delete(ProbeNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo GetModel(string ProbeNo)
        {

            // Fetches by ProbeNo; the int overload fetches by AutoID.
            return dal.GetModel(ProbeNo);
        }

        public TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo GetModel(System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> list, string NodeNo, int NodePlace)
        {
            // Returns the first probe in list order whose NodeNo and NodePlace both match, or null
            // if none match; it makes no database call.
            foreach (TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo pi in list)
            {
                // NodeNo is compared with string.Equals, which is ordinal and case-sensitive,
                // unlike the match in GetList(string).
                if(pi.NodeNo.Equals(NodeNo)&&pi.NodePlace.Equals(NodePlace))
                {
                    return pi;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据网点no和网点位置获取探头
        /// </summary>
        /// <param name="NodeNo"></param>
        /// <param name="NodePlace"></param>
        /// <returns></returns>
        public TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo GetModel(string NodeNo, int NodePlace)
        {

            // Does the same node-and-place lookup as the list overload, but through the DAL.
            return dal.GetModel(NodeNo, NodePlace);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> GetList()
        {
            return dal.GetList();
        }

        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> GetListByParkLotX(string NodeNo)
        {
            return dal.GetListByParkLotX(NodeNo);
        }

        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> GetListByMapNo(string MapNo)
        {
            return dal.GetListByMapNo(MapNo);
        }
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> GetList(string NodeNo)
        {
            // Loads the full probe list before filtering, so the work grows with the total number
            // of probes, not just those of the node.
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> data = dal.GetList();
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo>();
            foreach (var item in data)
            {
                // Lower-casing both sides makes the match ignore case, so 'n01' matches 'N01'.
                if (item.NodeNo.ToLower() == NodeNo.ToLower())
                {
                    list.Add(item);
                }
            }
            // Returns an empty list, not null, when nothing matches.
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ProbeInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion  BasicMethod
    }
}
