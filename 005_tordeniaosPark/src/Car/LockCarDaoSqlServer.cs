/*
 * Reads and writes Park_LockCar rows, which mark a licence plate as locked or unlocked and carry
 * an Upload state for syncing. Query results are turned into LockCarModel objects by
 * ProcessResultSet, because this instance is passed to DBAccessor.Query as the row processor.
 * AddLockCar inserts or updates a row by LockUuid inside one transaction. GetLockCars and
 * GetUnLockCars select rows by their Upload, Status and date values, and UpdateUploadStatus then
 * sets Upload on the chosen rows by AutoId. Status 1 is written when locking, 2 by an unlock
 * through AddLockCar, and 0 by a manual unlock in UpdateLockCarStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Car
{
    public class LockCarDaoSqlServer : DaoBase, LockCarDao, DBResultSetProcessor
    {
        private const string SQL_GET_CARNO =
                              @"SELECT a.ID as SeqNo
	              ,a.CardNo
	              ,a.BuildDateTime as RechargeDate
	              ,a.PresentMoney as PresentAmount
	              ,a.ActualMoney as RealAmount
	              ,a.BeforeMoney as BeforeAmount
	              ,a.AfterMoney as AfterAmount
	              ,b.NumNo
	              ,d.LicensePlateNo as CarNo
	              ,b.CardID
           FROM Park_Recharge a
      LEFT JOIN Pub_CardInfo b on a.CardNo=b.CardNo
      LEFT JOIN Park_CardInfo c on b.CardNo=c.CardNo
      LEFT JOIN Park_CarInfo d on b.CardNo=d.CardNo
          WHERE b.CardStatus<>6 
            AND ((b.CardMaterial=4 AND b.CardID='{3}') OR (b.CardMaterial<>4 AND d.LicensePlateNo='{3}'))";

        private const string SQL_UPDATE =
              @"
              UPDATE Park_LockCar
                             SET Status=@Status,
                                AutoId=@AutoId,
	                            AreaID =@AreaID ,
	                            UserID = @UserID,
                             	LockDate =@LockDate,
                            	ConfirmDate = @ConfirmDate,
                            	UnlockDate =@UnlockDate
                             WHERE 
                                 LicensePlate =@LicensePlate";
        #region 封装方法
        /// <summary>
        /// Park_LockCar封装
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // AutoId is converted with no DBNull check, so every mapped row must have a non-null
            // AutoId or Convert throws. Every other column that is null leaves the model property
            // at its default value.
            LockCarModel lockCarModel = new LockCarModel();
            lockCarModel.AutoId = Convert.ToInt32(row["AutoId"]);
            if (!row["AreaID"].Equals(DBNull.Value))
                lockCarModel.AreaID = Convert.ToInt32(row["AreaID"]);

            if (!row["LicensePlate"].Equals(DBNull.Value))
                lockCarModel.LicensePlate = Convert.ToString(row["LicensePlate"]);
            if (!row["UserID"].Equals(DBNull.Value))
                lockCarModel.UserID = Convert.ToString(row["UserID"]);
            if (!row["LockDate"].Equals(DBNull.Value))
                lockCarModel.LockDate = Convert.ToDateTime(row["LockDate"]);
            if (!row["ConfirmDate"].Equals(DBNull.Value))
                lockCarModel.ConfirmDate = Convert.ToDateTime(row["ConfirmDate"]);
            if (!row["UnlockDate"].Equals(DBNull.Value))
                lockCarModel.UnlockDate = Convert.ToDateTime(row["UnlockDate"]);
            if (!row["Status"].Equals(DBNull.Value))
                lockCarModel.Status = Convert.ToInt32(row["Status"]);
            // LockUuid is mapped only when the result set has that column, so a query that does
            // not select it still maps without a missing-column error.
            if (row.Table.Columns.Contains("LockUuid"))
            {
                if (!row["LockUuid"].Equals(DBNull.Value))
                    lockCarModel.LockUuiud = Convert.ToString(row["LockUuid"]);
            }
            return lockCarModel;
        }
        #endregion

        /// <summary>
        /// 车牌或IC卡号查找
        /// </summary>
        /// <param name="CarNo"></param>
        /// <returns></returns>
        public DataTable isCarNoOfCard(string CarNo)
        {
            // Adds an extra LicensePlateNo filter to SQL_GET_CARNO and returns the first table of
            // the result. An empty table means no recharge row matched the plate.
            DataTable temp = DBAccessor.ExecuteDataSet(CommandType.Text, string.Format("{0} AND d.LicensePlateNo='{1}'", SQL_GET_CARNO, GetFieldValueSql(CarNo))).Tables[0];
            return temp;
        }

        /// <summary>
        /// 修改黑名单状态
        /// </summary>
        /// <param name="CarNo"></param>
        /// <param name="Status"></param>
        /// <returns></returns>
        public int UpdateLockCarStatus(string CarNo, int Status)
        {
            int rows = 0;
            // Both statements are built before Status is checked, with the plate passed through
            // GetFieldValueSql and DateTime.Now written into the text as a quoted value.
            var sql1 = string.Format("UPDATE Park_LockCar SET Status={1},UnlockDate='{2}' WHERE LicensePlate='{0}'", GetFieldValueSql(CarNo), Status, DateTime.Now);
            var sql2 = string.Format("UPDATE Park_LockCar SET Status={1},LockDate='{2}',ConfirmDate='{2}' WHERE LicensePlate='{0}'", GetFieldValueSql(CarNo), Status, DateTime.Now);
            // Status 0 sets only UnlockDate. Status 1 sets LockDate and ConfirmDate to the same
            // moment. Any other value runs nothing and returns 0 rows.
            if (Status == 0)
            {
                // 手动解锁
                rows = DBAccessor.ExecuteNonQuery(sql1);
            }
            else if (Status == 1)
            {
                rows = DBAccessor.ExecuteNonQuery(sql2);
            }
            return rows;
        }

        /// <summary>
        /// 查询锁定记录
        /// </summary>
        /// <returns></returns>
        public List<LockCarModel> GetLockCars()
        {
            // 获取锁定记录
            string sql = @"select * from Park_LockCar where (upload is null or upload=0) and UnlockDate is null and status=1 and LockDate is not null
                union all
                select * from Park_LockCar where upload=2 and UnlockDate is not null and status=1 and LockDate is not null";
            // The union has two parts: locks with Upload null or 0 and no UnlockDate, and rows
            // with Upload 2 that have an UnlockDate but still hold Status 1. Both parts need a
            // LockDate.
            return DBAccessor.Query<LockCarModel>(sql, this, 0);
        }

        public List<LockCarModel> GetUnLockCars()
        {
            // 获取解锁记录
            string sql = "select * from Park_LockCar where upload=1 and UnlockDate is not null and status=2 and LockDate is not null";
            // Picks Status 2 rows with Upload 1 that have both LockDate and UnlockDate set.
            return DBAccessor.Query<LockCarModel>(sql, this, 0);
        }

        /// <summary>
        /// 增加Park_LockCar表记录
        /// </summary>
        /// <param name="model"></param>
        public bool AddLockCar(LockCarModel model)
        {
            // Probes for an existing row by LockUuid. All three statements below are built up
            // front, and only one of them runs.
            var select = string.Format("SELECT 1 FROM [Park_LockCar] WHERE LockUuid='{0}'", GetFieldValueSql(model.LockUuiud));
            // 更新锁车记录语句，查询到记录
            var sql_lock = string.Format(@"UPDATE [dbo].[Park_LockCar]
               SET [LockDate] = GETDATE()
                  ,[ConfirmDate] = GETDATE()
                  ,[Status] = {1}
                  ,[Upload] = 0 where [LockUuid]='{0}'", GetFieldValueSql(model.LockUuiud), model.Status);
            // 更新解锁记录语句，查询到记录
            var sql_unlock = string.Format(@"UPDATE [dbo].[Park_LockCar]
               SET [UnlockDate] = GETDATE()
                  ,[Status] = {1}
                  ,[Upload] = 0 where [LockUuid]='{0}'", GetFieldValueSql(model.LockUuiud), model.Status);
            // A new row takes LockDate and ConfirmDate from the model, always starts with Upload 0
            // and has no UnlockDate.
            var sqlInsert = string.Format(@"INSERT INTO [dbo].[Park_LockCar]
                       ([LicensePlate]
                       ,[LockDate]
                       ,[ConfirmDate]
                       ,[Status]
                       ,[Upload]
		               ,[LockUuid])
                 VALUES
                       ('{0}'
                       ,'{1}'
                       ,'{2}'
                       ,{3}
                       ,{4}
                       ,'{5}')"
                        , GetFieldValueSql(model.LicensePlate), model.LockDate, model.ConfirmDate, model.Status, 0, GetFieldValueSql(model.LockUuiud));
            try
            {
                var re = false;
                // The probe and the write run in one transaction. Any exception rolls it back and
                // the method returns false instead of throwing.
                DBAccessor.BeginTransaction();
                var iExecRet = DBAccessor.ExecuteScalar(select);
                // A non-null scalar means the LockUuid already exists. For example, an existing
                // row with Status 1 gets LockDate and ConfirmDate set to GETDATE() and Upload
                // reset to 0. An existing row with any Status other than 1 or 2 has nothing
                // written, but the transaction still commits and false is returned.
                if (iExecRet != null)
                {
                    if (model.Status == 1)
                    {
                        re = DBAccessor.ExecuteNonQuery(sql_lock) > 0;
                    }
                    if (model.Status == 2)
                    {
                        re = DBAccessor.ExecuteNonQuery(sql_unlock) > 0;
                    }
                }
                else
                {
                    re = DBAccessor.ExecuteNonQuery(sqlInsert) > 0;
                }
                DBAccessor.CommitTransaction();
                return re;
            }
            catch (Exception)
            {
                DBAccessor.RollbackTransaction();
                return false;
            }
        }

        public bool UpdateUploadStatus(List<long> autoIds, int status)
        {
            // A null or empty list returns false without touching the database. The ids are joined
            // with commas, so [3, 7] gives "in(3,7)". The result is true when at least one row
            // changed.
            if (autoIds == null || autoIds.Count == 0) return false;
            string sql = string.Format("update Park_LockCar set Upload={0} where AutoId in({1})", status, string.Join(",", autoIds));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
    }
}
