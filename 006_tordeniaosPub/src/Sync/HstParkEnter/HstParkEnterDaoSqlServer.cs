/*
 * SQL Server data access for park-entry records. Rows are written to HST_ParkEnter, read back in
 * batches of at most HstConfig.MaxUpload, marked with an upload status, and copied into
 * HST_ParkEnterHistory and deleted from the live table once handled. Every statement is built as
 * text with string.Format or a StringBuilder and run through DBAccessor. Reads pass this object as
 * the row processor, so each returned DataRow reaches ProcessResultSet, which forwards to
 * ParkEnterProcessResultSet. A typical cycle is AddParkEnter, then GetUnuploadList, then
 * UpdateUploadStatus or SaveHstParkEnterSuccess, while history rows are tracked on their own
 * through GetUnuploadHisList and SaveHisHstParkEnterSuccess.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkingSpot;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    public partial class HstParkEnterDaoSqlServer : DaoBase, HstParkEnterDao, DBResultSetProcessor
    {
        #region sql
        /// <summary>
        /// SQL - 获得停车
        /// </summary>
        private const string SQL_GET =
                                   @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,
                                                carNumber,monthlyCertNumber,carType,addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZentryNum,HZparkingType,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,PictureId
                                           FROM HST_ParkEnter";

        /// <summary>
        /// SQL - 获得停车
        /// </summary>
        private const string SQL_GET_HIS =
                                   @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,
                                                carNumber,monthlyCertNumber,carType,addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZentryNum,HZparkingType,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,PictureId
                                           FROM HST_ParkEnterHistory";

        /// <summary>
        /// SQL - 移动
        /// </summary>
        private const string SQL_MOVE =
                                    @"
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
        /// {0} is a yyyy-MM-dd day and {1} the next day, so with the 00:00:00 suffixes the range is
        /// half-open and covers exactly one day. UNION ALL keeps duplicates found in both tables,
        /// and the isnull test drops rows whose HZuId is null or empty.
        /// </summary>
        private const string SQL_GET_ZENRERIO_UID = @"SELECT HZuId FROM HST_ParkEnter where ActTime>='{0} 00:00:00' and ActTime<'{1} 00:00:00' and isnull(HZuId,'')<>''
                                     UNION ALL
                                        SELECT HZuId FROM HST_ParkEnterHistory where ActTime>='{0} 00:00:00' and ActTime<'{1} 00:00:00' and isnull(HZuId,'')<>''";

        /// <summary>
        /// SQL - 获得入场中HST_ParkEnterHistory
        /// </summary>
        private const string SQL_GET_INCOUNT = @"SELECT COUNT(*) FROM HST_ParkEnterHistory";
        #endregion

        /// <summary>
        /// Holds "1" unless the second constructor supplies another value.
        /// </summary>
        private string _yktType = "1";

        public HstParkEnterDaoSqlServer() { }

        public HstParkEnterDaoSqlServer(string yktType)
        {
            // Stores the argument as given; passing null stores null.
            _yktType = yktType;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit between quotes in a SQL literal
            // without ending it early; for example O'Brien becomes O''Brien. Null stays null, and
            // string.Format then renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据 DataRow 创建 HstParkEnterModel
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public Object ProcessResultSet(DataRow row)
        {
            // The read methods hand this object to DBAccessor.Query, so every result row goes
            // through here, and ParkEnterProcessResultSet builds the model from it.
            return ParkEnterProcessResultSet(row);
        }

        /// <summary>
        /// 添加停车记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual int AddParkEnter(HstParkEnterModel model)
        {
            // The column list and the Append calls below must match one for one and in the same
            // order. A column added to one and not the other shifts every later value into the
            // wrong column.
            StringBuilder sb = new StringBuilder(@"
            INSERT INTO HST_ParkEnter
                       (uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber
                       ,carType,addBerth,voucherType,voucherNo,platformId
                       ,UpdateTime,batchCode,bizSn
                       ,Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,Spot_totRemainNum
                       ,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status
                       ,HZuId,HZgateNo,HZparkingType,HZentryNum,HZfile,HZoperatorCode
                       ,PlateColor,ControllerNo,ControllerName,CaldaFenCarType
                       ,PictureId)
                 VALUES");
            sb.Append("(").Append(GetFieldValueSqlEx(model.Uid));
            sb.Append(",").Append(GetFieldValueSqlEx(model.ParkingSpotId));
            sb.Append(",").Append(GetFieldValueSqlEx(model.BerthId));
            sb.Append(",").Append(GetFieldValueSqlEx(model.BusinessType));
            sb.Append(",").Append(GetFieldValueSqlEx(model.ActType));
            // ActTime is text, so DateUtil.FromLongText turns it into a date before it is
            // formatted as a SQL value. Spot_ActTime below is handled the same way.
            sb.Append(",").Append(GetFieldValueSql(DateUtil.FromLongText(model.ActTime)));
            sb.Append(",").Append(GetFieldValueSqlEx(model.CarNumber));
            sb.Append(",").Append(GetFieldValueSqlEx(model.MonthlyCertNumber));
            sb.Append(",").Append(GetFieldValueSqlEx(model.CarType));
            sb.Append(",").Append(GetFieldValueSqlEx(model.AddBerth));
            sb.Append(",").Append(GetFieldValueSqlEx(model.VoucherType));
            sb.Append(",").Append(GetFieldValueSqlEx(model.VoucherNo));
            sb.Append(",").Append(GetFieldValueSqlEx(model.PlatformId));
            // The reads below treat a row as not yet uploaded only while UpdateTime is NULL, so a
            // non-null value here keeps the new row out of GetUnuploadList and
            // GetUnuploadListByTime.
            sb.Append(",").Append(GetFieldValueSql(model.UpdateTime));
            sb.Append(",").Append(GetFieldValueSqlEx(model.BatchCode));
            // BizSn goes in with no formatting, so its text must already be a valid SQL value such
            // as a number. The same holds for CaldaFenCarType further down.
            sb.Append(",").Append(model.BizSn);
            sb.Append(",").Append(GetFieldValueSql(DateUtil.FromLongText(model.Spot_ActTime)));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_ParkingSpotId));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_TotBerthNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_MonthlyBerthNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_GuesBerthNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_TotRemainNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_MonthlyRemainNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_GuesRemainNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_PlatformId));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_ComStatus));
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZuId));
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZgateNo));
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZparkingType));
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZentryNum));
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZfile));
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZoperatorCode));
            sb.Append(",").Append(GetFieldValueSqlEx(model.PlateColor));
            sb.Append(",").Append(GetFieldValueSqlEx(model.ControllerNo));
            sb.Append(",").Append(GetFieldValueSqlEx(model.ControllerName));
            sb.Append(",").Append(model.CaldaFenCarType);
            sb.Append(",").Append(GetFieldValueSqlEx(model.PictureId));
            sb.Append(")");
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(DateTime startTime, DateTime endTime)
        {
            // Both ends are inclusive, so a row stamped exactly at endTime is deleted too. Only
            // the live table is touched, and rows already moved to history stay.
            return DBAccessor.ExecuteNonQuery(
                 string.Format("delete from HST_ParkEnter where actTime >= {0} and actTime <= {1}",
                 GetFieldValueSql(startTime),
                 GetFieldValueSql(endTime)));
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            // Matches on CarNumber, so every live row with that plate gets the new status, not
            // just the latest one.
            string sql = string.Format("update HST_ParkEnter set UploadStatus={1} where CarNumber='{0}'",
                                EscapeSql(plateNo), uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            // Targets a single row by AutoID, and both values are numbers, so they go in unquoted.
            string sql = string.Format("update HST_ParkEnter set UploadStatus={1} where AutoID={0}",
                                autoId, uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新图片ID
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="pictureId"></param>
        /// <returns></returns>
        public int UpdatePictureId(string hzUid, string pictureId)
        {
            // Updates every live row that shares this HZuId, while history rows keep their old
            // PictureId.
            string sql = string.Format("update HST_ParkEnter set PictureId='{1}' where Hzuid='{0}'",
                                EscapeSql(hzUid), EscapeSql(pictureId));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 移动停车记录到历史表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int SaveHstParkEnterSuccess(HstParkEnterModel model)
        {
            // SQL_MOVE runs the INSERT…SELECT and the DELETE as one batch keyed by the same
            // AutoID. The copy gets getdate() as its UpdateTime, and AutoID is not in the copied
            // column list, so the history row does not take over the live row's AutoID.
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_MOVE, model.AutoId));
        }



        /// <summary>
        /// 更新停车场信息到停车记录
        /// </summary>
        public int UpdateHstParkingSpot(long autoId, HstParkingSpotModel parkingSpot)
        {
            // Spot_actTime is always written first and without a leading comma, which lets every
            // later column begin with one. Fields left empty in parkingSpot are skipped and keep
            // their current values.
            StringBuilder sb = new StringBuilder("UPDATE HST_ParkEnter SET ");
            if (!string.IsNullOrEmpty(parkingSpot.ActTime))
            {
                sb.Append(" Spot_actTime=").Append(GetFieldValueSql(DateUtil.FromLongText(parkingSpot.ActTime)));
            }
            else
            {
                // With no ActTime supplied, the database server's clock is used instead.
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
            // PlatformId and Status are always written, even when empty, unlike the optional
            // counts above.
            sb.Append(",Spot_platformId='").Append(GetFieldValueSql(parkingSpot.PlatformId)).Append("'");
            sb.Append(",Spot_Status='").Append(EscapeSql(Convert.ToString(parkingSpot.Status))).Append("'");
            // autoId is appended unquoted as a number and limits the update to that one row.
            sb.Append(" WHERE AutoID=").Append(autoId);
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 获得停车
        /// </summary>
        public List<HstParkEnterModel> GetUnuploadList(int dataType = 0)
        {
            string sql = null;
            // dataType picks the filter. 0 takes every row with a null UpdateTime, 1 also requires
            // UploadStatus to be 0, and 2 requires UploadStatus 2. ISNULL makes a null status
            // count as 0, so such rows fall under 1. Any other value leaves sql null, and that
            // null is passed on to DBAccessor.Query as it is.
            switch (dataType)
            {
                case 0:
                    {
                        // SQL_GET's {0} becomes HstConfig.MaxUpload, so at most that many rows
                        // come back, oldest actTime first. For example, MaxUpload 50 gives SELECT
                        // TOP 50 … ORDER BY actTime.
                        sql = string.Format("{0} WHERE UpdateTime IS NULL order by actTime", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
                case 1:
                    {
                        sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=0 order by actTime", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
                case 2:
                    {
                        sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2 order by actTime", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
            }
            return DBAccessor.Query<HstParkEnterModel>(sql, this, 0);
        }

        /// <summary>
        /// 获得停车-指定时间
        /// </summary>
        public List<HstParkEnterModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0)
        {
            string sql = null;
            // The filters are the same as in GetUnuploadList, with an added dataType 3 for rows
            // whose PictureUploadStatus is 1. There is no ORDER BY, so SQL Server decides which
            // rows fill the TOP MaxUpload batch.
            switch (dataType)
            {
                case 0:
                    {
                        sql = string.Format("{0} WHERE UpdateTime IS NULL", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
                case 1:
                    {
                        sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=0", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
                case 2:
                    {
                        sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
                case 3:
                    {
                        sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(PictureUploadStatus,0)=1", string.Format(SQL_GET, HstConfig.MaxUpload));
                        break;
                    }
            }

            // Appended after the switch, so the time range applies to every dataType. BETWEEN
            // includes both ends, and the fixed yyyy-MM-dd HH:mm:ss format drops milliseconds: an
            // end of 10:00:00.500 becomes 10:00:00, which leaves out a row at 10:00:00.200.
            sql += string.Format(" and ActTime between '{0}' and '{1}' ", start.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<HstParkEnterModel>(sql, this, 0);
        }

        /// <summary>
        /// 更新历史停车记录为已上传
        /// </summary>
        /// <returns></returns>
        public int SaveHisHstParkEnterSuccess(HstParkEnterModel model)
        {
            // Setting UploadStatus to 1 takes the history row out of GetUnuploadHisList, which
            // only picks null or 0.
            string sql = string.Format("UPDATE HST_ParkEnterHistory SET UploadStatus={0} WHERE AutoID={1}", 1, model.AutoId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获得停车历史
        /// </summary>
        public List<HstParkEnterModel> GetUnuploadHisList()
        {
            // History reads ignore UpdateTime and have no ORDER BY. Only UploadStatus decides
            // which rows are picked, and TOP caps the batch at MaxUpload.
            string sql = string.Format("{0} WHERE UploadStatus IS NULL OR UploadStatus = 0", string.Format(SQL_GET_HIS, HstConfig.MaxUpload));
            return DBAccessor.Query<HstParkEnterModel>(sql, this, 0);
        }


        public string[] GetZenrerioUIDs(DateTime date)
        {
            // Only the date parts of date and the following day are passed, so the time of day in
            // date is ignored and the query covers midnight up to, but not including, the next
            // midnight. Column 0 of each row supplies the HZuId values.
            return DBAccessor.QueryArray<string>(string.Format(SQL_GET_ZENRERIO_UID, date.ToString("yyyy-MM-dd"), date.AddDays(1).ToString("yyyy-MM-dd")), 0);
        }

        public int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            // Rewrites the HZuId key in the live table only, so rows already moved to history keep
            // the old value.
            string sql = string.Format("update HST_ParkEnter set HZuId='{1}' where HZuId='{0}'",
                                EscapeSql(hzUid), EscapeSql(uuId));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获得入场未出场的记录
        /// </summary>
        /// <returns></returns>
        public int GetInCout()
        {
            int count = 0;
            // Counts every row in HST_ParkEnterHistory, the table named in SQL_GET_INCOUNT.
            Object obj = DBAccessor.ExecuteScalar(System.Data.CommandType.Text, SQL_GET_INCOUNT);
            if (obj != null)
            {
                // A null result or text that does not parse as an int leaves count at 0.
                int.TryParse(obj.ToString(), out count);
            }
            return count;
        }
    }
}
