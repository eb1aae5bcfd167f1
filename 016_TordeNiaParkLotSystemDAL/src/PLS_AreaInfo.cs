// Data-access class PLS_AreaInfo (written for this build from the BLL's calls; table PLS_AreaInfo).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_AreaInfo
    /// </summary>
    public class PLS_AreaInfo : IPLS_AreaInfo
    {
        public bool Exists(string AreaName, string MapNo, int AutoID = 0)
        {
            // The row whose AutoID is passed is left out, so an edited area does not clash with
            // itself. The default 0 compares against every row whose AutoID is not 0.
            return DbHelperSQL.Exists("select count(1) from PLS_AreaInfo where AreaName=@AreaName and MapNo=@MapNo and AutoID<>@AutoID", P("@AreaName", AreaName), P("@MapNo", MapNo), P("@AutoID", AutoID));
        }
        /// <summary>
        /// Leaves AutoID out of the insert and writes the new identity back onto the model before
        /// returning it.
        /// </summary>
        public int Add(Entity.PLS_AreaInfo model) { return model.AutoID = Insert("PLS_AreaInfo", model, "AutoID"); }
        public bool Update(Entity.PLS_AreaInfo model) { return DalRows.Update("PLS_AreaInfo", model, "AutoID"); }
        public bool Delete(int AutoID) { return DbHelperSQL.ExecuteSql("delete from PLS_AreaInfo where AutoID=@AutoID", P("@AutoID", AutoID)) > 0; }
        /// <summary>
        /// Removes every area carrying this number, not just one.
        /// </summary>
        public bool Delete(string AreaNo) { return DbHelperSQL.ExecuteSql("delete from PLS_AreaInfo where AreaNo=@AreaNo", P("@AreaNo", AreaNo)) > 0; }
        public Entity.PLS_AreaInfo GetModel(int AutoID) { return First<Entity.PLS_AreaInfo>("select * from PLS_AreaInfo where AutoID=@AutoID", P("@AutoID", AutoID)); }
        public Entity.PLS_AreaInfo GetModel(string AreaNo) { return First<Entity.PLS_AreaInfo>("select * from PLS_AreaInfo where AreaNo=@AreaNo", P("@AreaNo", AreaNo)); }
        public Entity.PLS_AreaInfo GetModelByLedNo(string LedNo)
        {
            // Follows PLS_AreaLed from the LED to area numbers. If several areas share the LED,
            // only the first one returned is given back.
            return First<Entity.PLS_AreaInfo>("select * from PLS_AreaInfo where AreaNo in (select AreaNo from PLS_AreaLed where LedNo=@LedNo)", P("@LedNo", LedNo));
        }
        public IList<Entity.PLS_AreaInfo> GetList() { return List<Entity.PLS_AreaInfo>("select * from PLS_AreaInfo"); }
        public IList<Entity.PLS_AreaInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return Page<Entity.PLS_AreaInfo>("PLS_AreaInfo", "AutoID", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>Each area's spaces and the free ones (status not 1 or 4, the taken states the reports use).</summary>
        public IList<PLS_AreaTotalRemainSpace> GetListTotalRemainSpace()
        {
            var list = new List<PLS_AreaTotalRemainSpace>();
            // The left joins keep areas that have no spaces: count skips the null ParkLotNo, so
            // such an area gets total 0 and remain 0. A space with no status row counts as status
            // 0. For example, an area with three spaces whose statuses are 1, 4 and missing gives
            // total 3 and remain 1. The aliases are the column names the PLS_AreaTotalRemainSpace
            // constructor receives.
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader("select a.AreaNo as areaID,a.AreaName as areaName,a.MapNo,cast(count(p.ParkLotNo) as int) as total,cast(sum(case when isnull(s.Status,0) in (1,4) or p.ParkLotNo is null then 0 else 1 end) as int) as remain from PLS_AreaInfo a left join PLS_ParkLotInfo p on p.AreaNo=a.AreaNo left join PLS_ParkLotStatus s on s.ParkLotNo=p.ParkLotNo group by a.AreaNo,a.AreaName,a.MapNo"))
                while (dr.Read()) list.Add(new PLS_AreaTotalRemainSpace(dr));
            return list;
        }
    }
}
