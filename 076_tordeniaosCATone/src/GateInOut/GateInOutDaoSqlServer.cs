// Written for the build: the SQL Server data access GateInOutDao names (GateInOutDAOMySql derives from it), after its
// sibling AcssInOutDaoSqlServer, with the gate's own columns; values go in as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// 道闸进出场记录数据访问 (Cat_GateInOut; IOFlag 1 entry, 2 exit)
    /// </summary>
    public class GateInOutDaoSqlServer : DaoBase, GateInOutDao, DBResultSetProcessor
    {
        private const string SQL_INSERT = @"
            INSERT INTO Cat_GateInOut(AreaID,CardInId,CardNo,IODate,IOFlag,UserID,UserName,UserNo,Mobile,GateName,GateNo,OpenMode,OpenModeName)
                 VALUES(@AreaID,@CardInId,@CardNo,@IODate,@IOFlag,@UserID,@UserName,@UserNo,@Mobile,@GateName,@GateNo,@OpenMode,@OpenModeName);Select @@IDENTITY";
        /// <summary>
        /// {0} is the page size, {1} the number of rows to skip, and {2} the filter text. The
        /// filter goes into both the subquery and the outer query, so skipped rows and returned
        /// rows come from the same filtered set, newest IODate first.
        /// </summary>
        private const string SQL_GET_Page = @"
            SELECT top {0} *
              FROM Cat_GateInOut a where AutoID not in(select top {1} AutoID from Cat_GateInOut a where 1=1 {2} order by IODate desc)
            {2} order by IODate desc";
        /// <summary>
        /// The text ends with where 1=1 so that the " and ..." text from GetWhere can be appended
        /// directly.
        /// </summary>
        private const string SQL_GET_Count = @"
            SELECT count(*) FROM Cat_GateInOut a where 1=1";

        /// <summary>
        /// AutoID maps to SeqNo. Only UserID is checked for NULL; a string column read as NULL
        /// becomes an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            GateInOutModel data = new GateInOutModel();
            data.SeqNo = Convert.ToInt32(row["AutoID"]);
            data.AreaID = Convert.ToInt32(row["AreaID"]);
            data.CardInId = Convert.ToInt32(row["CardInId"]);
            data.CardNo = Convert.ToString(row["CardNo"]);
            data.IODate = Convert.ToDateTime(row["IODate"]);
            data.IOFlag = Convert.ToInt32(row["IOFlag"]);
            if (DBNull.Value != row["UserID"])
                data.UserID = Convert.ToInt32(row["UserID"]);
            data.UserName = Convert.ToString(row["UserName"]);
            data.UserNo = Convert.ToString(row["UserNo"]);
            data.Mobile = Convert.ToString(row["Mobile"]);
            data.GateName = Convert.ToString(row["GateName"]);
            data.GateNo = Convert.ToString(row["GateNo"]);
            data.OpenMode = Convert.ToString(row["OpenMode"]);
            data.OpenModeName = Convert.ToString(row["OpenModeName"]);
            return data;
        }

        /// <summary>
        /// pageNo starts at 1: rowCount 20 and pageNo 3 give rows 41 to 60, newest first.
        /// </summary>
        public virtual List<GateInOutModel> GetList(GateInOutCondition condition, int rowCount, int pageNo)
        {
            // GetWhere registers its filter values as conditions before the query runs. With
            // pageNo 1 the skip is 0, so the subquery excludes nothing.
            string sql = string.Format(SQL_GET_Page, rowCount, (pageNo - 1) * rowCount, GetWhere(condition));
            return DBAccessor.Query<GateInOutModel>(sql, this, 0);
        }

        public GateInOutModel Get(int autoId)
        {
            DBAccessor.AddCondition("@AutoID", autoId);
            // Returns null when no row has this AutoID.
            List<GateInOutModel> data = DBAccessor.Query<GateInOutModel>("select top 1 * from Cat_GateInOut where AutoID=@AutoID", this, 0);
            return data.FirstOrDefault();
        }

        public int GetListCount(GateInOutCondition condition)
        {
            // GetWhere runs as an argument, so its conditions are registered before ExecuteScalar.
            // The parameters are cleared afterwards.
            object objCount = DBAccessor.ExecuteScalar(SQL_GET_Count + GetWhere(condition));
            DBAccessor.ClearParameters();
            // A NULL scalar counts as zero rows.
            if (objCount == null || objCount == DBNull.Value)
                return 0;
            return Convert.ToInt32(objCount);
        }

        public int Add(GateInOutModel model)
        {
            // These are positional parameters: thirteen slots filled by index 0 to 12, matching
            // the names in SQL_INSERT.
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@CardInId", model.CardInId);
            // A null string is sent as DBNull.Value, so the column stores NULL. The other fields
            // are sent as they are.
            DBAccessor.AddParameters(2, "@CardNo", (object)model.CardNo ?? DBNull.Value);
            DBAccessor.AddParameters(3, "@IODate", model.IODate);
            DBAccessor.AddParameters(4, "@IOFlag", model.IOFlag);
            DBAccessor.AddParameters(5, "@UserID", model.UserID);
            DBAccessor.AddParameters(6, "@UserName", (object)model.UserName ?? DBNull.Value);
            DBAccessor.AddParameters(7, "@UserNo", (object)model.UserNo ?? DBNull.Value);
            DBAccessor.AddParameters(8, "@Mobile", (object)model.Mobile ?? DBNull.Value);
            DBAccessor.AddParameters(9, "@GateName", (object)model.GateName ?? DBNull.Value);
            DBAccessor.AddParameters(10, "@GateNo", (object)model.GateNo ?? DBNull.Value);
            DBAccessor.AddParameters(11, "@OpenMode", (object)model.OpenMode ?? DBNull.Value);
            DBAccessor.AddParameters(12, "@OpenModeName", (object)model.OpenModeName ?? DBNull.Value);

            // Convert.ToInt32 turns the @@IDENTITY scalar into the AutoID returned to the caller.
            int autoId = Convert.ToInt32(DBAccessor.ExecuteScalar(SQL_INSERT));

            DBAccessor.ClearParameters();
            return autoId;
        }

        /// <summary>
        /// The filters as " and ..." text; their values are added as named conditions for the next command. Text
        /// filters are contains-matches; the end date includes its whole day.
        /// </summary>
        private string GetWhere(GateInOutCondition condition)
        {
            StringBuilder where = new StringBuilder();
            // With no condition the filter is empty and no parameters are registered, so every row
            // matches.
            if (condition == null)
                return where.ToString();
            // Each text filter is skipped when its value is null or empty.
            AddLike(where, "CardNo", condition.CardNo);
            AddLike(where, "UserName", condition.UserName);
            AddLike(where, "UserNo", condition.UserNo);
            AddLike(where, "Mobile", condition.Mobile);
            AddLike(where, "GateName", condition.GateName);
            AddLike(where, "GateNo", condition.GateNo);
            if (condition.BeginIODate.HasValue)
            {
                where.Append(" and a.IODate>=@BeginIODate");
                DBAccessor.AddCondition("@BeginIODate", condition.BeginIODate.Value);
            }
            if (condition.EndIODate.HasValue)
            {
                where.Append(" and a.IODate<@EndIODate");
                // The end date is cut to midnight and moved one day on, and the comparison is
                // strict. An end value of 15:30 becomes 00:00 of the next day, so every record of
                // that day is kept.
                DBAccessor.AddCondition("@EndIODate", condition.EndIODate.Value.Date.AddDays(1));
            }
            if (condition.IOFlag.HasValue)
            {
                where.Append(" and a.IOFlag=@IOFlag");
                DBAccessor.AddCondition("@IOFlag", condition.IOFlag.Value);
            }
            // A UserID or AreaId of 0 or less means no filter.
            if (condition.UserID > 0)
            {
                where.Append(" and a.UserID=@UserID");
                DBAccessor.AddCondition("@UserID", condition.UserID);
            }
            if (condition.AreaId > 0)
            {
                where.Append(" and a.AreaID=@AreaID");
                DBAccessor.AddCondition("@AreaID", condition.AreaId);
            }
            return where.ToString();
        }

        private void AddLike(StringBuilder where, string column, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            where.Append(" and a.").Append(column).Append(" like @").Append(column);
            // The column name doubles as the parameter name, and a value of A1 is bound as %A1%.
            DBAccessor.AddCondition("@" + column, "%" + value + "%");
        }
    }
}
