/*
 * Maps and maintains park-leave rows in SQL Server. ParkLeaveProcessResultSet turns rows from
 * HST_ParkLeave into HstParkLeaveModel packages; for failed uploads, rows from HST_ParkEnter are
 * included too. The other methods build SQL text and run it through DBAccessor to change upload
 * status, HZuId, picture IDs and parking-spot snapshot columns, or to move and delete rows. Text
 * values pass through EscapeSqlText or GetFieldValueSql before going into quoted literals, while
 * integers are formatted in directly. The nested processors are handed to DBAccessor.Query to map
 * each row: one sorts failed uploads by InOutFlag, the other builds daily totals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using tordenia.os.Util;
using System.Web.Script.Serialization;
using tordenia.os.Pub.Sync.HstParkingSpot;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    public partial class HstParkLeaveDaoSqlServer : DaoBase, HstParkLeaveDao, DBResultSetProcessor
    {

        /// <summary>
        /// Takes the row limit as {0}. Both branches pick rows with no UpdateTime and UploadStatus
        /// 2, and ISNULL makes a NULL status count as 0, so such rows never match. Leave rows get
        /// InOutFlag 2. Enter rows get InOutFlag 1, null payment columns, actTime as HZarriveTime
        /// and Aeceivable 0. UNION ALL lines up columns by position, so both branches and the outer
        /// list must keep the same column order, and the names must stay the ones the row mappers
        /// read.
        /// </summary>
        private const string SQL_GET_UPLOAD_FAILED = @"SELECT TOP {0} '' as PictureId,AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
                                                addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                payMoney,paymenType,parkingTimeLength,InOutFlag,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,Aeceivable
                                           FROM (
                                         SELECT '' as PictureId, AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
                                                addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                payMoney,paymenType,parkingTimeLength,2 as InOutFlag,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZparkingType,HZentryNum,HZoutNum,HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,Aeceivable
                                           FROM HST_ParkLeave
                                          WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2
                                      UNION ALL
                                         SELECT '' as PictureId,AutoId,uid,parkingSpotId,berthId,businessType,actType,actTime,carNumber,monthlyCertNumber,carType,
									            addBerth,voucherType,voucherNo,UpdateTime,
                                                batchCode,bizSn,platformId,
                                                null as payMoney,null as paymenType,null as parkingTimeLength,1 as InOutFlag,
                                                Spot_actTime,Spot_parkingSpotId,Spot_totBerthNum,Spot_monthlyBerthNum,Spot_guesBerthNum,
                                                Spot_totRemainNum,Spot_monthlyRemainNum,Spot_guesRemainNum,Spot_platformId,Spot_Status,
                                                HZuId,HZgateNo,HZparkingType,HZentryNum,null as HZoutNum,actTime as HZarriveTime,HZfile,HZoperatorCode,PlateColor,
                                                ControllerNo,ControllerName,0 as Aeceivable
                                           FROM HST_ParkEnter
                                          WHERE UpdateTime IS NULL AND ISNULL(UploadStatus,0)=2) aa";

        /// <summary>
        /// Lets this DAO serve as its own row mapper for DBAccessor queries, turning every row into
        /// an HstParkLeaveModel.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            return ParkLeaveProcessResultSet(row);
        }

        /// <summary>
        /// Static so that UploadFailedDBResultSetProcessor can reuse it. DataRow column lookup
        /// falls back to a case-insensitive match, so "AutoID" finds a column named AutoId; a
        /// column absent from the query throws. Convert.ToString turns DBNull into an empty string,
        /// so nullable text columns need no check, while date and integer columns are guarded
        /// because converting DBNull to them throws.
        /// </summary>
        public static HstParkLeaveModel ParkLeaveProcessResultSet(System.Data.DataRow row)
        {
            HstParkLeaveModel model = new HstParkLeaveModel();

            // Every mapped row gets a header with a new sequence number from PackageUtil.NewSeqNo,
            // the success status and the leave package type.
            model.Version = tordenia.os.Communicator.Packages.PackageUtil.NewSeqNo();
            model.Status = tordenia.os.Communicator.ServerConfig.PackageConfig.SuccessFlag;
            model.CommandID = HstParkLeaveModel.PACKAGE_TYPE;

            model.BatchCode = Convert.ToString(row["batchCode"]);
            // A NULL bizSn leaves BizSn at its default instead of throwing in Convert.ToInt32.
            if (row["bizSn"] != DBNull.Value)
            {
                model.BizSn = Convert.ToInt32(row["bizSn"]);
            }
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
            model.PlateColor = Convert.ToString(row["PlateColor"]);
            model.CarNumber = Convert.ToString(row["CarNumber"]);
            // Must run after PlateColor is read: when HstConfig.IsEmptyCarLicense accepts the
            // plate, both number and colour are overwritten, so an empty plate always goes out as
            // EmptyCarLicense with 蓝色.
            if (HstConfig.IsEmptyCarLicense(model.CarNumber))
            {
                model.CarNumber = HstConfig.EmptyCarLicense;
                model.PlateColor = "蓝色";
            }
            model.MonthlyCertNumber = Convert.ToString(row["MonthlyCertNumber"]);
            model.CarType = Convert.ToString(row["CarType"]);
            model.AddBerth = Convert.ToString(row["AddBerth"]);
            // Rows from the HST_ParkEnter branch of SQL_GET_UPLOAD_FAILED have NULL payment
            // columns, so PayMoney, PaymenType and ParkingTimeLength become empty strings for
            // them.
            model.PayMoney = Convert.ToString(row["PayMoney"]);
            model.Aeceivable = Convert.ToString(row["Aeceivable"]);
            model.PaymenType = Convert.ToString(row["PaymenType"]);
            model.VoucherType = Convert.ToString(row["VoucherType"]);
            model.VoucherNo = Convert.ToString(row["VoucherNo"]);
            model.PlatformId = Convert.ToString(row["PlatformId"]);
            model.ParkingTimeLength = Convert.ToString(row["ParkingTimeLength"]);
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.ControllerName = Convert.ToString(row["ControllerName"]);
            if (row["UpdateTime"] != DBNull.Value)
            {
                model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            }
            // Reads the same Spot_ remaining-count columns as the Spot_ properties below, so both
            // sets always carry equal values.
            model.TotRemainNum = Convert.ToString(row["Spot_totRemainNum"]);
            model.MonthlyRemainNum = Convert.ToString(row["Spot_monthlyRemainNum"]);
            model.GuestRemainNum = Convert.ToString(row["Spot_guesRemainNum"]);

            if (row["Spot_ActTime"] != DBNull.Value)
            {
                model.Spot_ActTime = DateUtil.ToLongText(Convert.ToDateTime(row["Spot_ActTime"]));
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
            model.HZuId = Convert.ToString(row["HZuId"]);
            model.HZgateNo = Convert.ToString(row["HZgateNo"]);
            model.HZentryNum = Convert.ToString(row["HZentryNum"]);
            model.HZparkingType = Convert.ToString(row["HZparkingType"]);
            model.HZoutNum = Convert.ToString(row["HZoutNum"]);
            model.HZarriveTime = Convert.ToString(row["HZarriveTime"]);
            model.HZfile = Convert.ToString(row["HZfile"]);
            model.HZoperatorCode = Convert.ToString(row["HZoperatorCode"]);
            // SQL_GET_UPLOAD_FAILED always selects '' here, which gives an empty PictureId; only a
            // NULL column leaves the default.
            if (row["PictureId"] != DBNull.Value)
            {
                model.PictureId = row["PictureId"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Matches on CarNumber, so every leave row with that plate gets the status, not just one;
        /// the -1 starting value is always replaced by the result of ExecuteNonQuery.
        /// </summary>
        public int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            int rs = -1;

            string strSql = string.Format(@"update HST_ParkLeave set UploadStatus={1} where CarNumber='{0}'", EscapeSqlText(plateNo), uploadStatus);

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }

        /// <summary>
        /// Targets a single row by its AutoID key; both values are integers, so they are formatted
        /// in without escaping.
        /// </summary>
        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            int rs = -1;

            string strSql = string.Format(@"update HST_ParkLeave set UploadStatus={1} where AutoID={0}", autoId, uploadStatus);

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }
        /// <summary>
        /// Rewrites the HZuId of every leave row that currently holds hzUid, so later lookups by
        /// HZuId must use uuId.
        /// </summary>
        public int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            int rs = -1;

            string strSql = string.Format(@"update HST_ParkLeave set HZuId='{1}' where HZuId='{0}'", EscapeSqlText(hzUid), EscapeSqlText(uuId));

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }
        /// <summary>
        /// Reads from HST_ParkEnterHistory, not the leave table; a null or DBNull scalar both yield
        /// an empty string.
        /// </summary>
        public string GetHzidByBizsn(string bizSn)
        {
            string hzId = "";

            string strSql = string.Format(@"select HZuId from HST_ParkEnterHistory where BizSn='{0}'", EscapeSqlText(bizSn));

            object hzuId = DBAccessor.ExecuteScalar(CommandType.Text, strSql);

            if (hzuId != null && hzuId != DBNull.Value)
            {
                hzId = Convert.ToString(hzuId.ToString());
            }

            return hzId;
        }

        /// <summary>
        /// Only model.AutoId is used: it fills the single placeholder of SQL_MOVE.
        /// </summary>
        public int SaveHstParkLeaveSuccess(HstParkLeaveModel model)
        {
            int rs = -1;
            string strSql = string.Format(SQL_MOVE, model.AutoId);

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }

        /// <summary>
        /// Removes one row by AutoID; nothing is copied to history here.
        /// </summary>
        public int Delete(int autoId)
        {
            int rs = -1;

            string strSql = string.Format(@"delete from hst_parkleave where autoid = {0}", autoId);

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }
        /// <summary>
        /// Builds one UPDATE for row autoId. Spot_actTime is always written first, which is why
        /// every later column starts with a comma; without it the SET list would begin with a
        /// comma. Empty or null optional counts are skipped and keep their stored values, while
        /// Spot_platformId and Spot_Status are always written. Example: with ActTime and all counts
        /// empty, the SET list holds only Spot_actTime=getdate(), Spot_platformId and Spot_Status.
        /// </summary>
        public int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot)
        {
            int rs = -1;
            StringBuilder strSql = new StringBuilder("UPDATE HST_ParkLeave SET ");

            if (!string.IsNullOrEmpty(parkingSpot.ActTime))
            {
                strSql.Append(" Spot_actTime=").Append(GetFieldValueSql(DateUtil.FromLongText(parkingSpot.ActTime)));
            }
            else
            {
                // An empty ActTime takes the database server's current time rather than the
                // client's.
                strSql.Append(" Spot_actTime=getdate()");
            }

            if (!string.IsNullOrEmpty(parkingSpot.ParkingSpotId))
                strSql.Append(",Spot_parkingSpotId='").Append(GetFieldValueSql(parkingSpot.ParkingSpotId)).Append("'");
            if (!string.IsNullOrEmpty(parkingSpot.TotBerthNum))
                strSql.Append(",Spot_totBerthNum=").Append(GetFieldValueSql(parkingSpot.TotBerthNum));
            if (!string.IsNullOrEmpty(parkingSpot.MonthlyBerthNum))
                strSql.Append(",Spot_monthlyBerthNum=").Append(GetFieldValueSql(parkingSpot.MonthlyBerthNum));
            if (!String.IsNullOrEmpty(parkingSpot.GuesBerthNum))
                strSql.Append(",Spot_guesBerthNum=").Append(GetFieldValueSql(parkingSpot.GuesBerthNum));
            if (!string.IsNullOrEmpty(parkingSpot.TotRemainNum))
                strSql.Append(",Spot_totRemainNum=").Append(GetFieldValueSql(parkingSpot.TotRemainNum));
            if (!string.IsNullOrEmpty(parkingSpot.MonthlyRemainNum))
                strSql.Append(",Spot_monthlyRemainNum=").Append(GetFieldValueSql(parkingSpot.MonthlyRemainNum));
            if (!string.IsNullOrEmpty(parkingSpot.GuesRemainNum))
                strSql.Append(",Spot_guesRemainNum=").Append(GetFieldValueSql(parkingSpot.GuesRemainNum));
            strSql.Append(",Spot_platformId='").Append(GetFieldValueSql(parkingSpot.PlatformId)).Append("'");
            strSql.Append(",Spot_Status='").Append(EscapeSqlText(Convert.ToString(parkingSpot.Status))).Append("'");

            strSql.Append(" WHERE AutoID=").Append(autoId);

            rs = DBAccessor.ExecuteNonQuery(strSql.ToString());

            return rs;
        }

        private partial class UploadFailedDBResultSetProcessor : DBResultSetProcessor
        {

            /// <summary>
            /// Sorts rows by the InOutFlag that SQL_GET_UPLOAD_FAILED sets: 1 is mapped with
            /// HstParkEnterDaoSqlServer.ParkEnterProcessResultSet, any other value with
            /// ParkLeaveProcessResultSet. Both results are held as HstUploadFailedModel.
            /// </summary>
            public object ProcessResultSet(System.Data.DataRow row)
            {
                HstUploadFailedModel model = null;

                if (Convert.ToInt32(row["InOutFlag"]) == 1)
                {
                    model = HstParkEnter.HstParkEnterDaoSqlServer.ParkEnterProcessResultSet(row);
                }
                else
                {
                    model = ParkLeaveProcessResultSet(row);
                }

                // Copied onto the model after mapping so the caller can tell whether a failed item
                // came from the enter table or the leave table.
                model.InOutFlag = Convert.ToInt32(row["InOutFlag"]);

                return model;
            }
        }

        /// <summary>
        /// Sets UploadStatus to the fixed value 1 on the HST_ParkLeaveHistory row with the model's
        /// AutoId; no other model field is used.
        /// </summary>
        public int SaveHisHstParkLeaveSuccess(HstParkLeaveModel model)
        {
            int rs = -1;
            string strSql = string.Format(@"UPDATE HST_ParkLeaveHistory SET UploadStatus={0} WHERE AutoID={1}", 1, model.AutoId);

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }


        /// <summary>
        /// Covers one calendar day: the time of date is dropped, and the bounds passed to
        /// SQL_GET_TOTAL_NEW run from that day's midnight to the next day's midnight. Returns the
        /// first mapped row with CheckDate set to date as yyyy-MM-dd, or null when the list is null
        /// or empty.
        /// </summary>
        public HstParkTotalModel GetHstParkTotal(DateTime date)
        {
            // The time part is fixed text in the format string, so any time on day D gives "D
            // 00:00:00" and "D+1 00:00:00".
            string beginDateTime = date.Date.ToString("yyyy-MM-dd 00:00:00");
            string endDateTime = date.AddDays(1).Date.ToString("yyyy-MM-dd 00:00:00");
            string strSql = null;

            if (_yktType == "1")
            {
                strSql = string.Format(SQL_GET_TOTAL_NEW, beginDateTime, endDateTime);
            }
            else
            {
                strSql = string.Format(SQL_GET_TOTAL_NEW, beginDateTime, endDateTime);
            }
            List<HstParkTotalModel> list = DBAccessor.Query<HstParkTotalModel>(strSql, new ParkTotalDBResultSetProcessor(), 0);

            HstParkTotalModel model = (list != null && list.Count > 0) ? list[0] : null;

            if (model != null)
            {
                model.CheckDate = date.ToString("yyyy-MM-dd");
            }

            return model;
        }

        private partial class ParkTotalDBResultSetProcessor : DBResultSetProcessor
        {

            /// <summary>
            /// Each NULL column, such as an aggregate over no rows, leaves its property at the
            /// default. A fractional payMoney is rounded by Convert.ToInt32 to the nearest whole
            /// number with ties to even: 12.5 becomes 12 and 13.5 becomes 14.
            /// </summary>
            public object ProcessResultSet(System.Data.DataRow row)
            {
                HstParkTotalModel model = new HstParkTotalModel();
                if (DBNull.Value != row["inNum"])
                {
                    model.ArriveNum = Convert.ToInt32(row["inNum"]);
                }
                if (DBNull.Value != row["outNum"])
                {
                    model.LeaveNum = Convert.ToInt32(row["outNum"]);
                }
                if (DBNull.Value != row["payNum"])
                {
                    model.PayNum = Convert.ToInt32(row["payNum"]);
                }
                if (DBNull.Value != row["payMoney"])
                {
                    model.PayTotal = Convert.ToInt32(row["payMoney"]);
                }

                return model;
            }
        }

        /// <summary>
        /// Both bounds are day strings without a time, so date's time of day does not affect them;
        /// the query's first column comes back as a string array.
        /// </summary>
        public string[] GetZenrerioUIDs(DateTime date)
        {
            string strSql = string.Format(SQL_GET_ZENRERIO_UID, date.ToString("yyyy-MM-dd"),
                 date.AddDays(1).ToString("yyyy-MM-dd"));

            return DBAccessor.QueryArray<string>(strSql, 0);
        }

        /// <summary>
        /// Note the argument order: pictureId fills {0} and hzUid fills {1}. Every
        /// HST_ParkLeaveHistory row with that HzUid gets the new PictureId.
        /// </summary>
        public int UpdatePictureId(string hzUid, string pictureId)
        {
            int rs = -1;

            string strSql = string.Format(@"UPDATE HST_ParkLeaveHistory SET PictureId='{0}' WHERE HzUid='{1}'", EscapeSqlText(pictureId), EscapeSqlText(hzUid));

            rs = DBAccessor.ExecuteNonQuery(strSql);

            return rs;
        }
    }
}
