/*
 * Moves lock-car records between states with SQL built by String.Format, overriding both
 * UpdateLockCarStatus overloads: one matches rows by AutoID, the other by LicensePlate. Locked and
 * Confirm only stamp the status and a date on the live Cat_LockCar row. Unlocked and Cancel
 * archive the row instead: they copy it into Cat_LockCarHistory, delete it from Cat_LockCar, and
 * then stamp the history copy, so these three statements must run in that order. Any other status
 * throws.
 */
using System;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public class LockCarDaoMySql : LockCarDaoSqlServer
    {
        #region ILockCarDao 成员

        /// <summary>
        /// Returns only the affected-row count of the first statement. For Unlocked and Cancel that
        /// is the count of rows copied to history, so 0 means no live row had this AutoID.
        /// </summary>
        public override int UpdateLockCarStatus(long autoId, LockCarStatus status)
        {
            int result = 0;
            switch (status)
            {
                case LockCarStatus.Locked:

                    // status.ToString("D") writes the enum's numeric value. For autoId 42 the
                    // statement reads UPDATE Cat_LockCar SET Status=<number>,LockDate=<now> WHERE
                    // AutoID=42;.
                    result = DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCar SET Status={1},LockDate={2} WHERE AutoID={0};",
                        autoId,
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                case LockCarStatus.Confirm:

                    result = DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCar SET Status={1},ConfirmDate={2} WHERE AutoID={0};",
                        autoId,
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                case LockCarStatus.Unlocked:

                    // Joins SQL_INSERT_HISTORY, SQL_GET and a WHERE on this AutoID into one
                    // statement. It runs before the delete below so that the live row still exists
                    // when it is copied.
                    result = DBAccessor.ExecuteNonQuery(String.Format("{0} {1} WHERE AutoID={2}", SQL_INSERT_HISTORY, SQL_GET, autoId));
                    DBAccessor.ExecuteNonQuery(String.Format("DELETE FROM Cat_LockCar WHERE AutoID={0};", autoId));
                    // The history row with this AutoID exists only if the copy above succeeded,
                    // and the Unlocked time goes into UnlockDate.
                    DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCarHistory SET Status={1},UnlockDate={2} WHERE AutoID={0};",
                        autoId,
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                case LockCarStatus.Cancel:

                    result = DBAccessor.ExecuteNonQuery(String.Format("{0} {1} WHERE AutoID={2}", SQL_INSERT_HISTORY, SQL_GET, autoId));
                    DBAccessor.ExecuteNonQuery(String.Format("DELETE FROM Cat_LockCar WHERE AutoID={0};", autoId));
                    // Cancel repeats the Unlocked steps but records its time in ConfirmDate rather
                    // than UnlockDate.
                    DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCarHistory SET Status={1},ConfirmDate={2} WHERE AutoID={0};",
                        autoId,
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                default:

                    // Any status other than the four handled ones ends here, and nothing has been
                    // written before the throw.
                    throw new ArgumentOutOfRangeException("status", status, null);
            }

            return result;
        }

        /// <summary>
        /// Handles states the same way as the AutoID overload, but every statement matches on
        /// LicensePlate, so it affects all live or history rows that share the plate.
        /// </summary>
        public override int UpdateLockCarStatus(string licensePlate, LockCarStatus status)
        {
            int result = 0;
            switch (status)
            {
                case LockCarStatus.Locked:

                    result = DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCar SET Status={1},LockDate={2} WHERE LicensePlate='{0}';",
                        GetFieldValueSql(licensePlate),
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                case LockCarStatus.Confirm:

                    result = DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCar SET Status={1},ConfirmDate={2} WHERE LicensePlate='{0}';",
                        GetFieldValueSql(licensePlate),
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                case LockCarStatus.Unlocked:

                    result = DBAccessor.ExecuteNonQuery(String.Format("{0} {1} WHERE LicensePlate='{2}';", SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(licensePlate)));
                    DBAccessor.ExecuteNonQuery(String.Format("DELETE FROM Cat_LockCar WHERE LicensePlate='{0}';", GetFieldValueSql(licensePlate)));
                    DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCarHistory SET Status={1},UnlockDate={2} WHERE LicensePlate='{0}';",
                        GetFieldValueSql(licensePlate),
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                case LockCarStatus.Cancel:

                    result = DBAccessor.ExecuteNonQuery(String.Format("{0} {1} WHERE LicensePlate='{2}';", SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(licensePlate)));
                    DBAccessor.ExecuteNonQuery(String.Format("DELETE FROM Cat_LockCar WHERE LicensePlate='{0}';", GetFieldValueSql(licensePlate)));
                    DBAccessor.ExecuteNonQuery(String.Format("UPDATE Cat_LockCarHistory SET Status={1},ConfirmDate={2} WHERE LicensePlate='{0}';",
                        GetFieldValueSql(licensePlate),
                        status.ToString("D"),
                        GetFieldValueSql(DateTime.Now)
                    ));
                    break;

                default:

                    throw new ArgumentOutOfRangeException("status", status, null);
            }

            return result;
        }

        #endregion
    }
}
