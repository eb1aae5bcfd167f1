/*
 * A SQL Server data-access class for payment lock records. ProcessResultSet maps one Cat_PayLock
 * row into a PayLockModel and is used through the DBResultSetProcessor interface. Lock adds a lock
 * by running the Cat_PayLock_ADD stored procedure through the shared DBAccessor parameter list,
 * then returns the new AutoID. Parameters must be created, run and read before they are cleared.
 */
using tordenia.os.Util;
using System;
using System.Data;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 支付锁数据访问实现
    /// </summary>
    public class PayLockDaoSqlServer : DaoBase, PayLockDao, DBResultSetProcessor
    {
        /// <summary>
        /// The column list matches the columns that ProcessResultSet reads by name.
        /// </summary>
        private const string SQL_GET = @"
            SELECT AutoID,AreaID,LicensePlate,OrderNo,LockTime,CDateTime
              FROM Cat_PayLock";

        private const string SQL_INSERT = @"
            INSERT INTO Cat_PayLock
                       (AreaID,LicensePlate,OrderNo,LockTime,CDateTime)
                 VALUES
                       ({0})";

        #region 数据转换

        /// <summary>
        /// AutoID, LicensePlate, OrderNo and LockTime are converted with no null check, so a DBNull
        /// in AutoID or LockTime makes Convert throw. A DBNull plate or order number comes back as
        /// an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            PayLockModel lockInfo = new PayLockModel();
            lockInfo.AutoID = Convert.ToInt64(row["AutoID"]);
            lockInfo.LicensePlate = Convert.ToString(row["LicensePlate"]);
            lockInfo.OrderNo = Convert.ToString(row["OrderNo"]);
            lockInfo.LockTime = Convert.ToDateTime(row["LockTime"]);
            // AreaID and CDateTime may be NULL in the database. When they are, the model keeps its
            // defaults instead of the conversion throwing.
            if (!DBNull.Value.Equals(row["AreaID"]))
            {
                lockInfo.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            if (!DBNull.Value.Equals(row["CDateTime"]))
            {
                lockInfo.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return lockInfo;
        }

        #endregion

        /// <summary>
        /// 加锁
        /// </summary>
        /// <param name="lockInfo"></param>
        /// <returns>插入行数</returns>
        virtual public long Lock(PayLockModel lockInfo)
        {
            // The count of 5 must match the five indexed AddParameters calls that follow.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@AutoID", DbType.Int64, ParameterDirection.Output); 
            DBAccessor.AddParameters(1, "@AreaID", lockInfo.AreaID);
            DBAccessor.AddParameters(2, "@LicensePlate", lockInfo.LicensePlate);
            DBAccessor.AddParameters(3, "@OrderNo", lockInfo.OrderNo);
            // The procedure always receives the fixed value 1 here, whatever is in lockInfo.
            DBAccessor.AddParameters(4, "@LockTimeM", 1);
            var self = DBAccessor.RunProcedure("Cat_PayLock_ADD", DBAccessor.Parameters); 
            // This reads the output @AutoID written by the procedure, so it must run before
            // ClearParameters. The result is the new row's id, not a row count.
            var result = long.Parse(DBAccessor.Parameters[0].Value.ToString());
            DBAccessor.ClearParameters();
            return result;
        }
    }
}
