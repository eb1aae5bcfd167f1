/*
 * SQL Server storage for parking-space records. Single-record methods use named parameters on the
 * shared DBAccessor. Each of them calls CreateParameters with the exact count, fills slots by
 * index, executes, then calls ClearParameters. That parameter state lives on DBAccessor, so every
 * call must clear it before the next one starts. The paged search instead builds its WHERE text by
 * concatenation and passes a count query and a data query to QueryWithFormat. The MySql subclass
 * adds nothing, so it runs this same SQL.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public class ParkLocationDaoSqlServer : DaoBase, ParkLocationDao, DBResultSetProcessor
    {
        /// <summary>
        /// The insert is skipped when an identical row already exists (same area, plate, lot
        /// number, entry date and exit date). The "IS NULL" branches are needed because "=" never
        /// matches NULL in SQL, so two records without an exit date still count as duplicates.
        /// </summary>
        private String SQL_INSERT = @"IF (NOT EXISTS(SELECT * 
                                                    FROM Cat_ParkLocation 
                                                   WHERE AreaID=@AreaID 
                                                     AND LicensePlate=@LicensePlate 
                                                     AND ParkLotNo=@ParkLotNo 
                                                     AND ((@InDate IS NOT NULL AND InDate=@InDate) OR (@InDate IS NULL AND InDate IS NULL))
                                                     AND ((@OutDate IS NOT NULL AND OutDate=@OutDate) OR (@OutDate IS NULL AND OutDate IS NULL))))
                            INSERT INTO Cat_ParkLocation
                                       (UserID
                                       ,AreaID
                                       ,LicensePlate
                                       ,ParkLotNo
                                       ,ParkLotName
                                       ,InDate
                                       ,OutDate
                                       ,CreateTime)
                                 VALUES(
                                       @UserID, 
                                       @AreaID, 
                                       @LicensePlate, 
                                       @ParkLotNo, 
                                       @ParkLotName, 
                                       @InDate, 
                                       @OutDate, 
                                       @CreateTime)";

        /// <summary>
        /// Picks the row with the latest InDate for the area, plate and lot. Rows with no InDate
        /// are ignored.
        /// </summary>
        private String SQL_GetLastAutoId = @"select top 1 AutoId from Cat_ParkLocation t 
                                                                      where t.LicensePlate=@LicensePlate 
                                                                        and AreaID = @AreaID 
                                                                        and ParkLotNo = @ParkLotNo 
                                                                        and InDate is not null 
                                                                        order by InDate desc ";

        /// <summary>
        /// The row changes only when OutDate is null or different. Setting 10:00 twice affects one
        /// row the first time and none the second, so UpdateOutDateById returns true and then
        /// false.
        /// </summary>
        private string SQL_UpdateOutDateById = @"UPDATE Cat_ParkLocation
                                       SET OutDate=@OutDate
                                     WHERE AutoId=@AutoId
                                       AND (OutDate is null or OutDate<>@OutDate)";

        /// <summary>
        /// {0} receives " AND ..." fragments, and "where 1=1" lets each fragment start with AND.
        /// RowNum numbers rows from the newest createTime.
        /// </summary>
        private const string SQL_GET_PAGE = @"
            SELECT  (ROW_NUMBER() OVER(ORDER BY a.createTime DESC)) AS RowNum,a.* FROM Cat_ParkLocation a where 1=1 {0} 
        ";

        /// <summary>
        /// InDate and OutDate keep the model's defaults when the column is null. All other columns
        /// are converted directly, so they must hold values.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            ParkLocationModel model = new ParkLocationModel();
            model.AutoId = Convert.ToInt32(row["AutoId"]);
            model.UserID = Convert.ToString(row["UserID"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.ParkLotNo = Convert.ToString(row["ParkLotNo"]);
            model.ParkLotName = Convert.ToString(row["ParkLotName"]);
            if (DBNull.Value != row["InDate"])
            {
                model.InDate = Convert.ToDateTime(row["InDate"]);
            }
            if (DBNull.Value != row["OutDate"])
            {
                model.OutDate = Convert.ToDateTime(row["OutDate"]);
            }
            model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            return model;
        }

        public long AddParkLocation(ParkLocationModel model)
        {
            // The slot count must equal the number of AddParameters calls below, because slots are
            // filled by the index i.
            this.DBAccessor.CreateParameters(8);
            int i = 0;
            this.DBAccessor.AddParameters(i++, "@UserID", model.UserID);
            this.DBAccessor.AddParameters(i++, "@AreaID", model.AreaID);
            this.DBAccessor.AddParameters(i++, "@LicensePlate", model.LicensePlate);
            this.DBAccessor.AddParameters(i++, "@ParkLotNo", model.ParkLotNo);
            this.DBAccessor.AddParameters(i++, "@ParkLotName", model.ParkLotName);
            this.DBAccessor.AddParameters(i++, "@InDate", model.InDate);
            this.DBAccessor.AddParameters(i++, "@OutDate", model.OutDate);
            this.DBAccessor.AddParameters(i++, "@CreateTime", model.CreateTime);
            // The statement is sent through ExecuteIdentity, and its result is returned as is.
            long result = this.DBAccessor.ExecuteIdentity(SQL_INSERT);
            // Clearing afterwards leaves the shared parameter list empty for the next command on
            // DBAccessor.
            this.DBAccessor.ClearParameters();
            return result;
        }

        public bool UpdateOutDateById(long autoId, DateTime outDate)
        {
            this.DBAccessor.CreateParameters(2);
            int i = 0;
            this.DBAccessor.AddParameters(i++, "@OutDate", outDate);
            this.DBAccessor.AddParameters(i++, "@AutoId", autoId);
            int changedCount = this.DBAccessor.ExecuteNonQuery(CommandType.Text, SQL_UpdateOutDateById);
            this.DBAccessor.ClearParameters();
            // Returns true only when a row actually changed; see the OutDate condition in
            // SQL_UpdateOutDateById.
            return changedCount > 0;
        }

        public long GetLastAutoId(int areaId, string licensePlate, string parkLotNo)
        {
            // 0 is the result when no matching record exists.
            long lastAutoId = 0;
            this.DBAccessor.CreateParameters(3);
            int i = 0;
            this.DBAccessor.AddParameters(i++, "@AreaID", areaId);
            this.DBAccessor.AddParameters(i++, "@LicensePlate", licensePlate);
            this.DBAccessor.AddParameters(i++, "@ParkLotNo", parkLotNo);
            object ret = this.DBAccessor.ExecuteScalar(CommandType.Text, SQL_GetLastAutoId);
            this.DBAccessor.ClearParameters();
            // ExecuteScalar gives null when no row matches. long.TryParse sets lastAutoId to 0 if
            // the text does not parse, so 0 covers both cases.
            if (ret != null)
            {
                long.TryParse(ret.ToString(), out lastAutoId);
            }
            return lastAutoId;
        }

        public DBQueryResult<ParkLocationModel> GetParkLocationOfPage(ParkLocationModel condition, DBQueryFormat queryFormat)
        {
            StringBuilder sbWhereSql = new StringBuilder();
            // A null condition adds no filters, so every record is counted and paged.
            if (condition != null)
            {
                // An AreaID of 0 or below means "any area".
                if (condition.AreaID > 0)
                {
                    sbWhereSql.Append(" AND AreaID=").Append(condition.AreaID);
                }
                if (!string.IsNullOrEmpty(condition.LicensePlate))
                {
                    sbWhereSql.Append(" AND LicensePlate='").Append(GetFieldValueSql(condition.LicensePlate)).Append("'");
                }
                if (!string.IsNullOrEmpty(condition.ParkLotName))
                {
                    // The one search text matches either the lot name or the lot number. The
                    // parentheses keep the OR from breaking the chain of ANDs, e.g. "A12" gives "
                    // AND (ParkLotName='A12' OR ParkLotNo='A12')".
                    sbWhereSql.Append(" AND (ParkLotName='").Append(GetFieldValueSql(condition.ParkLotName)).Append("'");
                    sbWhereSql.Append(" OR ParkLotNo='").Append(GetFieldValueSql(condition.ParkLotName)).Append("')");
                }
                if (condition.InDateStart != null)
                {
                    // Both date bounds are inclusive. Each bound is added only when set, so a
                    // range can be open at either end.
                    sbWhereSql.Append(string.Format(" AND InDate >= {0}", GetFieldValueSql((DateTime)condition.InDateStart)));
                }
                if (condition.InDateEnd != null)
                {
                    sbWhereSql.Append(string.Format(" AND InDate <= {0}", GetFieldValueSql((DateTime)condition.InDateEnd)));
                }
                if (condition.OutDateStart != null)
                {
                    sbWhereSql.Append(string.Format(" AND OutDate >= {0}", GetFieldValueSql((DateTime)condition.OutDateStart)));
                }
                if (condition.OutDateEnd != null)
                {
                    sbWhereSql.Append(string.Format(" AND OutDate <= {0}", GetFieldValueSql((DateTime)condition.OutDateEnd)));
                }
            }

            // The count and page queries share the same WHERE text, so the total matches the rows
            // that are paged.
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_ParkLocation where 1=1 {0}", sbWhereSql.ToString());
            string sql = string.Format(SQL_GET_PAGE, sbWhereSql.ToString());
            return this.DBAccessor.QueryWithFormat<ParkLocationModel>(sqlCount, sql, this, queryFormat);
        }
    }

    public class ParkLocationDaoMySql : ParkLocationDaoSqlServer
    {

    }
}
