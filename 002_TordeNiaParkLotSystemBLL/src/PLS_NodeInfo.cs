/*
 * Business-layer pass-through for node records: each call forwards to an IPLS_NodeInfo data-access
 * object that the factory creates when the instance is built. Most methods return the data layer's
 * result unchanged. Only the MapNo list and the view-model lookup build a filter string
 * themselves, and both double single quotes so the value stays inside a quoted SQL literal.
 */
using System;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Factory;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// PLS_NodeInfo
    /// </summary>
    public class PLS_NodeInfo
    {
        /// <summary>
        /// Returns a fresh object on every call, so each caller gets its own data-access object
        /// rather than a shared one.
        /// </summary>
        public static PLS_NodeInfo Instance()
        {
            return new PLS_NodeInfo();
        }
        private readonly IPLS_NodeInfo dal = DataAccess.CreatePLS_NodeInfo();
        public PLS_NodeInfo()
        { }

        /// <summary>
        /// AutoID defaults to 0 and is passed unchanged to the data layer's name check, as it is
        /// for the IP check below.
        /// </summary>
        public bool ExistsNodeName(string NodeName,int AutoID=0)
        {
            return dal.ExistsNodeName(NodeName, AutoID);
        }
        public bool ExistsNodeIP(string NodeIP,string SwitchNo, int AutoID=0)
        {
            return dal.ExistsNodeIP(NodeIP, SwitchNo, AutoID);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.PLS_NodeInfo model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_NodeInfo model)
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(string NodeNo)
        {
            return dal.Delete(NodeNo);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_NodeInfo GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_NodeInfo GetModel(string SearhKey)
        {
            return dal.GetModel(SearhKey);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_NodeInfo GetModel(string SwitchNo,string NodeName)
        {
            return dal.GetModel(SwitchNo, NodeName);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_NodeInfo> GetList(string MapNo = "")
        {
            // A null, empty or whitespace MapNo returns the unfiltered list rather than filtering
            // on an empty MapNo.
            if (string.IsNullOrWhiteSpace(MapNo))
            {
                return dal.GetList();
            }
            else
            {
                int recordCount = 0;
                string safeMapNo = MapNo.Replace("'", "''");
                // Requests page 1 with a page size of 10000, so at most 10000 nodes for the map
                // come back. The total written to recordCount is not used here.
                return dal.GetList(10000, 1, $"  MapNo='{safeMapNo}' ", "",ref recordCount);
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.PLS_NodeInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.VW_NodeInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVM(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Entity.VW_NodeInfo GetModelVM(string NodeNo)
        {
            int recordCount = 0;
            // A null NodeNo becomes an empty string before quoting, so the lookup runs against
            // NodeNo='' instead of throwing.
            string safeNodeNo = (NodeNo ?? string.Empty).Replace("'", "''");
            var _list = dal.GetListVM(1,1, $" where NodeNo='{safeNodeNo}' ", "", ref recordCount);
            // Only one row is requested, and the total count decides the result: with a count of 3
            // the single returned row is used, and with 0 the method returns null.
            if (recordCount > 0)
            {
                return _list[0];
            }
            else
            {
                return null;
            }

        }
    }
}
