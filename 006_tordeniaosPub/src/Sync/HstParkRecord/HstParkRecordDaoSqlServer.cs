/*
 * Reads parking records for upload from the SQL Server tables HST_ParkRecord and
 * HST_ParkRecordHistory, and archives them after sending. GetUnuploadList and GetUnuploadHisList
 * fetch at most HstConfig.MaxUpload rows, and DBAccessor turns each one into an HstParkRecordModel
 * package through ProcessResultSet. SaveHstParkRecordSuccess moves a sent live row into history,
 * and SaveHisHstParkRecordSuccess flags a sent history row by setting UploadStatus. The live table
 * treats a NULL UpdateTime as unsent, and the move writes the current server time into the history
 * copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    public class HstParkRecordDaoSqlServer : DaoBase, HstParkRecordDao, DBResultSetProcessor
    {

        #region SQL

        /// <summary>
        /// The selected columns match those read in ProcessResultSet. {0} receives the TOP count,
        /// and callers append the WHERE clause.
        /// </summary>
        private const string SQL_GET = @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,
                                                platformId,addBerth,carNumber,carType,parkingActType,
                                                leavingActType,parkingTime,leavingTime,parkingTimeLength,leavingBatchCode,
                                                leavingBizSn,factMoney,factDiscount,dueMoney,payMoney,
                                                payDiscount,dueBalance,prepayTimeLength,prepayMoney,prepayDiscount,
                                                compensateMoney,UpdateTime,parkingBatchCode,parkingBizSn
                                           FROM HST_ParkRecord";

        private const string SQL_GET_HIS = @"SELECT TOP {0} AutoId,uid,parkingSpotId,berthId,businessType,
                                                platformId,addBerth,carNumber,carType,parkingActType,
                                                leavingActType,parkingTime,leavingTime,parkingTimeLength,leavingBatchCode,
                                                leavingBizSn,factMoney,factDiscount,dueMoney,payMoney,
                                                payDiscount,dueBalance,prepayTimeLength,prepayMoney,prepayDiscount,
                                                compensateMoney,UpdateTime,parkingBatchCode,parkingBizSn
                                           FROM HST_ParkRecordHistory";

        /// <summary>
        /// The insert copies every business column but replaces UpdateTime with getdate(), so the
        /// history row records when it was moved. The delete then removes the live row with the
        /// same AutoID in the same batch.
        /// </summary>
        private const string SQL_MOVE = @"
                                        INSERT INTO HST_ParkRecordHistory
                                               (uid,parkingSpotId,berthId,businessType,
                                                platformId,addBerth,carNumber,carType,parkingActType,
                                                leavingActType,parkingTime,leavingTime,parkingTimeLength,leavingBatchCode,
                                                leavingBizSn,factMoney,factDiscount,dueMoney,payMoney,
                                                payDiscount,dueBalance,prepayTimeLength,prepayMoney,prepayDiscount,
                                                compensateMoney,UpdateTime,parkingBatchCode,parkingBizSn)
                                        SELECT uid,parkingSpotId,berthId,businessType,
                                                platformId,addBerth,carNumber,carType,parkingActType,
                                                leavingActType,parkingTime,leavingTime,parkingTimeLength,leavingBatchCode,
                                                leavingBizSn,factMoney,factDiscount,dueMoney,payMoney,
                                                payDiscount,dueBalance,prepayTimeLength,prepayMoney,prepayDiscount,
                                                compensateMoney,getdate(),parkingBatchCode,parkingBizSn
                                          FROM HST_ParkRecord
                                         WHERE AutoID={0}
                                        DELETE FROM HST_ParkRecord
                                         WHERE AutoID={0}";

        #endregion

        public object ProcessResultSet(DataRow row)
        {
            HstParkRecordModel model = new HstParkRecordModel();
            // Each row becomes a ready-to-send package with a fresh sequence number, the success
            // status and this model's command ID.
            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
            model.CommandID = HstParkRecordModel.PACKAGE_TYPE;
            // Convert.ToString turns a NULL column into an empty string, so text fields are never
            // null. Only numbers and times are checked against DBNull before converting.
            model.ParkingBatchCode = Convert.ToString(row["parkingBatchCode"]);
            if (row["parkingBizSn"] != DBNull.Value)
            {
                model.ParkingBizSn = Convert.ToInt32(row["parkingBizSn"]);
            }
            model.AutoId = Convert.ToInt32(row["AutoID"]);
            // Column names here differ in case from the SELECT list, for example Uid against uid.
            // DataRow lookups by name fall back to a case-insensitive match, so they still
            // resolve.
            model.Uid = Convert.ToString(row["Uid"]);
            model.ParkingSpotId = Convert.ToString(row["ParkingSpotId"]);
            model.BerthId = Convert.ToString(row["BerthId"]);
            model.BusinessType = Convert.ToString(row["BusinessType"]);
            model.ParkingActType = Convert.ToString(row["parkingActType"]);
            model.LeavingActType = Convert.ToString(row["leavingActType"]);
            // Times are sent as text through DateUtil.ToLongText; a NULL time leaves the field
            // unset rather than empty.
            if (row["parkingTime"] != DBNull.Value)
            {
                model.ParkingTime = DateUtil.ToLongText(Convert.ToDateTime(row["parkingTime"]));
            }
            if (row["leavingTime"] != DBNull.Value)
            {
                model.LeavingTime = DateUtil.ToLongText(Convert.ToDateTime(row["leavingTime"]));
            }
            model.CarNumber = Convert.ToString(row["CarNumber"]);
            // Blank plates, as judged by HstConfig.IsEmptyCarLicense, are replaced by the
            // configured placeholder, so a record never goes out without a plate.
            if (HstConfig.IsEmptyCarLicense(model.CarNumber))
            {
                model.CarNumber = HstConfig.EmptyCarLicense;
            }
            model.CarType = Convert.ToString(row["CarType"]);
            model.AddBerth = Convert.ToString(row["AddBerth"]);
            model.PlatformId = Convert.ToString(row["PlatformId"]);
            model.ParkingTimeLength = Convert.ToString(row["ParkingTimeLength"]);
            model.LeavingBatchCode = Convert.ToString(row["leavingBatchCode"]);
            model.LeavingBizSn = Convert.ToString(row["leavingBizSn"]);
            // Money and duration values are passed on in the database's text form, with no scaling
            // or rounding.
            model.FactMoney = Convert.ToString(row["factMoney"]);
            model.FactDiscount = Convert.ToString(row["factDiscount"]);
            model.DueMoney = Convert.ToString(row["dueMoney"]);
            model.PayMoney = Convert.ToString(row["PayMoney"]);
            model.PayDiscount = Convert.ToString(row["payDiscount"]);
            model.DueBalance = Convert.ToString(row["dueBalance"]);
            model.PrepayTimeLength = Convert.ToString(row["prepayTimeLength"]);
            model.PrepayMoney = Convert.ToString(row["prepayMoney"]);
            model.PrepayDiscount = Convert.ToString(row["prepayDiscount"]);
            model.CompensateMoney = Convert.ToString(row["compensateMoney"]);
            if (row["UpdateTime"] != DBNull.Value)
            {
                // For rows from GetUnuploadList, UpdateTime is always NULL because of the WHERE
                // clause, so this is set only for history rows.
                model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            }

            return model;
        }

        public int SaveHstParkRecordSuccess(HstParkRecordModel model)
        {
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_MOVE, model.AutoId));
        }

        public List<HstParkRecordModel> GetUnuploadList()
        {
            return DBAccessor.Query<HstParkRecordModel>(
                    string.Format("{0} WHERE UpdateTime IS NULL", string.Format(SQL_GET, HstConfig.MaxUpload)), this, 0
                );
        }

        public int SaveHisHstParkRecordSuccess(HstParkRecordModel model)
        {
            // Only marks the history row with UploadStatus 1; the row stays in history.
            return DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE HST_ParkRecordHistory SET UploadStatus={0} WHERE AutoID={1}", 1, model.AutoId));
        }

        public List<HstParkRecordModel> GetUnuploadHisList()
        {
            return DBAccessor.Query<HstParkRecordModel>(
                    string.Format("{0} WHERE UploadStatus IS NULL OR UploadStatus = 0", string.Format(SQL_GET_HIS, HstConfig.MaxUpload)), this, 0
                );
        }
    }
}
