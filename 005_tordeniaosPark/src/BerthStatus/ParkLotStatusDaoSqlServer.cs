/*
 * Maps the live spot-status table and its history to upload packages and spot-status models on SQL
 * Server. Rows waiting for upload are read by send state into AlarmUploadReqPackage objects
 * through ProcessResultSet. History after a date becomes AlarmSyncResPackage objects through the
 * nested history processor, and both paths share one field mapper. Send states are written back
 * per spot number inside one transaction, and two further queries look up where a licence plate is
 * or was parked, mapping rows through ParkLogStatusModelProcessor.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Status;
using tordenia.os.Common;

namespace tordenia.os.Park.BerthStatus
{
    public class ParkLotStatusDaoSqlServer : PlsDaoBase, ParkLotStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// {0} takes the numeric value of a DataSendStatus. Live rows have no sequence or leave
        /// time, so AutoID is -1 and OutDate is null.
        /// </summary>
        private const String SELECT_SQL_SEND = @"
            SELECT -1 AS AutoID
                  ,ParkLotNo
                  ,Status
                  ,InDate
                  ,null AS OutDate
                  ,SendStatus
              FROM PLS_ParkLotStatus
             WHERE SendStatus={0}
        ";

        /// <summary>
        /// Picks periods still open that began after the date, or closed ones that ended after it.
        /// The date text is converted with style 111, and every row reports SendStatus 2.
        /// </summary>
        private const String SELECT_SQL_HISTORY = @"
            SELECT AutoID
                  ,ParkLotNo
                  ,Status
                  ,InDate
                  ,OutDate
                  ,CarNo
                  ,2 AS SendStatus
              FROM PLS_Report 
             WHERE (OutDate IS NULL AND InDate>CONVERT(DateTime,'{0}',111))
                OR (OutDate IS NOT NULL AND OutDate>CONVERT(DateTime,'{0}',111))
        ";

        /// <summary>
        /// Returns at most one row: the newest status-1 log row by InDate. An empty plate makes the
        /// '{0}'&lt;&gt;'' test false, so nothing matches. {1} is compared as text against
        /// style-120 dates, so it needs the yyyy-MM-dd HH:mm:ss layout that GetParkLogStatusModel
        /// supplies.
        /// </summary>
        private const string SELECT_SQL_PARKLOTSTATUS_HISTORY = @"
          SELECT TOP 1 A.ImgDataPathIn AS ImgDataPath,A.CarNo AS LicensePlate,A.InDate,A.OutDate
	            ,B.ParkLotName,B.ParkLotNo,a.Status
	            ,C.MapName
	            ,E.OrderNum AS FloorNo,E.FullName AS FloorName
	            ,F.AutoID AS AreaId,F.AreaNo,F.AreaName
            FROM PLS_ReportLog A
            LEFT JOIN PLS_ParkLotInfo B ON A.ParkLotNo=B.ParkLotNo
            LEFT JOIN PLS_MapInfo C ON B.MapNo=C.MapNo
            LEFT JOIN PLS_List D ON C.PID=D.AutoID
            LEFT JOIN PLS_Category E ON D.CID=E.AUTOID
            LEFT JOIN PLS_AreaInfo F ON B.MapNo=F.MapNo AND B.AreaNo=F.AreaNo
           WHERE A.Status=1
             AND (('{0}'<>'' AND A.CarNo='{0}'))
             AND ((CONVERT(varchar,A.InDate,120) >= '{1}'
              OR CONVERT(varchar,A.OutDate,120) >= '{1}'))
        ORDER BY A.InDate DESC";

        /// <summary>
        /// The comma joins act as inner joins, so a spot lacking its map, list, category or area
        /// row is not returned. Callers append further AND conditions.
        /// </summary>
        private const string SELECT_SQL_PARKLOTSTATUS = @"
          SELECT A.ImgDataPath,A.LicensePlateNo AS LicensePlate,A.InDate,NULL AS OutDate
	            ,B.ParkLotName,B.ParkLotNo,a.Status
	            ,C.MapName
	            ,E.OrderNum AS FloorNo,E.FullName AS FloorName
	            ,F.AutoID AS AreaId,F.AreaNo,F.AreaName
            FROM PLS_ParkLotStatus A, PLS_ParkLotInfo B, PLS_MapInfo C, PLS_List D, PLS_Category E, PLS_AreaInfo F
           WHERE A.ParkLotNo=B.ParkLotNo
             AND B.MapNo=C.MapNo
             AND C.PID=D.AutoID
             AND D.CID=E.AUTOID
             AND B.MapNo=F.MapNo
             AND B.AreaNo=F.AreaNo";
        /// <summary>
        /// Builds one upload package per row, with a fresh sequence number in Version and fixed
        /// Status and CommandID values. The remaining fields come from the shared mapper.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            AlarmUploadReqPackage model = new AlarmUploadReqPackage();
            model.Version = PackageUtil.NewSeqNo();
            model.Status = 1;
            model.CommandID = 15794177;

            ProcessParkLogStatusResultSet(row, model);

            return model;
        }

        /// <summary>
        /// Maps the row's status into Reason and the spot number into ObjectID. Reason values -1,
        /// 0, 1 and 2 each get a fixed description text; any other value leaves Description unset.
        /// A null InDate or OutDate leaves OccurTime or RetractTime unset. SendStatus is cast from
        /// the row's number, for example 2 from the history query.
        /// </summary>
        private static void ProcessParkLogStatusResultSet(System.Data.DataRow row, AlarmUploadReqPackage model)
        {
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.ObjectType = Convert.ToInt32(MonDeviceType.Berth);;//停车位状态为车位状态设备
            model.Reason = Convert.ToInt32(row["Status"].ToString());//停车状态，暂时认定为同一种类型
            model.Level = (int)AlarmLevel.Info;//报警事件固定为一般事件
            model.Type = (int)AlarmType.DeviceAlarm;
            model.ObjectID = row["ParkLotNo"].ToString();

            switch (model.Reason)
            {
                case -1:
                    model.Description = "未知";
                    break;
                case 0:
                    model.Description = "空位";
                    break;
                case 1:
                    model.Description = "占位";
                    break;
                case 2:
                    model.Description = "异常";
                    break;
            }
            if (DBNull.Value != row["InDate"])
            {
                model.OccurTime = Convert.ToDateTime(row["InDate"].ToString());
            }
            if (DBNull.Value != row["OutDate"])
            {
                model.RetractTime = Convert.ToDateTime(row["OutDate"].ToString());
            }
            model.SendStatus = (DataSendStatus)Convert.ToInt32(row["SendStatus"].ToString());
        }

        /// <summary>
        /// Doubles single quotes so the value stays within its quoted SQL literal, for example AB'1
        /// becomes AB''1. A null value passes through unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public List<Package> GetList(DataSendStatus sendStatus)
        {
            return DBAccessor.Query<Package>(String.Format(SELECT_SQL_SEND, sendStatus.ToString("D")), this, 0);
        }

        public List<Package> GetStatusHistoryAfter(DateTime date)
        {
            return DBAccessor.Query<Package>(String.Format(SELECT_SQL_HISTORY, DateUtil.Format(date)), new ParkLogStatusHistoryProcessor(), 0);
        }

        /// <summary>
        /// Every element must be an AlarmUploadReqPackage, because the foreach casts it. Any
        /// exception, including a failed cast or update, rolls back the whole batch before being
        /// rethrown. A null or empty list returns 0 without opening a transaction.
        /// </summary>
        public int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus)
        {
            int modifyRows = 0;
            if (packages != null && packages.Count > 0)
            {
                DBAccessor.BeginTransaction();
                try
                {
                    foreach (AlarmUploadReqPackage p in packages)
                    {
                        modifyRows += UpdateSendStatus(p, sendStatus);
                    }
                    DBAccessor.CommitTransaction();
                }
                catch (Exception e)
                {
                    DBAccessor.RollbackTransaction();

                    throw e;
                }
            }

            return modifyRows;
        }

        public int UpdateSendStatus(AlarmUploadReqPackage package, DataSendStatus sendStatus)
        {
            // The update keys on ObjectID, the spot number. The count returned is the number of
            // live rows changed for that spot, not the number of packages.
            DataSendStatus newSendStatus = (sendStatus != (DataSendStatus)(-1)) ? sendStatus : package.SendStatus;//-1时直接默认为设备报警自己的状态
            String command = String.Format("UPDATE PLS_ParkLotStatus SET SendStatus={0} Where ParkLotNo='{1}'", newSendStatus.ToString("D"), EscapeSqlValue(package.ObjectID));

            return DBAccessor.ExecuteNonQuery(command);
        }

        public int ResetSendStatus()
        {
            String command = String.Format("UPDATE PLS_ParkLotStatus SET SendStatus={0} Where SendStatus={1}", DataSendStatus.Unsend.ToString("D"), DataSendStatus.Sending.ToString("D"));

            return DBAccessor.ExecuteNonQuery(command);
        }

        public List<ParkLotStatusModel> GetParkLogStatusModel(string licensePlate, DateTime inParkDate)
        {
            return DBAccessor.Query<ParkLotStatusModel>(string.Format(SELECT_SQL_PARKLOTSTATUS_HISTORY, EscapeSqlValue(licensePlate), inParkDate.ToString("yyyy-MM-dd HH:mm:ss")), new ParkLogStatusModelProcessor(), 0);
        }

        public ParkLotStatusModel GetParkLogStatus(string licensePlate)
        {
            // Adds status 1 and the plate to the live-table query. Returns the first row, or null
            // when none match.
            List<ParkLotStatusModel> l = DBAccessor.Query<ParkLotStatusModel>(string.Format("{0} and A.Status=1 and A.LicensePlateNo='{1}'", SELECT_SQL_PARKLOTSTATUS, EscapeSqlValue(licensePlate)), new ParkLogStatusModelProcessor(), 0);
            return (l == null || l.Count == 0) ? null : l[0];
        }

        /// <summary>
        /// Uses the same mapping as the upload path but yields AlarmSyncResPackage objects with
        /// their own CommandID, for history after a date.
        /// </summary>
        private class ParkLogStatusHistoryProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                AlarmSyncResPackage model = new AlarmSyncResPackage();
                model.Version = PackageUtil.NewSeqNo();
                model.Status = 1;
                model.CommandID = 15794180;

                ProcessParkLogStatusResultSet(row, model);

                return model;
            }
        }

        /// <summary>
        /// A null AreaID, FloorNo, Status or InDate leaves the model's default, and a null image
        /// path becomes an empty string. OutDate is selected but not read.
        /// </summary>
        private class ParkLogStatusModelProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                ParkLotStatusModel item = new ParkLotStatusModel();
                item.MapName = Convert.ToString(row["MapName"]);
                item.ImgDataPath = row["ImgDataPath"] is DBNull ? "" : Convert.ToString(row["ImgDataPath"]);
                if (row["AreaID"] != DBNull.Value)
                {
                    item.AreaID = Convert.ToInt32(row["AreaID"]);
                }
                item.AreaNo = Convert.ToString(row["AreaNo"]);
                item.AreaName = Convert.ToString(row["AreaName"]);
                if (row["FloorNo"] != DBNull.Value)
                {
                    item.FloorNo = Convert.ToInt32(row["FloorNo"]);
                }
                item.FloorName = Convert.ToString(row["FloorName"]);
                item.ParkLotNo = Convert.ToString(row["ParkLotNo"]);
                item.ParkLotName = Convert.ToString(row["ParkLotName"]);
                if (row["Status"] != DBNull.Value)
                {
                    item.Status = Convert.ToInt32(row["Status"]);
                }
                item.LicensePlate = Convert.ToString(row["LicensePlate"]);
                if (row["InDate"] != DBNull.Value)
                {
                    item.InDate = Convert.ToDateTime(row["InDate"]);
                }
                return item;
            }
        }
    }
}
