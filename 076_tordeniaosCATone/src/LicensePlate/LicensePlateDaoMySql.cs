/*
 * Runs the MySQL versions of the four writes that the SQL Server DAO sends as multi-statement
 * batches or as IF NOT EXISTS. Here each statement is executed separately, and the existence check
 * is a count followed by an insert. Every other query is inherited unchanged. Each method returns
 * the sum of the row counts reported by its statements.
 */
using System;
namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// MySql平台下的车牌Dao
    /// 因为SQL语句的差异, 以下方法需要重写
    /// BindLicensePlate
    /// SetDefaultLicensePlate
    /// AddHistoryLP
    /// SetDefaultHistoryLP
    /// </summary>
    public class LicensePlateDaoMySql : LicensePlateDaoSqlServer
    {
        #region 重写的方法
        public override int BindLicensePlate(string openID, string licensePlate, string licenseColor, bool isDefault = false)
        {
            int result = 0;
            // The same timestamp is used for clearing the old default and inserting the new row.
            string sqlDate = GetFieldValueSql(DateTime.Now);

            string sql = string.Empty;
            if (isDefault)
            {
                // The old default is cleared before the insert, so that the new row becomes the
                // only default.
                sql = string.Format("UPDATE Pay_LicensePlate SET IsDefault=0, LMDateTime={1} WHERE OpenID='{0}' AND IsDefault=1",
                    GetFieldValueSql(openID), sqlDate);
                result += DBAccessor.ExecuteNonQuery(sql);
            }

            sql = string.Format("INSERT INTO Pay_LicensePlate(OpenID,LicensePlate,IsDefault,CDateTime,LicenseColor) VALUES('{0}', '{1}', {2}, {3},'{4}')",
                GetFieldValueSql(openID),
                GetFieldValueSql(licensePlate),
                isDefault ? 1 : 0, sqlDate, GetFieldValueSql(licenseColor));
            // Example: clearing one previous default and inserting the plate returns 1 + 1 = 2.
            result += DBAccessor.ExecuteNonQuery(sql);

            return result;
        }

        public override int SetDefaultLicensePlate(string openID, string licensePlate)
        {
            string sqlDate = GetFieldValueSql(DateTime.Now);
            int result = DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_LicensePlate SET IsDefault=0, LMDateTime={1} WHERE OpenID='{0}' AND IsDefault=1",
                GetFieldValueSql(openID), sqlDate));
            // If the plate does not exist for this user, only the clear takes effect, and the user
            // is left without a default.
            result += DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_LicensePlate SET IsDefault=1, LMDateTime={2} WHERE OpenID='{0}' AND LicensePlate='{1}'",
                    GetFieldValueSql(openID),
                    GetFieldValueSql(licensePlate),
                    sqlDate));

            return result;

        }

        public override int AddHistoryLP(string openID, string licensePlate)
        {
            int result = 0;

            string sql = string.Format("SELECT COUNT(LicensePlate) FROM Cat_HistoryLP WHERE OpenID='{0}' AND LicensePlate='{1}'",
                GetFieldValueSql(openID), GetFieldValueSql(licensePlate));
            var obj = DBAccessor.ExecuteScalar(sql);
            // A null, DBNull or zero count all mean the plate is not recorded yet, so it is
            // inserted with IsDefault 0.
            if (obj == null || (obj == DBNull.Value) || Convert.ToInt32(obj) == 0)
            {
                sql = string.Format("INSERT INTO Cat_HistoryLP(OpenID,LicensePlate,IsDefault,CDateTime) VALUES('{0}', '{1}', {2},{3})",
                    GetFieldValueSql(openID),
                    GetFieldValueSql(licensePlate),
                    0,
                    GetFieldValueSql(DateTime.Now));
                // The result stays 0 when the plate already exists.
                result = DBAccessor.ExecuteNonQuery(sql);
            }

            return result;
        }

        public override int SetDefaultHistoryLP(string openID, string licensePlate)
        {
            string sqlDate = GetFieldValueSql(DateTime.Now);
            int result = DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_HistoryLP SET IsDefault=0, LMDateTime={1} WHERE OpenID='{0}' AND IsDefault=1",
                GetFieldValueSql(openID), sqlDate));

            // As with the main table: the old default is cleared first, and the result is cleared
            // rows plus set rows.
            result += DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_HistoryLP SET IsDefault=1, LMDateTime={2} WHERE OpenID='{0}' AND LicensePlate='{1}'",
                GetFieldValueSql(openID),
                GetFieldValueSql(licensePlate),
                sqlDate));

            return result;
        }
        #endregion
    }
}
