/*
 * Data access for parking-lot state changes. It reads unsent rows from PLS_ParkLotStatus_ChangeEx,
 * or the current states of the lots tied to one device, and maps each DataRow through
 * ProcessResultSet. After rows are handled, it marks them sent or deletes them by AutoId. Both
 * queries pass this object as the row processor to DBAccessor.Query, so ProcessResultSet has to
 * cope with both column sets; AutoId and SendStatus are read only when the column is present.
 */
using System; 
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Web.Services;

namespace tordenia.os.Custom.SelvaVex
{
    public class ParkingBusiness : DaoBase, DBResultSetProcessor, ParkingService
    {
        public object ProcessResultSet(DataRow row)
        {
            ParkingStateExModel pm = new ParkingStateExModel();
            // GetGroupParkingStates selects no AutoId column, so this check keeps the mapping from
            // failing on its rows.
            if (row.Table.Columns.Contains("AutoId"))
                pm.AutoId = Convert.ToInt64(row["AutoId"].ToString());
            // GroupNo comes from a left join to Lane, so it can be DBNull; in that case AreaId
            // becomes 0.
            pm.AreaId = row["GroupNo"] == DBNull.Value ? 0 : Convert.ToInt32(row["GroupNo"].ToString());
            pm.ParkingNo = row["ParkLotNo"].ToString();
            pm.ParkingState = Convert.ToInt32(row["Status"].ToString());//--改变前是空停还是占用
            pm.ParkingInDate = row["PlateNo"] == null ? "" : row["PrevInDate"].ToString();
            pm.ParkingOutDate = row["PlateNo"] == null ? "" : row["PrevOutDate"].ToString();
            pm.ParkingChangeDate = row["PlateNo"] == null ? "" : row["ChangeDate"].ToString();
            pm.PlateNo = row["PlateNo"] == null ? "" : row["PlateNo"].ToString();
            if (row.Table.Columns.Contains("SendStatus"))
                pm.SendStatus = row["SendStatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["SendStatus"].ToString());
            return pm;
        }

        public List<ParkingStateExModel> GetParkingStateChangeRecord(int count)
        {
            // Returns at most count unsent rows, meaning SendStatus is 0 or NULL, oldest
            // ChangeDate first; for example, count 50 gives up to the 50 oldest pending changes.
            string sql = string.Format("select top {0} t1.*, t2.Lane as GroupNo from PLS_ParkLotStatus_ChangeEx t1\r\n                left join PLS_ParkLotDetectionDevItem t2 on t1.ParkLotNo=t2.ParkLotNo\r\n                where SendStatus=0 or SendStatus is NULL\r\n                order by ChangeDate asc", count);
            return DBAccessor.Query<ParkingStateExModel>(sql, this, 0);
        }
        public bool UpdateParkingState(long id)
        {
            // Setting SendStatus to 1 drops the row out of GetParkingStateChangeRecord. The method
            // returns true only when at least one row was affected.
            string sql = string.Format("update PLS_ParkLotStatus_ChangeEx set SendStatus=1 where AutoId={0}", id);
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
        public bool DeleteParkingState(long id)
        {
            string sql = string.Format("delete PLS_ParkLotStatus_ChangeEx  where AutoId={0}", id);
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
        public List<ParkingStateExModel> GetGroupParkingStates(string deviceNo)
        {
            // Single quotes are doubled before the value is placed inside the quoted SQL literal,
            // and a null device number becomes an empty string.
            string safeDeviceNo = (deviceNo ?? "").Replace("'", "''");
            // For each lot linked to the device, the two OUTER APPLY blocks pick the latest
            // report-log entry before the lot's current InDate, one with Status 0 and one with
            // Status 1. Their InDate values are exposed as PrevInDate and PrevOutDate.
            string sql = string.Format(@"select t1.ParkLotNo,t1.Status,t1.LicensePlateNo as PlateNo,t1.InDate as ChangeDate,
t2.Lane as GroupNo,t3.InDate as PrevInDate,t4.InDate as PrevOutDate 
from (select * from PLS_ParkLotStatus where ParkLotNo in
 (select ParkLotNo from PLS_ParkLotDetectionDevItem where DevNo='{0}')) t1
left join PLS_ParkLotDetectionDevItem t2 on t1.ParkLotNo=t2.ParkLotNo
OUTER APPLY(select top 1 * from PLS_ReportLog where ParkLotNo=t1.ParkLotNo 
	and Status=0 and InDate<t1.InDate order by InDate desc) as t3
OUTER APPLY(select top 1 * from PLS_ReportLog where ParkLotNo=t1.ParkLotNo 
	and Status=1 and InDate<t1.InDate order by InDate desc) as t4", safeDeviceNo);
            return DBAccessor.Query<ParkingStateExModel>(sql, this, 0);
        }
        public bool DeleteParkingState(List<long> ids)
        {
            // The ids are joined with commas; for example, ids 3 and 7 give the clause in(3,7).
            string id = string.Join(",", ids);
            string sql = string.Format("delete PLS_ParkLotStatus_ChangeEx  where AutoId in({0})", id);
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
       
    }
}
