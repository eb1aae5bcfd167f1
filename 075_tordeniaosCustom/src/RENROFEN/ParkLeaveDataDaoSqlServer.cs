/*
 * Reads pending vehicle-exit rows from the yt_ParkLeave table and writes their upload status back.
 * GetUploadCheckOutData selects rows that are not yet uploaded and hands each row to
 * ProcessResultSet, which maps it into a CheckOutReqPack. UpdataOutCarUploadStatus later stores
 * UploadStatus and remark by AutoID. Once a row is stored with UploadStatus true, it drops out of
 * the pending filter on the next read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Custom.RENROFEN;

namespace tordenia.os.Custom.RENROFEN
{
    public class ParkLeaveDataDaoSqlServer : DaoBase, ParkLeaveDataDao, DBResultSetProcessor
    {            
        /// <summary>
        /// {0} is the row cap filled in by AppendFormat. The text has no WHERE clause, so callers
        /// append their own.
        /// </summary>
        private const string SQL_GET_OUT_CARINFO = @"SELECT  top {0}  AutoID
                                                      ,car_no
                                                      ,card_no
                                                      ,card_type
                                                      ,ref_no
                                                      ,pay_type
                                                      ,pay_time
                                                      ,service_fee
                                                      ,total_fee
                                                      ,exit_time
                                                      ,exit_pic_path
                                                      ,remark
                                                      ,UploadStatus
                                                  FROM yt_ParkLeave";

        private const string SQL_UPDATE = @"update yt_ParkLeave set UploadStatus=@UploadStatus,remark=@remark where AutoID=@AutoID";

        /// <summary>
        /// Called once per result row. Each nullable column is copied only when it is not DBNull,
        /// so a null column leaves that property at its default. Only AutoID is read
        /// unconditionally, so a DBNull AutoID would make Convert.ToInt32 throw.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            CheckOutReqPack item = new CheckOutReqPack();
            item.AutoID = Convert.ToInt32(row["AutoID"]);

            if (!DBNull.Value.Equals(row["car_no"]))
            {
                item.CarNo = Convert.ToString(row["car_no"]);
            }

            if (!DBNull.Value.Equals(row["card_no"]))
            {
                item.CardNo = Convert.ToString(row["card_no"]);
            }

            if (!DBNull.Value.Equals(row["card_type"]))
            {
                item.CardType = Convert.ToString(row["card_type"]);
            }

            if (!DBNull.Value.Equals(row["ref_no"]))
            {
                item.RefNo = Convert.ToString(row["ref_no"]);
            }

            if (!DBNull.Value.Equals(row["pay_type"]))
            {
                item.PayType = Convert.ToString(row["pay_type"]);
            }

            if (!DBNull.Value.Equals(row["pay_time"]))
            {
                item.PayTime = Convert.ToString(row["pay_time"]);
            }

            if (!DBNull.Value.Equals(row["service_fee"]))
            {
                item.ServiceFee = Convert.ToString(row["service_fee"]);
            }

            if (!DBNull.Value.Equals(row["total_fee"]))
            {
                item.TotalTee = Convert.ToString(row["total_fee"]);
            }

            if (!DBNull.Value.Equals(row["exit_time"]))
            {
                item.ExitTime = Convert.ToString(row["exit_time"]);
            }

            if (!DBNull.Value.Equals(row["exit_pic_path"]))
            {
                item.ExitPicPath = Convert.ToString(row["exit_pic_path"]);
            }

            if (!DBNull.Value.Equals(row["remark"]))
            {
                item.Remark = Convert.ToString(row["remark"]);
            }

            if (!DBNull.Value.Equals(row["UploadStatus"]))
            {
                // This is the only column mapped to bool; the rest except AutoID become strings. A
                // NULL status leaves the default, matching the "IS NULL" half of the pending
                // filter.
                item.UploadStatus = Convert.ToBoolean(row["UploadStatus"]);
            }            

            return item;
        }


        public List<CheckOutReqPack> GetUploadCheckOutData()
        {
            //创建传递参数
            DBAccessor.ClearParameters();

            //初始化返回值
            List<CheckOutReqPack> list = new List<CheckOutReqPack>();

            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            // With SyncMaxData 50, this produces "SELECT top 50 ... FROM yt_ParkLeave" with the
            // WHERE clause appended next. There is no ORDER BY, so SQL Server decides which
            // pending rows are returned.
            sqlBuilder.AppendFormat(SQL_GET_OUT_CARINFO, RENROFENConfig.SyncMaxData);
            // Pending means a status of 0 or NULL.
            sqlBuilder.AppendFormat(" WHERE ( UploadStatus = {0} OR UploadStatus IS NULL)", 0);

            //查询记录
            list = DBAccessor.Query<CheckOutReqPack>(sqlBuilder.ToString(), this, 0);

            return list;
        }

        public int UpdataOutCarUploadStatus(CheckOutReqPack checkOutDataModel)
        {
            int index = 0;

            DBAccessor.ClearParameters();
            // The count of 3 must match the three AddParameters calls below, which fill slots 0, 1
            // and 2 through index++.
            DBAccessor.CreateParameters(3);

            DBAccessor.AddParameters(index++, "@UploadStatus", checkOutDataModel.UploadStatus);
            DBAccessor.AddParameters(index++, "@AutoID", checkOutDataModel.AutoID);
            DBAccessor.AddParameters(index++, "@remark", checkOutDataModel.Remark);


            // The update is keyed on AutoID, so only the row that ProcessResultSet read changes.
            return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
        }
    }
}
