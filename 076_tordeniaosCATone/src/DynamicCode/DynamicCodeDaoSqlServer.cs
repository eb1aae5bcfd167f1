/*
 * Stores and queries dynamic codes in Cat_DynamicCode. For a list, GetWhere registers filter
 * values as named conditions on the shared DBAccessor. CheckOrderBy then checks any
 * caller-supplied ORDER BY against the known columns before that text is spliced into SQL. The
 * count query and a ROW_NUMBER page query go to QueryPage as one batch, and ProcessResultSet maps
 * each row. Because conditions and parameters live on DBAccessor, each method adds them just
 * before the command that uses them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using tordenia.os.Util;
 
namespace tordenia.os.CATone.DynamicCode
{
    public partial class DynamicCodeDaoSqlServer : DaoBase, DynamicCodeDao, DBResultSetProcessor
    {
        #region SQL
        /// <summary>
        /// Column list substituted into the SELECT templates. With ',AreaName' appended, it is also
        /// the source of the sort columns CheckOrderBy accepts.
        /// </summary>
        private const String SQL_DynamicCode_PROPERTIES = " t1.AutoID,t1.AreaID,t1.DynamicCode,t1.CtrlDeviceID,t1.UseDate,t1.ExpireDate,t1.CreateDate ";
        /// <summary>
        /// AreaName is selected as an empty string, so single-row reads return the same columns as
        /// list reads.
        /// </summary>
        private const String SQL_GET_DYNAMICCODE_BY_AUTOID = @"
            SELECT {0},'' as AreaName FROM Cat_DynamicCode t1 WHERE t1.AutoID = @AutoID";

        private const String SQL_GET_DYNAMICCODE_LIST_COUNT = @"
            SELECT Count(AutoID) FROM Cat_DynamicCode t1 {0}";

         /// <summary>
         /// {0} is the columns, {1} the WHERE, {2} the ORDER BY used for both numbering and final
         /// order, and {3}/{4} the exclusive start and inclusive end row numbers. The LEFT JOIN
         /// keeps codes with no matching Cat_Parking row; their NULL AreaName maps to an empty
         /// string.
         /// </summary>
         private const String SQL_GET_DYNAMICCODE_LIST = @"
            WITH TEMP_DATA AS			
            (
                SELECT {0},Cat_Parking.Name AS AreaName FROM Cat_DynamicCode t1
                LEFT JOIN Cat_Parking ON t1.AreaID= Cat_Parking.AreaId {1}
            )
            SELECT TEMP_DATA.* FROM (SELECT ROW_NUMBER() OVER (ORDER BY {2}) AS RowNum,* FROM TEMP_DATA) TEMP_DATA WHERE RowNum > {3} AND RowNum <= {4} ORDER BY {2}";


        private const String SQL_INSERT_DYNAMICCODE = "INSERT INTO Cat_DynamicCode(AreaID,DynamicCode,CtrlDeviceID,UseDate,ExpireDate,CreateDate) "
                                                    + "VALUES(@AreaID,@DynamicCode,@CtrlDeviceID,@UseDate,@ExpireDate,@CreateDate);Select @@IDENTITY";
        
        private const String SQL_DELET_DYNAMICCODE = "DELETE FROM Cat_DynamicCode WHERE (1=1) @Condition";
        #endregion       

        /// <summary>
        /// Serves both single and list queries. AreaName is read only when the result set has that
        /// column.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            DynamicCodeModel data = new DynamicCodeModel();

            data.AutoID = Convert.ToInt64(row["AutoID"]);
            data.AreaID = Convert.ToInt32(row["AreaID"]);
            data.DynamicCode = row["DynamicCode"].ToString();
            data.CtrlDeviceID = Convert.ToInt32(row["CtrlDeviceID"]);
            data.UseDate = Convert.ToDateTime(row["UseDate"]);
            data.ExpireDate = Convert.ToDateTime(row["ExpireDate"]);
            data.CreateDate = Convert.ToDateTime(row["CreateDate"]);

            if (row.Table.Columns.Contains("AreaName"))
                data.AreaName = row["AreaName"].ToString();

            return data;
        }
        #region 操作函数实现

        public DynamicCodeModel GetDynamicCode(long autoId)
        {
            StringBuilder comStr = new StringBuilder();
            comStr.AppendFormat(SQL_GET_DYNAMICCODE_BY_AUTOID, SQL_DynamicCode_PROPERTIES);
            DBAccessor.AddCondition("@AutoID", autoId);
            List<DynamicCodeModel> dynamicCodeList = DBAccessor.Query<DynamicCodeModel>(comStr.ToString(), this, 0);
            return dynamicCodeList.FirstOrDefault(); 
        }

        /// <summary>
        /// Returns the total and one page of codes, with PageIndex 1-based. A missing format or a
        /// page size below 1 throws CAException before any SQL is built.
        /// </summary>
        public DBQueryResult<DynamicCodeModel> GetDynamicCodeList(DynamicCodeModel condition, DBQueryFormat queryFormat)
        {
            if (null == queryFormat || queryFormat.PageRowCount < 1)
            {
                throw new CAException("分页查询参数错误！");
            }
            // Must run before the query text is sent, because it registers the @ conditions that
            // both the count and page statements use.
            String where = this.GetWhere(condition);
            StringBuilder queryStr = new StringBuilder();

            queryStr.AppendFormat(SQL_GET_DYNAMICCODE_LIST_COUNT, where);
            // The count statement comes first in the batch, separated from the page query by ';'.
            queryStr.AppendLine(";");

            String orderBy = queryFormat.OrderBy;
            if (String.IsNullOrEmpty(orderBy)==true)
            {
                // With no caller order, AutoID gives ROW_NUMBER a fixed order, so pages do not
                // overlap.
                orderBy = "AutoID ASC";
            }
            else
            {
                // Any term that is not a known column, optionally followed by ASC or DESC, throws
                // here before the text reaches the SQL.
                CheckOrderBy(orderBy, SQL_DynamicCode_PROPERTIES + ",AreaName");
                //加入autoid排序，保证排序在被排序字段完全重复的情况下可以得到稳定的顺序
                String[] orderByList = orderBy.Split(',');
                bool hasAutoId = false;
                for (int i = 0; i < orderByList.Length; ++i)
                {
                    // CheckOrderBy has already rejected empty terms, so [0] always exists. For
                    // example, 'AutoID DESC' counts as present, and no ',AutoID ASC' is added.
                    if (orderByList[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries)[0].ToUpper() == "AUTOID")
                    {
                        hasAutoId = true;
                    }
                }
                if (!hasAutoId)
                {
                    orderBy += ",AutoID ASC";
                }
            }

            // Example: PageIndex 3 with PageRowCount 20 gives RowNum > 40 and <= 60, which is rows
            // 41-60.
            int pageStart = (queryFormat.PageIndex - 1) * queryFormat.PageRowCount;
            int pageEnd = queryFormat.PageIndex * queryFormat.PageRowCount;
            queryStr.AppendFormat(SQL_GET_DYNAMICCODE_LIST, SQL_DynamicCode_PROPERTIES, where, orderBy, pageStart, pageEnd);
           
            return DBAccessor.QueryPage<DynamicCodeModel>(queryStr.ToString(), 0, this);
        }

              /// <summary>
              /// Writes the new identity back into dynamicCodeInfo.AutoID and also returns it as
              /// int.
              /// </summary>
              public int AddDynamicCode(DynamicCodeModel dynamicCodeInfo)
        {
            DBAccessor.CreateParameters(6);

            DBAccessor.AddParameters(0, "@AreaID", dynamicCodeInfo.AreaID);
            DBAccessor.AddParameters(1, "@DynamicCode", dynamicCodeInfo.DynamicCode);
            DBAccessor.AddParameters(2, "@CtrlDeviceID", dynamicCodeInfo.CtrlDeviceID);
            DBAccessor.AddParameters(3, "@UseDate", dynamicCodeInfo.UseDate);
            DBAccessor.AddParameters(4, "@ExpireDate", dynamicCodeInfo.ExpireDate);
            DBAccessor.AddParameters(5, "@CreateDate", dynamicCodeInfo.CreateDate);

            // The scalar is the SELECT @@IDENTITY value from the insert batch.
            dynamicCodeInfo.AutoID = Convert.ToInt32(DBAccessor.ExecuteScalar(SQL_INSERT_DYNAMICCODE));
            DBAccessor.ClearParameters();
            return (int)dynamicCodeInfo.AutoID;
        }


              /// <summary>
              /// Removes rows whose CreateDate lies in [CreateDateStart, CreateDateEnd). Either
              /// bound may be null, in which case it adds no term.
              /// </summary>
              public void DeleteDynamicCode(DynamicCodeModel condition)
        {
            StringBuilder sbWhere = new StringBuilder();
            if (condition.CreateDateStart != null)
            {
                sbWhere.Append(" and CreateDate>=@CreateDateStart");
                DBAccessor.AddCondition("@CreateDateStart", condition.CreateDateStart);
            }
            if (condition.CreateDateEnd != null)
            {
                sbWhere.Append(" and CreateDate<@CreateDateEnd");
                DBAccessor.AddCondition("@CreateDateEnd", condition.CreateDateEnd);

            }
           // The built ' and ...' terms are inserted by string replacement, while the date values
           // stay bound as @ conditions.
           String newsql=SQL_DELET_DYNAMICCODE.Replace("@Condition",sbWhere.ToString());
            DBAccessor.ExecuteNonQuery(newsql);
        }

        /// <summary>
        /// WHERE of the list query (t1 is Cat_DynamicCode); the values go as conditions.
        /// </summary>
        private String GetWhere(DynamicCodeModel condition)
        {
            StringBuilder sb = new StringBuilder(" WHERE 1=1");
            // A null condition yields only ' WHERE 1=1', so nothing is filtered.
            if (condition == null) return sb.ToString();
            // A zero or negative AreaID or CtrlDeviceID, or an empty DynamicCode, adds no filter
            // for that field.
            if (condition.AreaID > 0)
            {
                sb.Append(" AND t1.AreaID=@AreaID");
                DBAccessor.AddCondition("@AreaID", condition.AreaID);
            }
            if (condition.CtrlDeviceID > 0)
            {
                sb.Append(" AND t1.CtrlDeviceID=@CtrlDeviceID");
                DBAccessor.AddCondition("@CtrlDeviceID", condition.CtrlDeviceID);
            }
            if (!String.IsNullOrEmpty(condition.DynamicCode))
            {
                sb.Append(" AND t1.DynamicCode=@DynamicCode");
                DBAccessor.AddCondition("@DynamicCode", condition.DynamicCode);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds a case-insensitive set of bare column names from properties, with 't1.' style
        /// prefixes stripped. Each comma-separated term must be one of those names, optionally
        /// followed by ASC or DESC; otherwise CAException is thrown. For example, 'CreateDate desc'
        /// passes, but 'CreateDate desc,Foo', 'AutoID ASC NULLS' and an empty term between commas
        /// fail.
        /// </summary>
        private static void CheckOrderBy(String orderBy, String properties)
        {
            HashSet<String> columns = new HashSet<String>(StringComparer.OrdinalIgnoreCase);
            foreach (String p in properties.Split(','))
            {
                String c = p.Trim();
                int dot = c.IndexOf('.');
                columns.Add(dot >= 0 ? c.Substring(dot + 1) : c);
            }
            foreach (String item in orderBy.Split(','))
            {
                String[] parts = item.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 1 || parts.Length > 2 || !columns.Contains(parts[0])
                    || (parts.Length == 2 && !parts[1].Equals("ASC", StringComparison.OrdinalIgnoreCase)
                        && !parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)))
                {
                    throw new CAException("分页查询参数错误！");
                }
            }
        }
        #endregion
    }
}
