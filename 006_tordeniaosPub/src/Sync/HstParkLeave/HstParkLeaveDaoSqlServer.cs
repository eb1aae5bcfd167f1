/*
 * Stores vehicle departure records in HST_ParkLeave and reads them back, along with their archive
 * table HST_ParkLeaveHistory, by building SQL text with string formatting and running it through
 * DBAccessor. New rows are written by AddParkLeave with UpdateTime as given. The listing queries
 * treat a NULL UpdateTime as "not yet uploaded" and narrow the result further by UploadStatus,
 * PictureUploadStatus or time. UpdateUploadStatus and UpdateHstParkingSpot then change single rows
 * by AutoID. Reads pass the class itself as the row processor, so every row query must return the
 * column list of SQL_GET in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstParkEnter;
namespace tordenia.os.Pub.Sync.HstParkLeave
{
    public partial class HstParkLeaveDaoSqlServer : DaoBase, HstParkLeaveDao, DBResultSetProcessor
    {
        /// <summary>
        /// {0} is the row cap for TOP, filled by callers with HstConfig.MaxUpload or 1. The text
        /// ends at FROM so callers can append a WHERE clause directly. SQL_GET_HIS uses the same
        /// column order, which lets one processor read both and lets GetParkOut join them with
        /// UNION ALL.
        /// </summary>
        private const string SQL_GET = @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
                                                addBerth,payMoney,paymenType,voucherType,voucherNo,platformId,
                                                parkingTimeLength,UpdateTime,
                                                batchCode,bizSn,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,Aeceivable,PictureId
                                           FROM HST_ParkLeave";

        /// <summary>
        /// parkingTimeLength is reported as 0 whenever bizSn is 0, whatever the stored value. This
        /// query lists the same columns as SQL_GET.
        /// </summary>
        private const string SQL_GET_HIS = @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
                                                addBerth,payMoney,paymenType,voucherType,voucherNo,platformId,
                                                case when bizSn=0 then 0 else parkingTimeLength end parkingTimeLength,UpdateTime,
                                                batchCode,bizSn,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,Aeceivable,PictureId
                                           FROM HST_ParkLeaveHistory";

        /// <summary>
        /// {0} is the start and {1} the end of the period. The four record counts use a half-open
        /// range on ActTime and only count rows with a non-empty HZuId. The four payment subqueries
        /// use a strictly open range on ChargeDateTime and skip zero or negative amounts, so a
        /// charge exactly at {0} is not counted. In payMoney only the view-based sum is multiplied
        /// by 100. For example, table sum 500 and view sum 3.5 give 500 + 350 = 850.
        /// </summary>
        private const string SQL_GET_TOTAL_NEW = @"
                                                ----A
                                                select 
                                                (SELECT isnull(count(*),0) FROM HST_ParkLeaveHistory 
                                                where ActTime>='{0}' and ActTime<'{1}' and isnull(HZuId,'')<>'') +
                                                ----B
                                                (SELECT isnull(count(*),0)  FROM HST_ParkLeave
                                                where ActTime>='{0}' and ActTime<'{1}' and isnull(HZuId,'')<>'') as outNum ,
                                                --离开记录数
                                                ----C
                                                (SELECT isnull(count(*),0) FROM HST_ParkEnterHistory
                                                where ActTime>='{0}' and ActTime<'{1}' and isnull(HZuId,'')<>'') +
                                                ----D
                                                (SELECT isnull(count(*),0) FROM HST_ParkEnter
                                                where ActTime>='{0}' and ActTime<'{1}' and isnull(HZuId,'')<>'') as inNum,
                                                --到达记录数
                                                --A+B+C+D=图片总数 
                                                --E
                                                (select isnull(count(*),0)
                                                from Park_InData a inner join Park_InDataDetail b on a.CardInID=b.CardInID
                                                where b.ChargeDateTime>'{0}' and b.ChargeDateTime<'{1}' and b.Amount>0) +
                                                --F
                                                (select isnull(count(*),0)
                                                from vw_Park_InOutData a inner join vw_Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
                                                where b.ChargeDateTime>'{0}' and b.ChargeDateTime<'{1}' and b.Amount>0) as payNum,
                                                --E+F=帐单笔数
                                                --G
                                                (select  isnull(sum(b.Amount),0)
                                                from Park_InData a inner join Park_InDataDetail b on a.CardInID=b.CardInID
                                                where b.ChargeDateTime>'{0}' and b.ChargeDateTime<'{1}' and b.Amount>0) +
                                                --H
                                                (select isnull(sum(b.Amount),0) *100 
                                                from vw_Park_InOutData a inner join vw_Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
                                                where b.ChargeDateTime>'{0}' and b.ChargeDateTime<'{1}' and b.Amount>0) as payMoney
                                                --G+H=总金额，系统单位：元*100 转为分
                                                ";

        /// <summary>
        /// The " 00:00:00" suffix is already in the text, so {0} and {1} must be date-only strings.
        /// Passing day D and day D+1 covers exactly one whole day. UNION ALL keeps duplicate HZuId
        /// values from the live and history tables.
        /// </summary>
        private const string SQL_GET_ZENRERIO_UID = @"SELECT HZuId FROM HST_ParkLeave where ActTime>='{0} 00:00:00' and ActTime<'{1} 00:00:00' and isnull(HZuId,'')<>''
                                     UNION ALL
                                        SELECT HZuId FROM HST_ParkLeaveHistory where ActTime>='{0} 00:00:00' and ActTime<'{1} 00:00:00' and isnull(HZuId,'')<>''";

        /// <summary>
        /// Copies one row, found by AutoID {0}, into history and then deletes it from
        /// HST_ParkLeave, in one batch. UpdateTime in the copy is set to the server's getdate()
        /// whatever the source held. AutoId is not copied, so the history row gets its own. The
        /// insert comes before the delete so the row is read before it disappears. If the AutoID
        /// does not exist, both statements affect zero rows.
        /// </summary>
        private const string SQL_MOVE = @"
                                        INSERT INTO HST_ParkLeaveHistory
                                               (uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
                                               addBerth,payMoney,paymenType,voucherType,voucherNo,platformId,parkingTimeLength,UpdateTime,batchCode,bizSn,
                                               Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                               Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                               HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                               ControllerNo,ControllerName,Aeceivable,PictureId)
                                        SELECT uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
                                               addBerth,payMoney,paymenType,voucherType,voucherNo,platformId,parkingTimeLength,getdate(),batchCode,bizSn,
                                               Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                               Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                               HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                               ControllerNo,ControllerName,Aeceivable,PictureId
                                          FROM HST_ParkLeave
                                         WHERE AutoID={0}
                                        DELETE FROM HST_ParkLeave
                                         WHERE AutoID={0}";

        /// <summary>
        /// Counts rows still pending (UpdateTime NULL) whose UploadStatus is 2, across both the
        /// leave and the enter tables. ISNULL maps a NULL status to 0, so such rows are never
        /// counted here. SQL Server requires the alias aa on the derived table.
        /// </summary>
        private const string SQL_GET_UPLOAD_FAILED_COUNT = @"SELECT sum(cnt)
                                           FROM (
                                         SELECT count(*) as cnt
                                           FROM HST_ParkLeave
                                          WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2
                                      UNION ALL
                                         SELECT count(*) as cnt
                                           FROM HST_ParkEnter
                                          WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2) aa";

        /// <summary>
        /// Counts every archived departure row, with no time or status filter.
        /// </summary>
        private const string SQL_GET_OUTCOUNT = @"select count(*) from HST_ParkLeaveHistory";

        /// <summary>
        /// Keeps the default "1" unless the string constructor supplies another value.
        /// </summary>
        private string _yktType = "1";
        public HstParkLeaveDaoSqlServer()
        {
        }
        public HstParkLeaveDaoSqlServer(string yktType)
        {
            _yktType = yktType;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' literal. For example, a'b
        /// becomes a''b. Null is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region "HstParkLeaveDao Members"

        /// <summary>
        /// Builds a single-row INSERT in which the appended values must line up one for one with
        /// the 44 listed columns. Adding or moving a column means changing both lists in the same
        /// position. Returns whatever DBAccessor.ExecuteNonQuery reports for the statement.
        /// </summary>
        public virtual int AddParkLeave(HstParkLeaveModel model)
        {
            StringBuilder sb = new StringBuilder(@"
            INSERT INTO HST_ParkLeave
                       (uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber
                       ,carType,addBerth,payMoney,paymenType,voucherType,voucherNo,platformId,parkingTimeLength
                       ,UpdateTime,batchCode,bizSn
                       ,Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,Spot_totRemainNum
                       ,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status
                       ,HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode
                       ,PlateColor,ControllerNo,ControllerName,Aeceivable,CaldaFenCarType
                       ,CaldaFenRecordId,PictureId)
                 VALUES");

            sb.Append("(").Append(GetFieldValueSqlEx(model.Uid)); //uid
            sb.Append(",").Append(GetFieldValueSqlEx(model.ParkingSpotId)); //parkingSpotId
            sb.Append(",").Append(GetFieldValueSqlEx(model.BerthId)); //berthId
            sb.Append(",").Append(GetFieldValueSqlEx(model.BusinessType)); //businessType
            sb.Append(",").Append(GetFieldValueSqlEx(model.ActType)); //actType
            // ActTime is held as long-format text on the model, so it is converted by
            // DateUtil.FromLongText before formatting. Spot_ActTime is handled the same way.
            sb.Append(",").Append(GetFieldValueSql(DateUtil.FromLongText(model.ActTime))); //actTime
            sb.Append(",").Append(GetFieldValueSqlEx(model.CarNumber)); //carNumber
            sb.Append(",").Append(GetFieldValueSqlEx(model.MonthlyCertNumber)); //monthlyCertNumber
            sb.Append(",").Append(GetFieldValueSqlEx(model.CarType)); //carType
            sb.Append(",").Append(GetFieldValueSqlEx(model.AddBerth)); //addBerth
            sb.Append(",").Append(GetFieldValueSqlEx(model.PayMoney)); //payMoney
            sb.Append(",").Append(GetFieldValueSqlEx(model.PaymenType)); //paymenType
            sb.Append(",").Append(GetFieldValueSqlEx(model.VoucherType)); //voucherType
            sb.Append(",").Append(GetFieldValueSqlEx(model.VoucherNo)); //voucherNo
            sb.Append(",").Append(GetFieldValueSqlEx(model.PlatformId)); //platformId
            sb.Append(",").Append(GetFieldValueSqlEx(model.ParkingTimeLength)); //parkingTimeLength
            // UpdateTime is written as given. A NULL here is what makes the row show up in
            // GetUnuploadList and GetUnuploadListByTime.
            sb.Append(",").Append(GetFieldValueSql(model.UpdateTime)); //UpdateTime
            sb.Append(",").Append(GetFieldValueSqlEx(model.BatchCode)); //batchCode
            // BizSn is appended as its own text with no formatting helper, so it lands in the SQL
            // unquoted as a numeric literal. CaldaFenCarType is handled the same way.
            sb.Append(",").Append(model.BizSn); //bizSn
            sb.Append(",").Append(GetFieldValueSql(DateUtil.FromLongText(model.Spot_ActTime))); //Spot_actTime
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_ParkingSpotId)); //Spot_parkingSpotId
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_TotBerthNum)); //Spot_totBerthNum
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_MonthlyBerthNum)); //Spot_monthlyBerthNum
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_GuesBerthNum)); //Spot_guesBerthNum
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_TotRemainNum)); //Spot_totRemainNum
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_MonthlyRemainNum)); //Spot_monthlyRemainNum
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_GuesRemainNum)); //Spot_guesRemainNum
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_PlatformId)); //Spot_platformId
            sb.Append(",").Append(GetFieldValueSqlEx(model.Spot_ComStatus)); //Spot_Status
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZuId));//HZuId 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZgateNo));//HZgateNo 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZparkingType));//HZparkingType 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZentryNum));//HZentryNum 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZoutNum));//HZoutNum 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZarriveTime));//HZarriveTime 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZfile));//HZfile 
            sb.Append(",").Append(GetFieldValueSqlEx(model.HZoperatorCode));//HZoperatorCode 
            sb.Append(",").Append(GetFieldValueSqlEx(model.PlateColor));
            sb.Append(",").Append(GetFieldValueSqlEx(model.ControllerNo));
            sb.Append(",").Append(GetFieldValueSqlEx(model.ControllerName));
            sb.Append(",").Append(GetFieldValueSqlEx(model.Aeceivable));
            // CaldaFenCarType and CaldaFenRecordId are stored here, but neither SQL_GET nor
            // SQL_MOVE reads or copies them.
            sb.Append(",").Append(model.CaldaFenCarType);
            sb.Append(",").Append(GetFieldValueSqlEx(model.CaldaFenRecordId));
            sb.Append(",").Append(GetFieldValueSqlEx(model.PictureId));
            sb.Append(")");

            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// The placeholders are numbered in reverse of their position: {1} is the status and {0}
        /// the AutoID. Status 0 (or NULL) is what GetUnuploadList case 1 picks up, and 2 is what
        /// the failed-count and case 2 queries select. Returns 0 when no row has that AutoID.
        /// </summary>
        public int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            string sql = string.Format("update HST_ParkLeave set UploadStatus={1} where AutoID={0}", autoId, uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public int Delete(long autoId)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("delete from hst_parkleave where autoid = {0}", autoId));
        }


        /// <summary>
        /// Both ends of the range are inclusive, unlike the half-open ranges in SQL_GET_TOTAL_NEW.
        /// </summary>
        public int Delete(DateTime startTime, DateTime endTime)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("delete from hst_parkleave where actTime >= {0} and actTime <= {1}",
                            GetFieldValueSql(startTime), GetFieldValueSql(endTime)));
        }

        /// <summary>
        /// Spot_actTime is always written first, so each later field can begin with a comma. An
        /// empty ActTime falls back to the server time from getdate(). Counts whose text is null or
        /// empty are left out, keeping the stored value, while platform id and status are always
        /// overwritten. Example: only TotRemainNum set gives SET
        /// Spot_actTime=getdate(),Spot_totRemainNum=...,Spot_platformId='...',Spot_Status='...'
        /// WHERE AutoID=n.
        /// </summary>
        public int UpdateHstParkingSpot(long autoId, HstParkingSpotModel parkingSpot)
        {
            StringBuilder sb = new StringBuilder("UPDATE HST_ParkLeave SET ");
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
            // Status is turned into text with Convert.ToString and then quote-escaped before being
            // put between quotes.
            sb.Append(",Spot_Status='").Append(EscapeSqlText(Convert.ToString(parkingSpot.Status))).Append("'");

            sb.Append(" WHERE AutoID=").Append(autoId);

            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// All cases take only rows with a NULL UpdateTime, capped at HstConfig.MaxUpload and
        /// ordered oldest actTime first. Case 0 applies no status filter. Case 1 takes status 0 or
        /// NULL, and case 2 takes status 2. Any other dataType leaves sql as null, which is what is
        /// then passed to Query.
        /// </summary>
        public List<HstParkLeaveModel> GetUnuploadList(int dataType=0)
        {
            string sql = null;
            switch (dataType)
            { 
                case 0:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL order by actTime", 
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 1:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=0 order by actTime", 
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 2:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2 order by actTime",
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
            }

            return DBAccessor.Query<HstParkLeaveModel>(sql, this, 0); 
        }

        /// <summary>
        /// Cases 0 to 2 match GetUnuploadList. Case 3 also requires ParkingTimeLength &gt;= 0, and
        /// case 4 requires PictureUploadStatus 1. No case has ORDER BY, so TOP picks matching rows
        /// in no set order. The clause appended below relies on that: it starts with "and" straight
        /// after the case's WHERE text.
        /// </summary>
        public List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start,DateTime end, int dataType = 0)
        {
            string sql = null;
            switch (dataType)
            {
                case 0:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL",
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 1:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=0 ",
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 2:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2 ",
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 3:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ParkingTimeLength>=0 ",
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
                case 4:
                    sql = string.Format("{0} WHERE UpdateTime IS NULL AND ISNULL(PictureUploadStatus,0)=1 ",
                        string.Format(SQL_GET, HstConfig.MaxUpload));
                    break;
            }

            // BETWEEN is inclusive at both ends, and the format drops fractions of a second. For
            // example, a start of 08:00:00.700 becomes '08:00:00', so a row at 08:00:00.200 is
            // included.
            sql += string.Format(" and ActTime between '{0}' and '{1}' ", start.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<HstParkLeaveModel>(sql, this, 0);
        }

        /// <summary>
        /// Returns 0 when the scalar is null or its text does not parse, because TryParse sets cnt
        /// to 0 on failure.
        /// </summary>
        public int GetUploadFailedCount()
        {
            int cnt = 0;
            object result = DBAccessor.ExecuteScalar(CommandType.Text, SQL_GET_UPLOAD_FAILED_COUNT);
            if (result != null)
            {
                int.TryParse(result.ToString(), out cnt);
            }

            return cnt;
        }

        /// <summary>
        /// Uses the same null and parse handling as GetUploadFailedCount, applied to the total
        /// history row count.
        /// </summary>
        public int GetOutCount()
        {
            int cnt = 0;
            object result = DBAccessor.ExecuteScalar(CommandType.Text, SQL_GET_OUTCOUNT);
            if (result != null)
            {
                int.TryParse(result.ToString(), out cnt);
            }

            return cnt;
        }

        /// <summary>
        /// The formatted SQL_GET_UPLOAD_FAILED text must end where an ORDER BY can follow. Rows map
        /// to HstUploadFailedModel, so a separate processor is used here instead of this instance.
        /// </summary>
        public List<HstUploadFailedModel> GetUploadFailedList()
        {
            string sql = string.Format("{0} order by actTime", string.Format(SQL_GET_UPLOAD_FAILED, HstConfig.MaxUpload));
            return DBAccessor.Query<HstUploadFailedModel>(sql, new UploadFailedDBResultSetProcessor(), 0); 
        }

        private partial class UploadFailedDBResultSetProcessor : DBResultSetProcessor
        {

            #endregion
        }


        /// <summary>
        /// Reads archived rows not yet uploaded, meaning UploadStatus NULL or 0. The number of rows
        /// is capped by MaxUpload, in no set order.
        /// </summary>
        public List<HstParkLeaveModel> GetUnuploadHisList()
        {
            string sql = string.Format("{0} WHERE UploadStatus IS NULL OR UploadStatus = 0",
                        string.Format(SQL_GET_HIS, HstConfig.MaxUpload));

            return DBAccessor.Query<HstParkLeaveModel>(sql, this, 0);
        }

        private partial class ParkTotalDBResultSetProcessor : DBResultSetProcessor
        {

        }


        /// <summary>
        /// Looks in the live table and then in history, with TOP 1 on each branch, so the combined
        /// list has at most two rows. Returns its first row, or null when neither table has the
        /// HZuId. Without ORDER BY, SQL Server does not fix which branch's row comes first.
        /// </summary>
        public HstParkLeaveModel GetParkOut(string zenrerioUid)
        {
            string sql = string.Format(SQL_GET, 1) + " where HZuId='" + EscapeSqlText(zenrerioUid) + "'";
            sql += " union all ";
            sql += string.Format(SQL_GET_HIS, 1) + " where HZuId='" + EscapeSqlText(zenrerioUid) + "'";
            List<HstParkLeaveModel> hstParkLeaves = DBAccessor.Query<HstParkLeaveModel>(sql, this, 0);

            if (hstParkLeaves == null || hstParkLeaves.Count == 0)
            {
                return null;
            }
            return hstParkLeaves[0];
        }

        /// <summary>
        /// Like GetParkOut, but searches only the live HST_ParkLeave table, so a row already moved
        /// to history returns null.
        /// </summary>
        public HstParkLeaveModel GetParkOutModel(string zenrerioUid)
        {
            string sql = string.Format(SQL_GET, 1) + " where HZuId='" + EscapeSqlText(zenrerioUid) + "'";
   
            List< HstParkLeaveModel > hstParkLeaves = DBAccessor.Query<HstParkLeaveModel>(sql, this, 0);       
            if (hstParkLeaves == null || hstParkLeaves.Count == 0)
            {
                return null;
            }
            return hstParkLeaves[0];
        }
    }
}
