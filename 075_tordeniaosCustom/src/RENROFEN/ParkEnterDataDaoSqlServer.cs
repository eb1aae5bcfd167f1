/*
 * Reads vehicle-entry rows from yt_ParkEnter that are not yet uploaded, meaning UploadStatus 0 or
 * NULL. The batch is capped at RENROFENConfig.SyncMaxData rows, and DBAccessor maps each row
 * through ProcessResultSet. UpdataInCarUploadStatus then writes a row's status and remark back by
 * AutoID. Both methods use DBAccessor's shared parameter state, so each one resets it before
 * running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.RENROFEN
{
    public class ParkEnterDataDaoSqlServer: DaoBase, ParkEnterDataDao, DBResultSetProcessor
    {
        public List<CheckInReqPack> GetUploadCheckInData()
        {
            // Clears parameters left over from an earlier call; this query uses none of its own.
            DBAccessor.ClearParameters();
            List<CheckInReqPack> cidCollection = new List<CheckInReqPack>();
            StringBuilder sql = new StringBuilder();
            // The row cap is formatted straight into the SQL text. A SyncMaxData of 100 gives
            // "SELECT top 100 AutoID, ...".
            sql.AppendFormat(SQL_GET_IN_CARINFO, RENROFENConfig.SyncMaxData);
            // The filter is appended after "FROM yt_ParkEnter". The 0 becomes "UploadStatus = 0",
            // and NULL rows are included explicitly because "= 0" does not match NULL.
            sql.AppendFormat(" WHERE ( UploadStatus = {0} OR UploadStatus IS NULL)", 0);
            cidCollection = DBAccessor.Query<CheckInReqPack>(sql.ToString(), this, 0);
            return cidCollection;
        }
        private const string SQL_GET_IN_CARINFO = @"SELECT top {0} AutoID
                              ,car_no
                              ,card_no
                              ,card_type
                              ,ref_no
                              ,entry_time
                              ,car_model
                              ,car_logo
                              ,car_color 
                              ,plate_color
                              ,entry_pic_path
                              ,remark
                              ,UploadStatus
                          FROM yt_ParkEnter";


        public int UpdataInCarUploadStatus(CheckInReqPack checkInDataModel)
        {
            const string SQL_UPDATE = @"update yt_ParkEnter set UploadStatus=@UploadStatus,remark=@remark where AutoID=@AutoID";
            int n = 0;
            // Three slots, filled by index through n as 0, 1 and 2, matching the three @-names in
            // SQL_UPDATE.
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(n++, "@UploadStatus", checkInDataModel.UploadStatus);
            DBAccessor.AddParameters(n++, "@AutoID", checkInDataModel.AutoID);
            DBAccessor.AddParameters(n++, "@remark", checkInDataModel.Remark);
            return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
        }

        /// <summary>
        /// Each column except AutoID is copied only when it is not DBNull, so a NULL column leaves
        /// that property at its default. A NULL AutoID would make Convert.ToInt32 throw.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            CheckInReqPack cidm = new CheckInReqPack();
            cidm.AutoID = Convert.ToInt32(row["AutoID"]);
            if (DBNull.Value != row["car_no"])
            {
                cidm.CarNo = Convert.ToString(row["car_no"]);
            }
            if (DBNull.Value != row["card_no"])
            {
                cidm.CardNo = Convert.ToString(row["card_no"]);
            }
            if (DBNull.Value != row["card_type"])
            {
                cidm.CardType = Convert.ToString(row["card_type"]);
            }
            if (DBNull.Value != row["ref_no"])
            {
                cidm.RefNo = Convert.ToString(row["ref_no"]);
            }
            if (DBNull.Value != row["entry_time"])
            {
                // The entry time is kept as text. If the column holds a date type,
                // Convert.ToString formats it with the current culture.
                cidm.EntryTime = Convert.ToString(row["entry_time"]);
            }
            if (DBNull.Value != row["car_model"])
            {
                cidm.CarModel = Convert.ToString(row["car_model"]);
            }
            if (DBNull.Value != row["car_logo"])
            {
                cidm.CarLogo = Convert.ToString(row["car_logo"]);
            }
            if (DBNull.Value != row["car_color"])
            {
                cidm.CarColor = Convert.ToString(row["car_color"]);
            }
            if (DBNull.Value != row["plate_color"])
            {
                cidm.PlateColor = Convert.ToString(row["plate_color"]);
            }
            if (DBNull.Value != row["entry_pic_path"])
            {
                cidm.EntryPicPath = Convert.ToString(row["entry_pic_path"]);
            }
            if (DBNull.Value != row["remark"])
            {
                cidm.Remark = Convert.ToString(row["remark"]);
            }
            if (DBNull.Value != row["UploadStatus"])
            {
                // UploadStatus becomes a bool, so a stored 0 reads as false and any nonzero value
                // as true.
                cidm.UploadStatus = Convert.ToBoolean(row["UploadStatus"]);
            }
            return cidm;
        }
    }
}
