/*
 * Reads PC settings from Pub_PCSet together with the workstation linked to each PC, and maps each
 * result row to a PCSetModel. The class passes itself to DBAccessor.Query as the row processor, so
 * every query's rows come back through ProcessResultSet. GetPCSet fetches one PC by its number.
 * GetUnupdatedStatusPCSet lists PCs that have a workstation but no dynamic-state row updated since
 * a given time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.PCSet
{
    public class PCSetDaoSqlServer : DaoBase, PCSetDao, DBResultSetProcessor
    {
        #region SQL
        /// <summary>
        /// 取得PCSet的Sql
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT a.PCNo,a.HostName,a.IPAddress,a.PortNo,a.Location
                   ,a.HasGPS,a.GPSCOM,a.Remark,a.COperID,a.CDateTime
                   ,a.LMOperID,a.LMDateTime
                  ,b.DeviceID AS WorkStationID,b.FullName AS WorkStationName
              FROM Pub_PCSet a
         LEFT JOIN Park_WorkStation b ON a.PCNo=b.PCNo";

        /// <summary>
        /// 取得未更新状态的PCSet的Sql
        /// </summary>
        private const string SQL_GET_UNUPDATEDSTATUS =
            @"
            SELECT a.PCNo,a.HostName,a.IPAddress,a.PortNo,a.Location
                   ,a.HasGPS,a.GPSCOM,a.Remark,a.COperID,a.CDateTime
                   ,a.LMOperID,a.LMDateTime
                  ,c.DeviceID AS WorkStationID,c.FullName AS WorkStationName
              FROM Pub_PCSet a
         LEFT JOIN Pub_MonDeviceDynamicState b ON '11_'+a.PCNo=b.DevNo
        INNER JOIN Park_WorkStation c ON a.PCNo=c.PCNo
             WHERE '11_'+a.PCNo NOT IN 
           (SELECT DevNo FROM Pub_MonDeviceDynamicState WHERE LMDateTime>=CAST('{0}' AS datetime))";
        #endregion

        /// <summary>
        /// DataRow->PCSetModel
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Nullable numeric, boolean and date columns are checked against DBNull first, and
            // when a column is NULL the property keeps the model's default. String columns go
            // straight to Convert.ToString, which turns DBNull into an empty string rather than
            // null.
            PCSetModel pcsetModel = new PCSetModel();
            pcsetModel.PCNo = Convert.ToString(row["PCNo"]);
            pcsetModel.HostName = Convert.ToString(row["HostName"]);
            pcsetModel.IPAddress = Convert.ToString(row["IPAddress"]);
            if (DBNull.Value != row["PortNo"])
            {
                pcsetModel.PortNo = Convert.ToInt32(row["PortNo"]);
            }
            if (DBNull.Value != row["Location"])
            {
                pcsetModel.Location = Convert.ToInt32(row["Location"]);
            }
            if (DBNull.Value != row["HasGPS"])
            {
                pcsetModel.HasGPS = Convert.ToBoolean(row["HasGPS"]);
            }
            if (DBNull.Value != row["GPSCOM"])
            {
                pcsetModel.GpsCom = Convert.ToInt32(row["GPSCOM"]);
            }
            pcsetModel.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["COperID"])
            {
                pcsetModel.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                pcsetModel.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                pcsetModel.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                pcsetModel.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            // WorkStationID comes from the LEFT JOIN in the lookup query, so a PC without a
            // workstation yields DBNull here.
            if (DBNull.Value != row["WorkStationID"])
            {
                pcsetModel.WorkStationID = Convert.ToInt32(row["WorkStationID"]);
            }
            pcsetModel.WorkStationName = Convert.ToString(row["WorkStationName"]);
            return pcsetModel;
        }

        /// <summary>
        /// 取得PCSet
        /// </summary>
        /// <returns></returns>
        public PCSetModel GetPCSet(string pcNo)
        {
            // Single quotes are doubled before the value is put into the SQL text. For example,
            // A'B becomes A''B, which gives WHERE a.PCNo='A''B'. A null number becomes an empty
            // string.
            string safePcNo = (pcNo ?? string.Empty).Replace("'", "''");
            string sql = string.Format(@"{0} WHERE a.PCNo='{1}'", SQL_GET, safePcNo);
            List<PCSetModel> retList = DBAccessor.Query<PCSetModel>(sql, this, 0);
            // If the join returns several rows for one PC, only the first is returned; no rows
            // gives null.
            return (retList == null || retList.Count == 0) ? null : retList[0];
        }

        public List<PCSetModel> GetUnupdatedStatusPCSet(DateTime lastDate)
        {
            // The formatted date fills the {0} in the template. A PC is kept when its device
            // number, 11_ followed by PCNo (PC 05 gives 11_05), has no Pub_MonDeviceDynamicState
            // row with LMDateTime at or after that date.
            string sql = string.Format(SQL_GET_UNUPDATEDSTATUS, DateUtil.Format(lastDate));
            return DBAccessor.Query<PCSetModel>(sql, this, 0);
        }
    }
}
