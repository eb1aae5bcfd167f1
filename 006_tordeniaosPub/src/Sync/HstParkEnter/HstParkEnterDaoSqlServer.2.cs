using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    /// <summary>
    /// Data access for vehicle entry records: pending rows live in HST_ParkEnter and are moved to
    /// HST_ParkEnterHistory once uploaded. All SQL is built by string formatting, so text values
    /// must pass through EscapeSql first.
    /// </summary>
    public class HstParkEnterDaoSqlServer : DaoBase, HstParkEnterDao, DBResultSetProcessor
    {
        // 入场信息SQL
        private const string SQL_GET = @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,
                                                carNumber,monthlyCertNumber,carType,addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZentryNum,HZparkingType,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,PictureId
                                           FROM HST_ParkEnter";

        /// <summary>
        /// This is the same column list as SQL_GET but reads the history table, so both queries map
        /// through the same row processor and can be joined with UNION ALL.
        /// </summary>
        private const string SQL_GET_HIS = @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,
                                                carNumber,monthlyCertNumber,carType,addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZentryNum,HZparkingType,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,PictureId
                                           FROM HST_ParkEnterHistory";

        /// <summary>
        /// Copies one row into history with UpdateTime set to the current time, then deletes the
        /// source row. Both statements run as one batch with no transaction shown, so a failing
        /// delete can leave the row in both tables.
        /// </summary>
        private const string SQL_MOVE = @"
                                        INSERT INTO HST_ParkEnterHistory
                                               (uid,parkingSpotId,berthId,businessType,actType,actTime,
                                               carNumber,monthlyCertNumber,carType,addBerth,voucherType,voucherNo,UpdateTime,batchCode,bizSn,platformId,
                                               Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                               Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                               HZuId,HZgateNo,HZentryNum,HZparkingType,HZfile,HZoperatorCode,PlateColor,
                                               ControllerNo,ControllerName,PictureId)
                                        SELECT uid,parkingSpotId,berthId,businessType,actType,actTime,
                                               carNumber,monthlyCertNumber,carType,addBerth,voucherType,voucherNo,getdate(),batchCode,bizSn,platformId,
                                               Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                               Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                               HZuId,HZgateNo,HZentryNum,HZparkingType,HZfile,HZoperatorCode,PlateColor,
                                               ControllerNo,ControllerName,PictureId
                                          FROM HST_ParkEnter
                                         WHERE AutoID={0}
                                        DELETE FROM HST_ParkEnter
                                         WHERE AutoID={0}";

        /// <summary>
        /// {0} and {1} are consecutive dates in yyyy-MM-dd form, giving a half-open window of one
        /// whole day. Rows with a null or empty HZuId are skipped in both tables.
        /// </summary>
        private const string SQL_GET_ZENRERIO_UID = @"SELECT HZuId FROM HST_ParkEnter where ActTime>='{0} 00:00:00' and ActTime<'{1} 00:00:00' and isnull(HZuId,'')<>''
                                     UNION ALL
                                        SELECT HZuId FROM HST_ParkEnterHistory where ActTime>='{0} 00:00:00' and ActTime<'{1} 00:00:00' and isnull(HZuId,'')<>''";

        private const string SQL_GET_INCOUNT = "SELECT COUNT(*) FROM HST_ParkEnterHistory";

        /// <summary>
        /// Only stored here. No method shown in this class reads it.
        /// </summary>
        private string _yktType = "1";

        public HstParkEnterDaoSqlServer()
        {
        }

        public HstParkEnterDaoSqlServer(string yktType)
        {
            _yktType = yktType;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal. A null input
        /// returns null, which string.Format turns into an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region -- 结果集处理 --
        public object ProcessResultSet(DataRow row)
        {
            return ParkEnterProcessResultSet(row);
        }

        /// <summary>
        /// Maps one row from either table to a model ready for upload. Version gets a new sequence
        /// number on each call, so mapping the same row twice gives different versions.
        /// </summary>
        public static HstParkEnterModel ParkEnterProcessResultSet(DataRow row)
        {
            HstParkEnterModel model = new HstParkEnterModel();

            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
            model.CommandID = 129;

            model.PlatformId = Convert.ToString(row["platformId"]);
            model.BatchCode = Convert.ToString(row["batchCode"]);
            if (row["bizSn"] != DBNull.Value)
            {
                model.BizSn = Convert.ToInt32(row["bizSn"]);
            }

            #region -- 基础信息 --
            model.AutoId = Convert.ToInt32(row["AutoID"]);
            model.Uid = Convert.ToString(row["Uid"]);
            model.ParkingSpotId = Convert.ToString(row["ParkingSpotId"]);
            model.BerthId = Convert.ToString(row["BerthId"]);
            model.BusinessType = Convert.ToString(row["BusinessType"]);
            model.ActType = Convert.ToString(row["ActType"]);
            if (row["ActTime"] != DBNull.Value)
            {
                model.ActTime = DateUtil.ToLongText(Convert.ToDateTime(row["ActTime"]));
            }
            model.CarNumber = Convert.ToString(row["CarNumber"]);
            // 车牌颜色
            if (row["PlateColor"] != DBNull.Value)
            {
                model.PlateColor = Convert.ToString(row["PlateColor"]);
            }
            // A plate that HstConfig treats as empty is replaced by its placeholder, and the plate
            // colour is forced to 蓝色 even when the row held a different colour.
            if (HstConfig.IsEmptyCarLicense(model.CarNumber))
            {
                model.CarNumber = HstConfig.EmptyCarLicense;
                model.PlateColor = "蓝色";
            }
            model.MonthlyCertNumber = Convert.ToString(row["MonthlyCertNumber"]);
            model.CarType = Convert.ToString(row["CarType"]);
            model.AddBerth = Convert.ToString(row["AddBerth"]);
            model.VoucherType = Convert.ToString(row["VoucherType"]);
            model.VoucherNo = Convert.ToString(row["VoucherNo"]);
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.ControllerName = Convert.ToString(row["ControllerName"]);
            if (row["UpdateTime"] != DBNull.Value)
            {
                model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            }
            model.TotRemainNum = Convert.ToString(row["Spot_totRemainNum"]);
            model.MonthlyRemainNum = Convert.ToString(row["Spot_monthlyRemainNum"]);
            model.GuesRemainNum = Convert.ToString(row["Spot_guesRemainNum"]);
            #endregion

            #region -- 停车场状态信息 --
            // Spot_ActTime is filled from the entry ActTime, not from the Spot_actTime column, so
            // the value written by UpdateHstParkingSpot is never read back here.
            if (row["ActTime"] != DBNull.Value)
            {
                model.Spot_ActTime = DateUtil.ToLongText(Convert.ToDateTime(row["ActTime"]));
            }
            model.Spot_ParkingSpotId = Convert.ToString(row["Spot_ParkingSpotId"]);
            model.Spot_TotBerthNum = Convert.ToString(row["Spot_TotBerthNum"]);
            model.Spot_MonthlyBerthNum = Convert.ToString(row["Spot_MonthlyBerthNum"]);
            model.Spot_GuesBerthNum = Convert.ToString(row["Spot_GuesBerthNum"]);
            model.Spot_TotRemainNum = Convert.ToString(row["Spot_TotRemainNum"]);
            model.Spot_MonthlyRemainNum = Convert.ToString(row["Spot_MonthlyRemainNum"]);
            model.Spot_GuesRemainNum = Convert.ToString(row["Spot_GuesRemainNum"]);
            model.Spot_PlatformId = Convert.ToString(row["Spot_PlatformId"]);
            model.Spot_ComStatus = Convert.ToString(row["Spot_Status"]);
            #endregion

            #region -- 对接平台信息 --
            model.HZuId = Convert.ToString(row["HZuId"]);
            model.HZgateNo = Convert.ToString(row["HZgateNo"]);
            model.HZentryNum = Convert.ToString(row["HZentryNum"]);
            model.HZparkingType = Convert.ToString(row["HZparkingType"]);
            model.HZfile = Convert.ToString(row["HZfile"]);
            model.HZoperatorCode = Convert.ToString(row["HZoperatorCode"]);
            if (row["PictureId"] != DBNull.Value)
            {
                model.PictureId = row["PictureId"].ToString();
            }
            #endregion

            return model;
        }

        /// <summary>
        /// Updates every pending row with this plate, not just one. Returns the number of rows
        /// affected, which may be zero.
        /// </summary>
        public int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            string sql = string.Format(@"update HST_ParkEnter set UploadStatus={1} where CarNumber='{0}'", EscapeSql(plateNo), uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            string sql = string.Format(@"update HST_ParkEnter set UploadStatus={1} where AutoID={0}", autoId, uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Updates every pending row whose HZuId matches. History rows are not touched.
        /// </summary>
        public int UpdatePictureId(string hzUid, string pictureId)
        {
            string sql = string.Format(@"update HST_ParkEnter set PictureId='{1}' where Hzuid='{0}'", EscapeSql(hzUid), EscapeSql(pictureId));
            return DBAccessor.ExecuteNonQuery(sql);
        }
        #endregion

        /// <summary>
        /// Moves the row from the pending table into history. This only works while the row is
        /// still in HST_ParkEnter; once it has moved, nothing more is copied.
        /// </summary>
        public int SaveHstParkEnterSuccess(HstParkEnterModel model)
        {
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_MOVE, model.AutoId));
        }

        /// <summary>
        /// Rebuilds the Spot_* snapshot on a pending row. Spot_actTime is always written first,
        /// falling back to getdate(), so that each later ",col=" fragment has a leading assignment.
        /// Empty fields keep their old values, while PlatformId and Status are always overwritten.
        /// </summary>
        public int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot)
        {
            StringBuilder sb = new StringBuilder(@"UPDATE HST_ParkEnter SET ");

            if (!string.IsNullOrEmpty(parkingSpot.ActTime))
            {
                sb.Append(" Spot_actTime=").Append(GetFieldValueSql(DateUtil.FromLongText(parkingSpot.ActTime)));
            }
            else
            {
                sb.Append(" Spot_actTime=getdate()");
            }
            if (!string.IsNullOrEmpty(parkingSpot.ParkingSpotId))
            {
                sb.Append(",Spot_parkingSpotId='").Append(GetFieldValueSql(parkingSpot.ParkingSpotId)).Append("'");
            }
            if (!string.IsNullOrEmpty(parkingSpot.TotBerthNum))
            {
                sb.Append(",Spot_totBerthNum=").Append(GetFieldValueSql(parkingSpot.TotBerthNum));
            }
            if (!string.IsNullOrEmpty(parkingSpot.MonthlyBerthNum))
            {
                sb.Append(",Spot_monthlyBerthNum=").Append(GetFieldValueSql(parkingSpot.MonthlyBerthNum));
            }
            if (!string.IsNullOrEmpty(parkingSpot.GuesBerthNum))
            {
                sb.Append(",Spot_guesBerthNum=").Append(GetFieldValueSql(parkingSpot.GuesBerthNum));
            }
            if (!string.IsNullOrEmpty(parkingSpot.TotRemainNum))
            {
                sb.Append(",Spot_totRemainNum=").Append(GetFieldValueSql(parkingSpot.TotRemainNum));
            }
            if (!string.IsNullOrEmpty(parkingSpot.MonthlyRemainNum))
            {
                sb.Append(",Spot_monthlyRemainNum=").Append(GetFieldValueSql(parkingSpot.MonthlyRemainNum));
            }
            if (!string.IsNullOrEmpty(parkingSpot.GuesRemainNum))
            {
                sb.Append(",Spot_guesRemainNum=").Append(GetFieldValueSql(parkingSpot.GuesRemainNum));
            }
            sb.Append(",Spot_platformId='").Append(GetFieldValueSql(parkingSpot.PlatformId)).Append("'");
            sb.Append(",Spot_Status='").Append(parkingSpot.Status).Append("'");

            sb.Append(" WHERE AutoID=").Append(autoId);

            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// dataType 0 means every row that has not been moved, 1 means upload status 0 or null, and
        /// 2 means upload status 2. Any other value leaves sql null. Results are capped at
        /// HstConfig.MaxUpload and come oldest first.
        /// </summary>
        public List<HstParkEnterModel> GetUnuploadList(int dataType = 0)
        {
            string sql = null;
            switch (dataType)
            {
                case 0:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL order by actTime", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 1:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=0 order by actTime", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 2:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2 order by actTime", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
            }
            return DBAccessor.Query<HstParkEnterModel>(sql, this);
        }

        /// <summary>
        /// This adds dataType 3, which selects rows whose picture upload is pending. The ActTime
        /// filter is appended after the WHERE clause and BETWEEN includes both ends. There is no
        /// ORDER BY, so which rows TOP keeps is not fixed.
        /// </summary>
        public List<HstParkEnterModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0)
        {
            string sql = null;
            switch (dataType)
            {
                case 0:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 1:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=0", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 2:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 3:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(PictureUploadStatus,0)=1", string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
            }
            sql += string.Format(" and ActTime between '{0}' and '{1}' ", start.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));

            return DBAccessor.Query<HstParkEnterModel>(sql, this);
        }

        public int SaveHisHstParkEnterSuccess(HstParkEnterModel model)
        {
            // Rows already in history are only flagged as uploaded (1); they are not moved again.
            return DBAccessor.ExecuteNonQuery(string.Format("UPDATE HST_ParkEnterHistory SET UploadStatus={0} WHERE AutoID={1}", 1, model.AutoId));
        }

        /// <summary>
        /// Returns at most MaxUpload history rows whose upload status is null or 0.
        /// </summary>
        public List<HstParkEnterModel> GetUnuploadHisList()
        {
            return DBAccessor.Query<HstParkEnterModel>(string.Format("{0} WHERE UploadStatus IS NULL OR UploadStatus = 0",
                string.Format(SQL_GET_HIS, HstConfig.MaxUpload)), this);
        }

        public string[] GetZenrerioUIDs(DateTime date)
        {
            // For example, 2024-03-05 gives the window from 2024-03-05 00:00:00 up to, but not
            // including, 2024-03-06 00:00:00. The time of day in date is ignored.
            return DBAccessor.QueryArray<string>(string.Format(SQL_GET_ZENRERIO_UID, date.ToString("yyyy-MM-dd"), date.AddDays(1).ToString("yyyy-MM-dd")));
        }

        /// <summary>
        /// Searches the pending table first and then history, each with TOP 1. If both match, the
        /// pending row comes first in the UNION ALL, though SQL Server does not guarantee that
        /// order. Returns null when neither table has the id.
        /// </summary>
        public HstParkEnterModel GetZenrerioParkEnter(string zenrerioUid)
        {
            string sql = string.Format(SQL_GET, 1) + " where HZuId='" + EscapeSql(zenrerioUid) + "'";
            sql += " union all ";
            sql += string.Format(SQL_GET_HIS, 1) + " where HZuId='" + EscapeSql(zenrerioUid) + "'";

            List<HstParkEnterModel> list = DBAccessor.Query<HstParkEnterModel>(sql, this);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// HuUid改UUID
        /// </summary>
        /// <param name="hzUid">hzUid</param>
        /// <returns>更新记录数</returns>
        public int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            string sql = string.Format(@"update HST_ParkEnter set HZuId='{1}' where HZuId='{0}'", EscapeSql(hzUid), EscapeSql(uuId));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Searches only the pending table. Returns null when no row matches.
        /// </summary>
        public HstParkEnterModel GetEnterModel(string hzuId)
        {
            string sql = string.Format(SQL_GET, 1) + " where HZuId='" + EscapeSql(hzuId) + "'";

            List<HstParkEnterModel> list = DBAccessor.Query<HstParkEnterModel>(sql, this);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Counts rows in the history table, not the pending one. A null or unparsable result gives
        /// 0.
        /// </summary>
        public int GetInCout()
        {
            int count = 0;
            object o = DBAccessor.ExecuteScalar(CommandType.Text, SQL_GET_INCOUNT);
            if (o != null)
            {
                int.TryParse(o.ToString(), out count);
            }
            return count;
        }
    }
}
