// Data-access class PLS_InterfaceElStatus (written for this build from the BLL's calls; table PLS_InterfaceElStatus).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_InterfaceElStatus
    /// </summary>
    public class PLS_InterfaceElStatus : IPLS_InterfaceElStatus
    {
        /// <summary>
        /// AutoID is left out of the insert, and the new identity is written back onto the model
        /// and returned.
        /// </summary>
        public int Add(Entity.PLS_InterfaceElStatus model) { return model.AutoID = Insert("PLS_InterfaceElStatus", model, "AutoID"); }
        /// <summary>
        /// Rewrites every simple column of the row matched by AutoID from the model.
        /// </summary>
        public bool Update(Entity.PLS_InterfaceElStatus model) { return DalRows.Update("PLS_InterfaceElStatus", model, "AutoID"); }
        /// <summary>
        /// True only when a row was removed.
        /// </summary>
        public bool Delete(int AutoID) { return DbHelperSQL.ExecuteSql("delete from PLS_InterfaceElStatus where AutoID=@AutoID", P("@AutoID", AutoID)) > 0; }
        public Entity.PLS_InterfaceElStatus GetModel(int AutoID) { return First<Entity.PLS_InterfaceElStatus>("select * from PLS_InterfaceElStatus where AutoID=@AutoID", P("@AutoID", AutoID)); }
        public IList<Entity.PLS_InterfaceElStatus> GetList() { return List<Entity.PLS_InterfaceElStatus>("select * from PLS_InterfaceElStatus"); }
        public IList<Entity.PLS_InterfaceElStatus> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Pages the table with AutoID as the procedure's key; Where may omit the word "where".
            return Page<Entity.PLS_InterfaceElStatus>("PLS_InterfaceElStatus", "AutoID", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
