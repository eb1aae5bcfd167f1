// Data-access class PLS_MapRoad (written for this build from the BLL's calls; table PLS_MapRoad).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_MapRoad
    /// </summary>
    public class PLS_MapRoad : IPLS_MapRoad
    {
        public bool Exists(string MapNo) { return DbHelperSQL.Exists("select count(1) from PLS_MapRoad where MapNo=@MapNo", P("@MapNo", MapNo)); }
        /// <summary>
        /// There is no skip list, so every simple property, MapNo included, goes into the insert.
        /// The identity that Insert returns is dropped.
        /// </summary>
        public void Add(Entity.PLS_MapRoad model) { Insert("PLS_MapRoad", model); }
        /// <summary>
        /// MapNo is the key here, so it cannot be changed through Update; all other simple columns
        /// are rewritten.
        /// </summary>
        public bool Update(Entity.PLS_MapRoad model) { return DalRows.Update("PLS_MapRoad", model, "MapNo"); }
        public bool Delete(string MapNo) { return DbHelperSQL.ExecuteSql("delete from PLS_MapRoad where MapNo=@MapNo", P("@MapNo", MapNo)) > 0; }
        public Entity.PLS_MapRoad GetModel(string MapNo) { return First<Entity.PLS_MapRoad>("select * from PLS_MapRoad where MapNo=@MapNo", P("@MapNo", MapNo)); }
        public IList<Entity.PLS_MapRoad> GetList() { return List<Entity.PLS_MapRoad>("select * from PLS_MapRoad"); }
        public IList<Entity.PLS_MapRoad> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // MapNo, not AutoID, is handed to the procedure as the paging key.
            return Page<Entity.PLS_MapRoad>("PLS_MapRoad", "MapNo", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
