/*
 * Reads, pages, inserts and deletes rows of Cat_DogDelay, joining the dog info and area tables for
 * reads. GetDogDelayList builds a WHERE clause from the filled-in fields of a condition model. It
 * uses that clause twice, in a count query and inside SQL_GET wrapped by SQL_GET_WITH_ROWNUM, and
 * hands both queries to DBAccessor.QueryWithFormat, which calls back ProcessResultSet for each row
 * to build a DogDelayModel. AddDogDelay fills DBAccessor's shared parameter slots, runs SQL_INSERT
 * and clears the slots in a finally block. DeleteDogDelay removes rows by dog id.
 */
using System;
using System.Data;
using tordenia.os.Util;
using System.Text;

namespace tordenia.os.CATone.DogInfo
{
    public class DogDelayDaoSqlServer : DaoBase,DogDelayDao,DBResultSetProcessor
    {
        /// <summary>
        /// 获取 DogDelay
        /// </summary>
        protected const string SQL_GET = @"
                SELECT a.AutoID,a.DogID,a.PExpiryDateBefore,a.PExpiryDateAfter,a.CUserID,a.CDateTime
                       ,b.AreaID,b.HardSerialNumber
                       ,c.AreaName
                  FROM Cat_DogDelay a left join Cat_DogInfo b on a.DogID=b.AutoID left join Cat_AreaParams c on c.AreaID=b.AreaID";


        /// <summary>
        /// Adds a RowNum column that numbers rows by AreaName, then HardSerialNumber, and reads the
        /// other columns by bare name from the derived table. It has no FROM of its own until
        /// GetDogDelayList appends the wrapped SQL_GET.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY AreaName,HardSerialNumber)) AS RowNum,AutoID,DogID,PExpiryDateBefore,PExpiryDateAfter,CUserID,CDateTime
                        ,AreaID,HardSerialNumber
                        ,AreaName";



        /// <summary>
        /// 添加DogDelay
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_DogDelay
                       (DogID,PExpiryDateBefore,PExpiryDateAfter,CUserID,CDateTime)
                 VALUES
                       (@DogID,@PExpiryDateBefore,@PExpiryDateAfter,@CUserID,@CDateTime)";
        
