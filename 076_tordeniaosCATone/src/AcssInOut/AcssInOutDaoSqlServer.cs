/*
 * Reads and writes access in/out records in Cat_AcssInOut. GetWhere turns an AcssInOutCondition
 * into a WHERE text. GetList and GetListCount splice that text into the paging and count SQL, and
 * DBAccessor.Query hands each returned row back to ProcessResultSet to build the model. Add binds
 * nine positional parameters on the shared DBAccessor, runs the insert batch as a scalar to get
 * the new identity, then clears the parameters so the next command starts with none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.AcssInOut
{
    public class AcssInOutDaoSqlServer: DaoBase, AcssInOutDao, DBResultSetProcessor
    {
        private const string SQL_INSERT = @"
            INSERT INTO Cat_AcssInOut(AreaID,CardInId,CardNo,IODate,IOFlag,UserID,UserName,Mobile,GateName)
                 VALUES(@AreaID,@CardInId,@CardNo,@IODate,@IOFlag,@UserID,@UserName,@Mobile,@GateName);Select @@IDENTITY";
        /// <summary>
        /// {0} is the page size, {1} the number of rows before the page, and {2} the filter as bare
        /// ' and ...' terms. {2} is applied both inside the subquery and to the outer query, so
        /// both work on the same filtered set. Example: page 3 of 20 formats as TOP 20 ... AutoID
        /// not in (select top 40 ...), skipping the 40 newest matching rows.
        /// </summary>
        private const string SQL_GET_Page = @"
            SELECT top {0} *
              FROM Cat_AcssInOut a where AutoID not in(select top {1} AutoID from Cat_AcssInOut a where 1=1 {2} order by IODate desc) 
            {2} order by IODate desc";
        /// <summary>
        /// Has no WHERE of its own, so GetListCount appends the full ' WHERE 1=1 ...' text right
        /// after the alias a.
        /// </summary>
        private const string SQL_GET_Count = @"
            SELECT count(*) FROM Cat_AcssInOut a";

        #region DBResultSetProcessor

        /// <summary>
        /// Called once per result row. A NULL in AutoID, AreaId, CardInId, IODate or IOFlag makes
        /// the Convert call throw. CardNo and Mobile become empty strings when NULL. UserID,
        /// UserName and GateName keep the model defaults when NULL.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            AcssInOutModel data = new AcssInOutModel();
            data.SeqNo = Convert.ToInt32(row["AutoID"]);
            data.AreaID = Convert.ToInt32(row["AreaId"]);
            data.CardInId = Convert.ToInt32(row["CardInId"]);
            data.CardNo = Convert.ToString(row["CardNo"]);
            data.IODate = Convert.ToDateTime(row["IODate"]);
            data.IOFlag = Convert.ToInt32(row["IOFlag"]);
            // Only the nullable columns are guarded; each is assigned only when the row holds a
            // value.
            if (DBNull.Value != row["UserID"])
                data.UserID = Convert.ToInt32(row["UserID"]);
            if (DBNull.Value != row["UserName"])
                data.UserName = Convert.ToString(row["UserName"]);
            data.Mobile = Convert.ToString(row["Mobile"]);
            if (DBNull.Value != row["GateName"])
                data.GateName = Convert.ToString(row["GateName"]);
            return data;
        }
        #endregion
        #region 操作函数实现

        /// <summary>
        /// pageNo is 1-based and the rows skipped equal (pageNo-1)*rowCount. For example, pageNo 2
        /// with rowCount 10 skips 10 rows and returns rows 11-20 by IODate descending.
        /// </summary>
        public virtual List<AcssInOutModel> GetList(AcssInOutCondition condition, int rowCount, int pageNo)
        {
            String where = GetWhere(condition);
            where = where.Replace("WHERE 1=1","");
            StringBuilder comStr = new StringBuilder();
            comStr.AppendFormat(SQL_GET_Page,rowCount,(pageNo-1)*rowCount,where);
            return DBAccessor.Query<AcssInOutModel>(comStr.ToString(), this, 0);
        }

        /// <summary>
        /// The int id is formatted straight into the SQL. Returns the first mapped row, or null
        /// when none matches.
        /// </summary>
        public AcssInOutModel Get(int autoId)
        {
            String sql = String.Format(" select top 1 * from Cat_AcssInOut where AutoId={0} ", autoId);
            List<AcssInOutModel> data = DBAccessor.Query<AcssInOutModel>(sql,this,0);
            return data.FirstOrDefault();
        }

        /// <summary>
        /// Unlike GetList, this keeps the ' WHERE 1=1' prefix, because the count template has no
        /// WHERE clause.
        /// </summary>
        public int GetListCount(AcssInOutCondition condition)
        {
            String where = GetWhere(condition);
            String sqlCount = SQL_GET_Count + where;
            Object objCount = DBAccessor.ExecuteScalar(sqlCount);
            // A null or DBNull scalar is reported as a count of 0.
            if (objCount == null || objCount == DBNull.Value)
                return 0;
            return Convert.ToInt32(objCount);
        }

        public int Add(AcssInOutModel model)
        {
            // Slots 0-8 are filled in order, and their names must match the @ names in SQL_INSERT.
            DBAccessor.CreateParameters(9);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@CardInId", model.CardInId);
            DBAccessor.AddParameters(2, "@CardNo", model.CardNo);
            DBAccessor.AddParameters(3, "@IODate", model.IODate);
            DBAccessor.AddParameters(4, "@IOFlag", model.IOFlag);
            DBAccessor.AddParameters(5, "@UserID", model.UserID);
            DBAccessor.AddParameters(6, "@UserName", model.UserName);
            DBAccessor.AddParameters(7, "@Mobile", model.Mobile);
            DBAccessor.AddParameters(8, "@GateName", model.GateName);

            //自动赋值
            int autoId = Convert.ToInt32(DBAccessor.ExecuteScalar(SQL_INSERT));

            // Runs only after ExecuteScalar returns. It empties the shared parameter set before
            // the next command.
            DBAccessor.ClearParameters();
            return autoId;
        }

        /// <summary>
        /// Always starts with ' WHERE 1=1', so each filter appends as ' and ...'. A null condition
        /// returns only that prefix. The four text fields become substring LIKE matches on values
        /// passed through GetFieldValueSql.
        /// </summary>
        public String GetWhere(AcssInOutCondition condition)
        {
            String where = " WHERE 1=1";
            if (condition == null)
                return where;
            if (!String.IsNullOrEmpty(condition.CardNo))
                where += String.Format(" and a.CardNo like '%{0}%'", GetFieldValueSql(condition.CardNo));
            if (!String.IsNullOrEmpty(condition.UserName))
                where += String.Format(" and a.UserName like '%{0}%'", GetFieldValueSql(condition.UserName));
            if (!String.IsNullOrEmpty(condition.Mobile))
                where += String.Format(" and a.Mobile like '%{0}%'", GetFieldValueSql(condition.Mobile));
            if (!String.IsNullOrEmpty(condition.GateName))
                where += String.Format(" and a.GateName like '%{0}%'", GetFieldValueSql(condition.GateName));
            if (condition.BeginIODate.HasValue)
                where += String.Format(" and a.IODate>={0}", GetFieldValueSql(condition.BeginIODate.Value));
            // The upper bound is EndIODate plus one day and is exclusive. For an EndIODate at
            // midnight, this takes in the whole of that day.
            if (condition.EndIODate.HasValue)
                where += String.Format(" and a.IODate<{0}", GetFieldValueSql(condition.EndIODate.Value.AddDays(1)));
            if (condition.IOFlag.HasValue)
                where += String.Format(" AND a.IOFlag = {0}", condition.IOFlag.Value);
            // UserID filters only when it is positive, but AreaId filters whenever it is 0 or
            // above. So only a negative AreaId means no area filter.
            if (condition.UserID > 0)
                where += String.Format(" AND a.UserId = {0}", condition.UserID);
            if (condition.AreaId >= 0)
                where += String.Format(" AND a.AreaID = {0}", condition.AreaId);
            return where;
        }

        #endregion
    }
}
