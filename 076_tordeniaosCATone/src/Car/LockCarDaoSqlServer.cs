/*
 * Stores car lock records in the Cat_LockCar table and later moves them to Cat_LockCarHistory.
 * Each query passes this object as the row processor, so every result row is mapped by
 * ProcessResultSet. Calls that take parameters follow the same sequence on the shared DBAccessor:
 * CreateParameters with a count, AddParameters by index, execute, then ClearParameters. A record's
 * status moves from CheckState to LockState while it stays in the active table. Either unlock
 * status copies the row into the history table, deletes it from the active table, and then stamps
 * the history copy.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// Data access for lock records, and also the mapper that turns each DataRow returned by
    /// DBAccessor.Query into a LockCarModel.
    /// </summary>
    public class LockCarDaoSqlServer : DaoBase, LockCarDao, DBResultSetProcessor
    {
        /// <summary>
        /// This column list and the one in SQL_GET_HISTORY are identical and in the same order.
        /// GetLockCar depends on that when it joins the two queries with UNION ALL.
        /// </summary>
        protected const string SQL_GET = @"
                SELECT AutoID,AreaID,LicensePlate,UserID,LockDate,ConfirmDate,UnlockDate,Status
                  FROM Cat_LockCar";

        protected const string SQL_GET_HISTORY = @"
                SELECT AutoID,AreaID,LicensePlate,UserID,LockDate,ConfirmDate,UnlockDate,Status
                  FROM Cat_LockCarHistory";

        protected const string SQL_INSERT = @"
            INSERT INTO Cat_LockCar
                       (AreaID,LicensePlate,UserID,LockDate,ConfirmDate,UnlockDate,Status)
                 VALUES
                       (@AreaID,@LicensePlate,@UserID,@LockDate,@ConfirmDate,@UnlockDate,@Status)";

        /// <summary>
        /// Only the INSERT head and its column list. The unlock branches append SQL_GET and a WHERE
        /// clause to make an INSERT ... SELECT, so this column order must match SQL_GET's select
        /// list one for one, AutoID included.
        /// </summary>
        protected const string SQL_INSERT_HISTORY = @"
            INSERT INTO Cat_LockCarHistory
                       (AutoID,AreaID,LicensePlate,UserID,LockDate,ConfirmDate,UnlockDate,Status)";


        /// <summary>
        /// 结果集处理器。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Nullable columns that hold DBNull are skipped, so those properties keep the model's
            // default values.
            LockCarModel result = new LockCarModel();

            // AutoID, LicensePlate and Status are converted without a DBNull check, so these
            // columns are expected to hold values. Convert.ToString turns DBNull into an empty
            // string.
            result.AutoID = Convert.ToInt64(row["AutoID"]);
            if (row["AreaID"] != DBNull.Value)
            {
                result.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            result.LicensePlate = Convert.ToString(row["LicensePlate"]);
            if (row["UserID"] != DBNull.Value)
            {
                result.UserID = Convert.ToInt32(row["UserID"]);
            }
            if (row["LockDate"] != DBNull.Value)
            {
                result.LockDate = Convert.ToDateTime(row["LockDate"]);
            }
            if (row["ConfirmDate"] != DBNull.Value)
            {
                result.ConfirmDate = Convert.ToDateTime(row["ConfirmDate"]);
            }
            if (row["UnlockDate"] != DBNull.Value)
            {
                result.UnlockDate = Convert.ToDateTime(row["UnlockDate"]);
            }
            // The stored integer is cast directly to the enum. A number with no matching
            // LockCarStatus member is kept as a bare value.
            result.Status = (LockCarStatus)Convert.ToInt32(row["Status"]);

            return result;
        }

        /// <summary>
        /// 获取锁车记录。
        /// </summary>
        /// <param name="autoId">自增长ID。</param>
        /// <returns></returns>
        public LockCarModel GetLockCar(Int64 autoId)
        {
            // Format index {2} is used twice, so the same id filters both the active and the
            // history table. For example, autoId 42 gives "... FROM Cat_LockCar WHERE AutoID=42
            // UNION ALL ... FROM Cat_LockCarHistory WHERE AutoID=42". A record can therefore be
            // found both before and after an unlock archives it.
            String sql = string.Format("{0} WHERE AutoID={2} UNION ALL {1} WHERE AutoID={2}", SQL_GET, SQL_GET_HISTORY, autoId);
            List<LockCarModel> ret = DBAccessor.Query<LockCarModel>(sql, this, 0);

            // Returns null when there is no result. Otherwise the first row is returned, whichever
            // table it came from.
            return (ret == null || ret.Count == 0) ? null : ret[0];
        }
        /// <summary>
        /// 获取最新的车牌锁车记录。
        /// </summary>
        /// <param name="licensePlate">车牌。</param>
        /// <returns></returns>
        public LockCarModel GetCurrLockCar(String licensePlate)
        {
            // ToString("D") writes the enum's numeric value, so the filter compares Status against
            // integers. Only CheckState and LockState rows count as current. The query has no
            // ORDER BY, so when several rows match, the database decides which one comes first.
            String sql = string.Format("{0} WHERE (Status={1} OR Status={2}) AND LicensePlate = @LicensePlate"
                , SQL_GET, LockCarStatus.CheckState.ToString("D"), LockCarStatus.LockState.ToString("D"));
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@LicensePlate", licensePlate);
            List<LockCarModel> ret = DBAccessor.Query<LockCarModel>(sql, this, 0);
            DBAccessor.ClearParameters();

            return (ret == null || ret.Count == 0) ? null : ret[0];
        }

        /// <summary>
        /// 添加锁车记录。
        /// </summary>
        /// <param name="model">注册信息实体。</param>
        /// <returns></returns>
        public Int64 AddLockCar(LockCarModel model)
        {
            // A date is passed only when DateUtil.IsEmpty does not report it empty. Otherwise the
            // parameter is given null.
            object confirmDate = null, unlockDate = null;
            if (!DateUtil.IsEmpty(model.ConfirmDate))
            {
                confirmDate = model.ConfirmDate;
            }
            if (!DateUtil.IsEmpty(model.UnlockDate))
            {
                unlockDate = model.UnlockDate;
            }

            // Seven slots, indexes 0 to 6. They line up with the seven placeholders in SQL_INSERT.
            DBAccessor.CreateParameters(7);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(2, "@UserID", model.UserID);
            DBAccessor.AddParameters(3, "@LockDate", model.LockDate);
            DBAccessor.AddParameters(4, "@ConfirmDate", confirmDate);
            DBAccessor.AddParameters(5, "@UnlockDate", unlockDate);
            DBAccessor.AddParameters(6, "@Status", (Int32)model.Status);
            // The identity value is written back into the caller's model as well as being
            // returned.
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();
            
            return model.AutoID;
        }

        /// <summary>
        /// 修改锁车记录的锁车状态。
        /// </summary>
        /// <param name="autoId">自增长ID。</param>
        /// <param name="status">锁车状态。</param>
        /// <returns></returns>
        public virtual int UpdateLockCarStatus(Int64 autoId, LockCarStatus status)
        {
            int ret = 0;

            // Each status stamps a different date column with the time rendered by
            // GetFieldValueSql(DateTime.Now). CheckState sets LockDate and LockState sets
            // ConfirmDate. Both unlock statuses archive the row.
            switch (status)
            {
                case LockCarStatus.CheckState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"
                        UPDATE Cat_LockCar SET Status={1},LockDate={2} WHERE AutoID={0};"
                        , autoId, status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                case LockCarStatus.LockState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"
                        UPDATE Cat_LockCar SET Status={1},ConfirmDate={2} WHERE AutoID={0};"
                        , autoId, status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                case LockCarStatus.UnlockState:
                    // Runs as one batch of three statements, and the order matters. The row is
                    // copied to the history table first, because the delete would leave nothing to
                    // copy. The final UPDATE targets the history table because the active row is
                    // gone by then.
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE AutoID={2};
                        DELETE FROM Cat_LockCar WHERE AutoID={2};
                        UPDATE Cat_LockCarHistory SET Status={3},UnlockDate={4} WHERE AutoID={2};"
                        , SQL_INSERT_HISTORY, SQL_GET, autoId, status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                // Archives the row the same way as UnlockState, but stamps ConfirmDate instead of
                // UnlockDate.
                case LockCarStatus.AutoUnlockState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE AutoID={2};
                        DELETE FROM Cat_LockCar WHERE AutoID={2};
                        UPDATE Cat_LockCarHistory SET Status={3},ConfirmDate={4} WHERE AutoID={2};"
                        , SQL_INSERT_HISTORY, SQL_GET, autoId, status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                default:
                    // Any other status throws before any SQL runs.
                    throw new ArgumentOutOfRangeException("status", status, null);
            }

            return ret;
        }

        /// <summary>
        /// 修改锁车记录的锁车状态。如果是解锁，则将该记录导入历史记录表并从原记录表中删除。
        /// </summary>
        /// <param name="licensePlate">车牌号。</param>
        /// <param name="status">锁车状态。</param>
        /// <returns></returns>
        public virtual int UpdateLockCarStatus(String licensePlate, LockCarStatus status)
        {
            // Filters by plate rather than id, so every active row with this plate is affected.
            // The one @LicensePlate parameter serves all statements in the batch.
            int ret = 0;
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@LicensePlate", licensePlate);
            switch (status)
            {
                case LockCarStatus.CheckState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Cat_LockCar SET Status={0},LockDate={1} WHERE LicensePlate=@LicensePlate;"
                        , status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                case LockCarStatus.LockState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Cat_LockCar SET Status={0},ConfirmDate={1} WHERE LicensePlate=@LicensePlate;"
                        , status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                case LockCarStatus.UnlockState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE LicensePlate=@LicensePlate;
                        DELETE FROM Cat_LockCar WHERE LicensePlate=@LicensePlate;
                        UPDATE Cat_LockCarHistory SET Status={2},UnlockDate={3} WHERE LicensePlate=@LicensePlate;"
                        , SQL_INSERT_HISTORY, SQL_GET, status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    // Same three-step archive as the id overload. The INSERT ... SELECT copies
                    // every active row for the plate.
                    break;
                case LockCarStatus.AutoUnlockState:
                    ret = DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE LicensePlate=@LicensePlate;
                        DELETE FROM Cat_LockCar WHERE LicensePlate=@LicensePlate;
                        UPDATE Cat_LockCarHistory SET Status={2},ConfirmDate={3} WHERE LicensePlate=@LicensePlate;"
                        , SQL_INSERT_HISTORY, SQL_GET, status.ToString("D"), GetFieldValueSql(DateTime.Now)));
                    break;
                default:
                    // Parameters are cleared before throwing, so the shared accessor does not keep
                    // the plate parameter for its next call.
                    DBAccessor.ClearParameters();
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
            DBAccessor.ClearParameters();

            return ret;
        }
    }
}