        /// <summary>
        /// AutoID is converted unconditionally, so that column must not be DBNull. Nullable columns
        /// are assigned only when present, leaving the model's defaults otherwise. AreaName and
        /// HardSerialNumber go through Convert.ToString, which turns DBNull into an empty string.
        /// </summary>
        public Object ProcessResultSet(DataRow row)
        {
            var model = new DogDelayModel();
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            if (row["DogID"] != DBNull.Value)
            {
                model.DogID = Convert.ToInt64(row["DogID"]);
            }
            if (row["AreaID"] != DBNull.Value)
            {
                model.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            model.AreaName = Convert.ToString(row["AreaName"]);
            model.HardSerialNumber = Convert.ToString(row["HardSerialNumber"]);
            if (row["PExpiryDateBefore"] != DBNull.Value)
            {
                model.PExpiryDateBefore = Convert.ToDateTime(row["PExpiryDateBefore"]);
            }
            if (row["PExpiryDateAfter"] != DBNull.Value)
            {
                model.PExpiryDateAfter = Convert.ToDateTime(row["PExpiryDateAfter"]);
            }
            if (row["CUserID"] != DBNull.Value)
            {
                // CUserID maps to CreateOperID and CDateTime maps to CreateDate, the same columns
                // SQL_INSERT writes.
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (row["CDateTime"] != DBNull.Value)
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }

        /// <summary>
        /// With a null condition no filter is added, and the count comes from Cat_DogDelay alone.
        /// Otherwise the same WHERE text is applied to both the joined count and the inner query,
        /// so the total matches the filtered rows.
        /// </summary>
        public virtual DBQueryResult<DogDelayModel> GetDogDelayList(DogDelayModel condition,DBQueryFormat queryFormat=null)
        {
            StringBuilder where = new StringBuilder();
            string countSql = null;
            if (condition != null)
            {
                where.Append(" WHERE 1=1");
                // An AreaID of -1 or below means no area filter; 0 and above filters c.AreaID
                // exactly.
                if (condition.AreaID > -1)
                {
                    where.Append(" AND c.AreaID=").Append(condition.AreaID);
                }

                // Text filters are substring matches; each value passes through GetFieldValueSql
                // before it is placed inside the quoted LIKE pattern.
                if (!string.IsNullOrEmpty(condition.AreaName))
                {
                    where.Append(" AND c.AreaName like '%").Append(GetFieldValueSql(condition.AreaName)).Append("%'");
                }

                if (!string.IsNullOrEmpty(condition.HardSerialNumber))
                {
                    where.Append(" AND b.HardSerialNumber like '%").Append(GetFieldValueSql(condition.HardSerialNumber)).Append("%'");
                }

                if (!string.IsNullOrEmpty(condition.NoticeMobile))
                {
                    where.Append(" AND b.NoticeMobile like '%").Append(GetFieldValueSql(condition.NoticeMobile)).Append("%'");
                }
                               

                // Both date bounds are inclusive, and either one may be given alone to leave the
                // range open on one side.
                if (condition.CreateDateStart.HasValue)
                {
                    where.Append(string.Format(" AND a.CDateTime>={0}", GetFieldValueSql(condition.CreateDateStart.Value)));
                }
                if (condition.CreateDateEnd.HasValue)
                {
                    where.Append(string.Format(" AND a.CDateTime<={0}", GetFieldValueSql(condition.CreateDateEnd.Value)));
                }
                countSql = string.Format(@"SELECT COUNT(1) AS rownum FROM Cat_DogDelay a left join Cat_DogInfo b on a.DogID=b.AutoID left join Cat_AreaParams c on c.AreaID=b.AreaID {0}", where.ToString());
            }
            else
            {
                countSql = "SELECT COUNT(1) AS rownum FROM Cat_DogDelay";
            }
            // Example: with AreaID 3, the query becomes SQL_GET_WITH_ROWNUM + " FROM (" + SQL_GET
            // + " WHERE 1=1 AND c.AreaID=3) AS tempCat_DogDelay".
            string preQueryString = string.Format("{0} FROM ({1} {2}) AS tempCat_DogDelay", SQL_GET_WITH_ROWNUM, SQL_GET, where.ToString());
            return DBAccessor.QueryWithFormat<DogDelayModel>(countSql, preQueryString, this, queryFormat);
        }



        /// <summary>
        /// A CreateDate that DateUtil.IsEmpty reports as empty is replaced with the current local
        /// time before the insert. The method returns what ExecuteNonQuery returns.
        /// </summary>
        public virtual int AddDogDelay(DogDelayModel model)
        {
            if (DateUtil.IsEmpty(model.CreateDate))
            {
                model.CreateDate = System.DateTime.Now;
            }
            // The parameters live on the shared DBAccessor, so the finally block clears them even
            // when the insert throws; otherwise their values would carry over into the next
            // command.
            DBAccessor.CreateParameters(6);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@DogID", model.DogID);
            DBAccessor.AddParameters(2, "@PExpiryDateBefore", model.PExpiryDateBefore);
            DBAccessor.AddParameters(3, "@PExpiryDateAfter", model.PExpiryDateAfter);
            DBAccessor.AddParameters(4, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(5, "@CDateTime", model.CreateDate);
            try
            {
                return DBAccessor.ExecuteNonQuery(SQL_INSERT);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }



        /// <summary>
        /// Deletes every delay record for the given dog, not one row by AutoID. The long id is
        /// formatted directly into the statement.
        /// </summary>
        public virtual int DeleteDogDelay(long dogId)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("delete from Cat_DogDelay where DogID={0}",dogId));
        }
    }
}
