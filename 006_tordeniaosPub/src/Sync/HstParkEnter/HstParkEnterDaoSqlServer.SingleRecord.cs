/*
 * Database side of park-entry sync records on SQL Server. One method turns a result row into a
 * HstParkEnterModel ready to be sent as a package. The others update a record's upload status or
 * its parking-spot snapshot, or look a record up by its HZuId. The update methods build SQL text
 * and locate the row by AutoID. The lookups build a query from the SQL_GET and SQL_GET_HIS
 * templates, hand this class to DBAccessor.Query as the result-set processor, and take only the
 * first model returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    public partial class HstParkEnterDaoSqlServer : DaoBase, HstParkEnterDao, DBResultSetProcessor
    {

        /// <summary>
        /// Each row becomes a new model. Columns checked against DBNull keep the model's default
        /// when null, while the rest go through Convert.ToString, which yields an empty string for
        /// DBNull.
        /// </summary>
        public static HstParkEnterModel ParkEnterProcessResultSet(DataRow row)
        {
            HstParkEnterModel model = new HstParkEnterModel();

            // Package header fields: a fresh sequence number from PackageUtil for every row, the
            // success flag, and this model's package type.
            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
            model.CommandID = HstParkEnterModel.PACKAGE_TYPE;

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
            // ActTime is kept as text made by DateUtil.ToLongText, not as a DateTime.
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
            // This check runs after PlateColor is read. A licence that HstConfig counts as empty
            // is replaced by HstConfig.EmptyCarLicense, and its colour is forced to 蓝色 whatever
            // the row held.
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
            // These three read the Spot_ remaining-count columns, the same names later read into
            // the Spot_ fields apart from letter case.
            model.TotRemainNum = Convert.ToString(row["Spot_totRemainNum"]);
            model.MonthlyRemainNum = Convert.ToString(row["Spot_monthlyRemainNum"]);
            model.GuesRemainNum = Convert.ToString(row["Spot_guesRemainNum"]);
            #endregion

            #region -- 停车场状态信息 --
            // Spot_ActTime is filled from the row's ActTime column, so it matches model.ActTime.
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
            // The Spot_Status column feeds Spot_ComStatus.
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

        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            // Placeholder {0} is the AutoID in the WHERE clause and {1} the new status. The result
            // is whatever DBAccessor.ExecuteNonQuery returns for the statement.
            string sql = string.Format(@"update HST_ParkEnter set UploadStatus={1} where AutoID={0}", autoId, uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot)
        {
            StringBuilder sb = new StringBuilder(@"UPDATE HST_ParkEnter SET ");

            // Spot_actTime is always written, as the given time or the server's getdate(). Every
            // later fragment can therefore start with a comma, and the SET list is never empty.
            if (!string.IsNullOrEmpty(parkingSpot.ActTime))
            {
                sb.Append(" Spot_actTime=").Append(GetFieldValueSql(DateUtil.FromLongText(parkingSpot.ActTime)));
            }
            else
            {
                sb.Append(" Spot_actTime=getdate()");
            }
            // Each optional value is written only when non-empty, leaving that column unchanged
            // otherwise. For example, with ActTime empty and only TotRemainNum given, the SET list
            // is Spot_actTime, Spot_totRemainNum, Spot_platformId and Spot_Status.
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
            // Platform id and status are written on every call, even when empty.
            sb.Append(",Spot_platformId='").Append(GetFieldValueSql(parkingSpot.PlatformId)).Append("'");
            sb.Append(",Spot_Status='").Append(parkingSpot.Status).Append("'");

            sb.Append(" WHERE AutoID=").Append(autoId);

            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        public HstParkEnterModel GetZenrerioParkEnter(string zenrerioUid)
        {
            // Runs the SQL_GET and SQL_GET_HIS queries with the same HZuId filter and joins them
            // with UNION ALL, so a record found by either one is returned. The uid passes through
            // EscapeSql before it goes inside the quotes.
            string sql = string.Format(SQL_GET, 1) + " where HZuId='" + EscapeSql(zenrerioUid) + "'";
            sql += " union all ";
            sql += string.Format(SQL_GET_HIS, 1) + " where HZuId='" + EscapeSql(zenrerioUid) + "'";

            List<HstParkEnterModel> list = DBAccessor.Query<HstParkEnterModel>(sql, this);
            // A null or empty result gives null; with several matches only the first is used.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public HstParkEnterModel GetEnterModel(string hzuId)
        {
            // Same lookup as GetZenrerioParkEnter but with SQL_GET alone, without the SQL_GET_HIS
            // half.
            string sql = string.Format(SQL_GET, 1) + " where HZuId='" + EscapeSql(hzuId) + "'";

            List<HstParkEnterModel> list = DBAccessor.Query<HstParkEnterModel>(sql, this);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
    }
}
