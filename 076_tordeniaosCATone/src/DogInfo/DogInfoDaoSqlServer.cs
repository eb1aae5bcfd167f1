/*
 * Stores and queries SQL Server rows of the Cat_DogInfo table, which pair an area with a hardware
 * serial number and hold expiry and reminder settings. Reads go through SQL_GET, which left-joins
 * Cat_AreaParams for the area name. Each result row is turned into a DogInfoModel by
 * ProcessResultSet, which this object supplies to DBAccessor as the row processor. Inserts and
 * full updates use named parameters on the shared DBAccessor and clear them afterwards. Lookups,
 * deletes and the expiry update build their SQL text by formatting values in, passing strings and
 * dates through GetFieldValueSql first.
 */
using System;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.CATone.DogInfo
{
    public class DogInfoDaoSqlServer : DaoBase, DogInfoDao, DBResultSetProcessor
    {
        # region SQL

        /// <summary>
        /// The left join keeps dogs whose area has no Cat_AreaParams row; their AreaName comes back
        /// null.
        /// </summary>
        protected const string SQL_GET = @"
                SELECT a.AutoID,a.AreaID,a.HardSerialNumber,a.PValid,a.PExpiryDate,a.NoticeMobile,a.ReminderTime,a.ReminderInterval,a.Remark
                       ,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime
                       ,b.AreaName
                  FROM Cat_DogInfo a left join Cat_AreaParams b on a.AreaID=b.AreaID";
        /// <summary>
        /// This outer select is applied to SQL_GET wrapped as a derived table. It names columns
        /// without the a. and b. prefixes because the derived table exposes them unqualified. Rows
        /// are numbered by expiry date, then area name, then serial number.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY PExpiryDate,AreaName,HardSerialNumber)) AS RowNum,AutoID,AreaID,HardSerialNumber,PValid,PExpiryDate,NoticeMobile,ReminderTime,ReminderInterval,Remark
                        ,CUserID,CDateTime,LMUserID,LMDateTime
                        ,AreaName";

        /// <summary>
        /// Column and parameter order matches the twelve slots filled by AddDogInfo.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_DogInfo
                       (AreaID,HardSerialNumber,PValid,PExpiryDate,NoticeMobile,ReminderTime,ReminderInterval,Remark,CUserID,CDateTime,LMUserID,LMDateTime)
                 VALUES
                       (@AreaID,@HardSerialNumber,@PValid,@PExpiryDate,@NoticeMobile,@ReminderTime,@ReminderInterval,@Remark,@CUserID,@CDateTime,@LMUserID,@LMDateTime)";

        /// <summary>
        /// CUserID and CDateTime are left untouched, so the creation stamp survives edits.
        /// </summary>
        private const string SQL_UPDATE = @"
            UPDATE Cat_DogInfo SET AreaID=@AreaID,HardSerialNumber=@HardSerialNumber,PValid=@PValid,PExpiryDate=@PExpiryDate,NoticeMobile=@NoticeMobile,ReminderTime=@ReminderTime
                         ,ReminderInterval=@ReminderInterval,Remark=@Remark,LMUserID=@LMUserID,LMDateTime=@LMDateTime
                   WHERE AutoID=@AutoID";
        
        # endregion

        /// <summary>
        /// Columns that may be null are copied only when present, so the model keeps its own
        /// defaults for them. AutoID is read unconditionally. AreaName and HardSerialNumber go
        /// through Convert.ToString, which turns a database null into an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            DogInfoModel info = new DogInfoModel();
            info.AutoID = Convert.ToInt64(row["AutoID"]);
            if (row["AreaID"] != DBNull.Value)
            {
                info.AreaID = System.Convert.ToInt32(row["AreaID"]);
            }
            info.AreaName = System.Convert.ToString(row["AreaName"]);
            info.HardSerialNumber = Convert.ToString(row["HardSerialNumber"]);
            if (row["PValid"] != DBNull.Value)
            {
                info.PValid = System.Convert.ToBoolean(row["PValid"]);
            }
            if (row["PExpiryDate"] != DBNull.Value)
            {
                info.PExpiryDate = Convert.ToDateTime(row["PExpiryDate"]);
            }
            if (row["NoticeMobile"] != DBNull.Value)
            {
                info.NoticeMobile = Convert.ToString(row["NoticeMobile"]);
            }
            if (row["ReminderTime"] != DBNull.Value)
            {
                info.ReminderTime = Convert.ToInt32(row["ReminderTime"]);
            }
            if (row["ReminderInterval"] != DBNull.Value)
            {
                info.ReminderInterval = Convert.ToInt32(row["ReminderInterval"]);
            }
            if (row["Remark"] != DBNull.Value)
            {
                info.Remark = Convert.ToString(row["Remark"]);
            }
            if (row["CUserID"] != DBNull.Value)
            {
                info.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (row["CDateTime"] != DBNull.Value)
            {
                info.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (row["LMUserID"] != DBNull.Value)
            {
                info.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (row["LMDateTime"] != DBNull.Value)
            {
                info.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return info;
        }

        public virtual bool ExistsDogInfo(string hardSerialNumber)
        {
            object result = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_DogInfo WHERE HardSerialNumber='{0}'", GetFieldValueSql(hardSerialNumber)));
            // A null or DBNull scalar counts as not found, as does a count of zero.
            return result != null && result != DBNull.Value && Convert.ToInt32(result) > 0;            
        }

        /// <summary>
        /// Excludes the row with the given AutoID, so a record being edited does not clash with its
        /// own serial number.
        /// </summary>
        public virtual bool ExistsDogInfo(long autoId, string hardSerialNumber)
        {
            object result = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_DogInfo WHERE HardSerialNumber='{0}' and AutoID<>{1}", GetFieldValueSql(hardSerialNumber), autoId));
            return result != null && result != DBNull.Value && Convert.ToInt32(result) > 0;
        }

        public virtual DogInfoModel GetDogInfo(long autoId)
        {
            string sql = string.Format("{0} WHERE AutoID={1}", SQL_GET, autoId);
            var list = DBAccessor.Query<DogInfoModel>(sql, this);
            // No match gives null; if several rows match, only the first one returned by the query
            // is used.
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        public virtual DogInfoModel GetDogInfo(string hardSerialNumber)
        {
            string sql = string.Format("{0} WHERE HardSerialNumber='{1}'", SQL_GET, GetFieldValueSql(hardSerialNumber));
            // When more than one row carries this serial number, the first row returned wins.
            var list = DBAccessor.Query<DogInfoModel>(sql, this);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        public virtual DBQueryResult<DogInfoModel> GetDogInfoList(DogInfoModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder whereSql = new StringBuilder();
            // A null condition adds no WHERE clause, so every row is counted and listed.
            if (condition != null)
            {
                // WHERE 1=1 lets every optional filter start with AND.
                whereSql.Append(" WHERE 1=1");
                // An AreaID of -1 or lower disables the area filter, while 0 and above filter for
                // exact equality.
                if (condition.AreaID > -1)
                {
                    whereSql.Append(" AND a.AreaID=").Append(condition.AreaID);
                }
                if (!string.IsNullOrEmpty(condition.AreaName))
                {
                    // Text filters match anywhere in the column, wrapping the value returned by
                    // GetFieldValueSql in % signs inside quotes.
                    whereSql.Append(" AND b.AreaName like '%").Append(GetFieldValueSql(condition.AreaName)).Append("%'");
                }
                if (!string.IsNullOrEmpty(condition.HardSerialNumber))
                {
                    whereSql.Append(" AND a.HardSerialNumber like '%").Append(GetFieldValueSql(condition.HardSerialNumber)).Append("%'");
                }
                if (!string.IsNullOrEmpty(condition.NoticeMobile))
                {
                    whereSql.Append(" AND a.NoticeMobile like '%").Append(GetFieldValueSql(condition.NoticeMobile)).Append("%'");
                }
                // Date bounds are inclusive on both ends. The format string adds no quotes here,
                // so the whole literal comes from GetFieldValueSql.
                if (condition.PExpiryDateStart.HasValue)
                {
                    whereSql.Append(string.Format(" AND a.PExpiryDate>={0}", GetFieldValueSql(condition.PExpiryDateStart.Value)));
                }
                if (condition.PExpiryDateEnd.HasValue)
                {
                    whereSql.Append(string.Format(" AND a.PExpiryDate<={0}", GetFieldValueSql(condition.PExpiryDateEnd.Value)));
                }
                if (condition.CreateDateStart.HasValue)
                {
                    whereSql.Append(string.Format(" AND a.CDateTime>={0}", GetFieldValueSql(condition.CreateDateStart.Value)));
                }
                if (condition.CreateDateEnd.HasValue)
                {
                    whereSql.Append(string.Format(" AND a.CDateTime<={0}", GetFieldValueSql(condition.CreateDateEnd.Value)));
                }
            }
            // The count uses the same join and filters as the list, so both agree on the number of
            // matching rows.
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_DogInfo a left join Cat_AreaParams b on a.AreaID=b.AreaID {0}", whereSql.ToString());
            // With only AreaID 3 set, the list SQL is the row-numbered select over (SQL_GET WHERE
            // 1=1 AND a.AreaID=3) AS tempCat_DogInfo.
            string sqlGetList = string.Format("{0} FROM ({1} {2}) AS tempCat_DogInfo", SQL_GET_WITH_ROWNUM, SQL_GET, whereSql.ToString());
            // queryFormat may be null. Both SQL texts are handed to QueryWithFormat together with
            // this object as the row processor.
            return DBAccessor.QueryWithFormat<DogInfoModel>(sqlCount, sqlGetList, this, queryFormat);
        }
        
        public virtual int AddDogInfo(DogInfoModel model)
        {
            // A missing creation time defaults to now, and a missing update time copies the
            // creation time, so a new row starts with both stamps equal.
            if (DateUtil.IsEmpty(model.CreateDate))
            {
                model.CreateDate = DateTime.Now;
            }
            if (DateUtil.IsEmpty(model.UpdateDate))
            {
                model.UpdateDate = model.CreateDate;
            }
            // The count 12 and the indices 0 to 11 must match the placeholders in SQL_INSERT;
            // adding a column means changing all three.
            DBAccessor.CreateParameters(12);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@HardSerialNumber", model.HardSerialNumber);
            DBAccessor.AddParameters(2, "@PValid", model.PValid);
            DBAccessor.AddParameters(3, "@PExpiryDate", model.PExpiryDate);
            DBAccessor.AddParameters(4, "@NoticeMobile", model.NoticeMobile);
            DBAccessor.AddParameters(5, "@ReminderTime", model.ReminderTime);
            DBAccessor.AddParameters(6, "@ReminderInterval", model.ReminderInterval);
            DBAccessor.AddParameters(7, "@Remark", model.Remark);
            DBAccessor.AddParameters(8, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(9, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(10, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(11, "@LMDateTime", model.UpdateDate);
            try
            {
                return DBAccessor.ExecuteNonQuery(SQL_INSERT);
            }
            finally
            {
                // Parameters are cleared even when the insert throws, so they do not carry over to
                // the next command on the shared DBAccessor.
                DBAccessor.ClearParameters();
            }
        }

        public virtual int UpdateDogInfo(DogInfoModel model)
        {
            // The update time is always replaced with the application clock, whatever the caller
            // set.
            model.UpdateDate = DateTime.Now;
            // There are eleven parameters: the ten SET values plus @AutoID for the WHERE clause.
            DBAccessor.CreateParameters(11);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@HardSerialNumber", model.HardSerialNumber);
            DBAccessor.AddParameters(2, "@PValid", model.PValid);
            DBAccessor.AddParameters(3, "@PExpiryDate", model.PExpiryDate);
            DBAccessor.AddParameters(4, "@NoticeMobile", model.NoticeMobile);
            DBAccessor.AddParameters(5, "@ReminderTime", model.ReminderTime);
            DBAccessor.AddParameters(6, "@ReminderInterval", model.ReminderInterval);
            DBAccessor.AddParameters(7, "@Remark", model.Remark);
            DBAccessor.AddParameters(8, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(9, "@LMDateTime", model.UpdateDate);
            DBAccessor.AddParameters(10, "@AutoID", model.AutoID);
            try
            {
                return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            }
            finally
            {
                // Parameters are cleared even when the update throws, so they do not carry over to
                // the next command on the shared DBAccessor.
                DBAccessor.ClearParameters();
            }
        }

        public virtual int DeleteExpireDogInfo()
        {
            // Deletes rows whose expiry is strictly before the current application time. Rows with
            // a null PExpiryDate never match the comparison.
            string sql = string.Format("DELETE FROM Cat_DogInfo WHERE PExpiryDate<{0}", GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public virtual int DeleteDogInfo(long autoId)
        {
            string sql = string.Format("DELETE FROM Cat_DogInfo WHERE AutoID={0}", autoId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public virtual int UpdateParkExpiryDate(long autoId, DateTime expiryDate, int operId)
        {
            // The placeholders are used out of order: {0} is the AutoID in WHERE, {1} the new
            // expiry and {2} the operator. LMDateTime comes from the database server clock via
            // GETDATE(), unlike UpdateDogInfo, which uses DateTime.Now.
            string sql = string.Format("UPDATE Cat_DogInfo SET PExpiryDate={1},LMUserID={2},LMDateTime=GETDATE() WHERE AutoID={0}", autoId, GetFieldValueSql(expiryDate), operId);
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
