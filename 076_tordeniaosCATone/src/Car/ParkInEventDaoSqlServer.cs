/*
 * Reads and writes parking-entry event rows in the Cat_ParkInEvent SQL Server table and maps them
 * to ParkInEventModel objects. List queries build a WHERE clause from a condition model and use it
 * twice: once inside a COUNT for the total, and once inside a derived table that the ROW_NUMBER
 * projection selects from. Both strings go to DBAccessor.QueryWithFormat, with this object as the
 * row mapper. Writes and the two total methods use the shared DBAccessor parameter set in a fixed
 * order: CreateParameters, AddParameters by index, execute, then ClearParameters. The two nested
 * processors map rows the same way ProcessResultSet does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// Also acts as its own DBResultSetProcessor, so GetParkInEventList passes "this" to turn each
    /// returned DataRow into a ParkInEventModel.
    /// </summary>
    public class ParkInEventDaoSqlServer : DaoBase, ParkInEventDao, DBResultSetProcessor
    {
        /// <summary>
        /// Base column list with no WHERE clause. GetParkInEventList appends the GetWhere output
        /// directly after the table name, so this string must end at the FROM clause.
        /// </summary>
        protected const string SQL_GET = @"
                SELECT AutoID,AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                       ,EventType,EventValue,CardInID,Remark,CDateTime
                  FROM Cat_ParkInEvent";

        /// <summary>
        /// Parameterised insert of every column except AutoID. The twelve placeholders match the
        /// twelve AddParameters calls in AddParkInEvent by name.
        /// </summary>
        private const string SQL_INSERT = @"
                            INSERT INTO Cat_ParkInEvent
                                       (AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                                       ,EventType,EventValue,CardInID,Remark,CDateTime)
                                 VALUES(
                                       @AreaID,@ControllerNo,@ControllerName,@DeviceID,@LicensePlate,@EventID,@EventTime
                                       ,@EventType,@EventValue,@CardInID,@Remark,@CDateTime)";

        /// <summary>
        /// Outer projection with no FROM of its own; GetParkInEventList supplies "FROM (SQL_GET +
        /// where) AS tempCat_ParkInEvent". RowNum numbers rows from the highest EventID down, and
        /// ties go to the later EventTime first.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY EventID DESC,EventTime DESC)) AS RowNum,AutoID,AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                       ,EventType,EventValue,CardInID,Remark,CDateTime";

        /// <summary>
        /// Maps one result row to a model. The non-nullable columns are converted directly, so a
        /// DBNull in an integer or date column makes Convert throw, while a DBNull text column
        /// becomes an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            var result = new ParkInEventModel();
            // DataRow column lookup falls back to case-insensitive matching, so "AutoId" resolves
            // to the AutoID column.
            result.AutoID = Convert.ToInt32(row["AutoId"]);
            result.AreaID = Convert.ToInt32(row["AreaID"]);
            result.ControllerNo = Convert.ToString(row["ControllerNo"]);
            result.ControllerName = Convert.ToString(row["ControllerName"]);
            result.DeviceID = Convert.ToInt32(row["DeviceID"]);
            result.LicensePlate = Convert.ToString(row["LicensePlate"]);
            result.EventID = Convert.ToInt32(row["EventID"]);
            result.EventTime = Convert.ToDateTime(row["EventTime"]);
            result.EventType = Convert.ToInt32(row["EventType"]);
            result.EventValue = Convert.ToInt32(row["EventValue"]);
            result.Remark = Convert.ToString(row["Remark"]);
            // CardInID and CDateTime are checked for DBNull first; when they are NULL the model
            // keeps its default values instead of throwing.
            if (!DBNull.Value.Equals(row["CardInID"]))
            {
                result.CardInID = Convert.ToInt64(row["CardInID"]);
            }
            if (!DBNull.Value.Equals(row["CDateTime"]))
            {
                result.CreateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return result;
        }

        /// <summary>
        /// Builds the filter text; a null condition yields an empty string, so the list and count
        /// queries then read the whole table. Numeric fields filter only when positive and text
        /// fields only when non-empty. ControllerNo is matched exactly, while ControllerName and
        /// LicensePlate are matched as substrings after passing through GetFieldValueSql. Example:
        /// AreaID 3, LicensePlate "AB", EventValue -1 and everything else zero, empty or null gives
        /// " WHERE 1=1 AND AreaID=3 AND LicensePlate like '%AB%'".
        /// </summary>
        protected string GetWhere(ParkInEventModel condition)
        {
            var sbWhere = new StringBuilder();

            if (condition != null)
            {
                // "1=1" lets every later filter start with " AND" without tracking whether it is
                // the first one.
                sbWhere.Append(@" WHERE 1=1");
                if (condition.AutoID > 0) { sbWhere.Append(@" AND AutoID=").Append(condition.AutoID); }

                //车场ID
                if (condition.AreaID > 0) { sbWhere.Append(@" AND AreaID=").Append(condition.AreaID); }

                //控制器序列号
                if (!string.IsNullOrEmpty(condition.ControllerNo)) { sbWhere.Append(@" AND ControllerNo='").Append(GetFieldValueSql(condition.ControllerNo)).Append("'"); }

                //控制器名称
                if (!string.IsNullOrEmpty(condition.ControllerName)) { sbWhere.Append(@" AND ControllerName like '%").Append(GetFieldValueSql(condition.ControllerName)).Append("%'"); }

                if (condition.DeviceID > 0) { sbWhere.Append(@" AND DeviceID=").Append(condition.DeviceID); }

                //车牌
                if (!string.IsNullOrEmpty(condition.LicensePlate)) { sbWhere.Append(@" AND LicensePlate like '%").Append(GetFieldValueSql(condition.LicensePlate)).Append("%'"); }

                if (condition.EventID > 0) { sbWhere.Append(@" AND EventID=").Append(condition.EventID); }

                // Start and end bounds are each optional and inclusive, so either one alone gives
                // an open-ended range.
                if (condition.EventTimeStart != null) { sbWhere.Append(@" AND EventTime >= ").Append(GetFieldValueSql((DateTime)condition.EventTimeStart)); }

                if (condition.EventTimeEnd != null) { sbWhere.Append(@" AND EventTime <= ").Append(GetFieldValueSql((DateTime)condition.EventTimeEnd)); }

                if (condition.EventType > 0) { sbWhere.Append(@" AND EventType=").Append(condition.EventType); }

                // EventValue uses -1, not 0, as "no filter", because 0 is a value it can match; a
                // condition left at 0 adds " AND EventValue=0".
                if (condition.EventValue > -1) { sbWhere.Append(@" AND EventValue=").Append(condition.EventValue); }
            }

            return sbWhere.ToString();
        }

        /// <summary>
        /// The count query and the row query share the same WHERE text, so the total matches the
        /// filtered rows. queryFormat is passed on unchanged to QueryWithFormat.
        /// </summary>
        public virtual DBQueryResult<ParkInEventModel> GetParkInEventList(ParkInEventModel condition, DBQueryFormat queryFormat)
        {
            var where = GetWhere(condition);

            var totalSelectTextQuery = string.Format(
                                    @"SELECT COUNT(1) AS rownum FROM Cat_ParkInEvent {0}"
                                    , where);

            // Example output shape: "SELECT (ROW_NUMBER() ...) AS RowNum,AutoID,... FROM (SELECT
            // AutoID,... FROM Cat_ParkInEvent WHERE 1=1 AND AreaID=3) AS tempCat_ParkInEvent".
            var selectTextQuery = string.Format(
                                                @"{0} FROM ({1} {2}) AS tempCat_ParkInEvent"
                                                , SQL_GET_WITH_ROWNUM
                                                , SQL_GET
                                                , where);

            return DBAccessor.QueryWithFormat<ParkInEventModel>(totalSelectTextQuery, selectTextQuery, this, queryFormat);
        }

        /// <summary>
        /// Inserts the model and writes the new identity back into model.AutoID before returning
        /// it, so the caller's object carries the stored key.
        /// </summary>
        public virtual long AddParkInEvent(ParkInEventModel model)
        {
            // The count of 12 matches the index positions 0 to 11 that the AddParameters calls
            // below fill in order. Adding or removing a column means changing this number, the
            // calls and SQL_INSERT together.
            DBAccessor.CreateParameters(12);

            var i = 0;

            DBAccessor.AddParameters(i++, "@AreaID", model.AreaID);

            DBAccessor.AddParameters(i++, "@ControllerNo", model.ControllerNo);

            DBAccessor.AddParameters(i++, "@ControllerName", model.ControllerName);

            DBAccessor.AddParameters(i++, "@DeviceID", model.DeviceID);

            DBAccessor.AddParameters(i++, "@LicensePlate", model.LicensePlate);

            DBAccessor.AddParameters(i++, "@EventID", model.EventID);

            DBAccessor.AddParameters(i++, "@EventTime", model.EventTime);

            DBAccessor.AddParameters(i++, "@EventType", model.EventType);

            DBAccessor.AddParameters(i++, "@EventValue", model.EventValue);

            DBAccessor.AddParameters(i++, "@CardInID", model.CardInID);

            DBAccessor.AddParameters(i++, "@Remark", model.Remark);

            DBAccessor.AddParameters(i++, "@CDateTime", model.CreateTime);

            // ExecuteIdentity returns the identity value of the inserted row, which becomes the
            // model's AutoID.
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);

            // Clears the shared parameter set so the next DBAccessor call starts without these
            // twelve values.
            DBAccessor.ClearParameters();

            return model.AutoID;
        }

        /// <summary>
        /// Row mapper used by TotalParkInEventByLicensePlate. It reads the same columns as
        /// ProcessResultSet and handles DBNull in CardInID and CDateTime the same way.
        /// </summary>
        class TotalByLicensePlateDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                var result = new ParkInEventModel();
                result.AutoID = Convert.ToInt32(row["AutoId"]);
                result.AreaID = Convert.ToInt32(row["AreaID"]);
                result.ControllerNo = Convert.ToString(row["ControllerNo"]);
                result.ControllerName = Convert.ToString(row["ControllerName"]);
                result.DeviceID = Convert.ToInt32(row["DeviceID"]);
                result.LicensePlate = Convert.ToString(row["LicensePlate"]);
                result.EventID = Convert.ToInt32(row["EventID"]);
                result.EventTime = Convert.ToDateTime(row["EventTime"]);
                result.EventType = Convert.ToInt32(row["EventType"]);
                result.EventValue = Convert.ToInt32(row["EventValue"]);
                result.Remark = Convert.ToString(row["Remark"]);
                if (!DBNull.Value.Equals(row["CardInID"]))
                {
                    result.CardInID = Convert.ToInt64(row["CardInID"]);
                }
                if (!DBNull.Value.Equals(row["CDateTime"]))
                {
                    result.CreateTime = Convert.ToDateTime(row["CDateTime"]);
                }

                return result;
            }
        }

        /// <summary>
        /// Binds all twelve condition fields as parameters in the same order as AddParkInEvent and
        /// runs the command as a stored procedure with the nested license-plate processor. It
        /// clears the parameters before returning the mapped list.
        /// </summary>
        public virtual List<ParkInEventModel> TotalParkInEventByLicensePlate(ParkInEventModel condition)
        {
            DBAccessor.CreateParameters(12);

            var i = 0;

            DBAccessor.AddParameters(i++, "@AreaID", condition.AreaID);

            DBAccessor.AddParameters(i++, "@ControllerNo", condition.ControllerNo);

            DBAccessor.AddParameters(i++, "@ControllerName", condition.ControllerName);

            DBAccessor.AddParameters(i++, "@DeviceID", condition.DeviceID);

            DBAccessor.AddParameters(i++, "@LicensePlate", condition.LicensePlate);

            DBAccessor.AddParameters(i++, "@EventID", condition.EventID);

            DBAccessor.AddParameters(i++, "@EventTime", condition.EventTime);

            DBAccessor.AddParameters(i++, "@EventType", condition.EventType);

            DBAccessor.AddParameters(i++, "@EventValue", condition.EventValue);

            DBAccessor.AddParameters(i++, "@CardInID", condition.CardInID);

            DBAccessor.AddParameters(i++, "@Remark", condition.Remark);

            DBAccessor.AddParameters(i++, "@CDateTime", condition.CreateTime);

            var result = DBAccessor.Query<ParkInEventModel>(CommandType.StoredProcedure, SQL_INSERT, new TotalByLicensePlateDBResultSetProcessor(), 0);

            DBAccessor.ClearParameters();

            return result;
        }

        /// <summary>
        /// Row mapper used by TotalParkInEventByController, with the same column set and DBNull
        /// handling as ProcessResultSet.
        /// </summary>
        class TotalByControllerDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                var result = new ParkInEventModel();
                result.AutoID = Convert.ToInt32(row["AutoId"]);
                result.AreaID = Convert.ToInt32(row["AreaID"]);
                result.ControllerNo = Convert.ToString(row["ControllerNo"]);
                result.ControllerName = Convert.ToString(row["ControllerName"]);
                result.DeviceID = Convert.ToInt32(row["DeviceID"]);
                result.LicensePlate = Convert.ToString(row["LicensePlate"]);
                result.EventID = Convert.ToInt32(row["EventID"]);
                result.EventTime = Convert.ToDateTime(row["EventTime"]);
                result.EventType = Convert.ToInt32(row["EventType"]);
                result.EventValue = Convert.ToInt32(row["EventValue"]);
                result.Remark = Convert.ToString(row["Remark"]);
                if (!DBNull.Value.Equals(row["CardInID"]))
                {
                    result.CardInID = Convert.ToInt64(row["CardInID"]);
                }
                if (!DBNull.Value.Equals(row["CDateTime"]))
                {
                    result.CreateTime = Convert.ToDateTime(row["CDateTime"]);
                }

                return result;
            }
        }

        /// <summary>
        /// Uses the same parameter binding as TotalParkInEventByLicensePlate, but asks
        /// DBAccessor.Query for a list of ParkInEventTotalModel and maps rows with the nested
        /// controller processor.
        /// </summary>
        public virtual List<ParkInEventTotalModel> TotalParkInEventByController(ParkInEventModel condition)
        {
            DBAccessor.CreateParameters(12);

            var i = 0;

            DBAccessor.AddParameters(i++, "@AreaID", condition.AreaID);

            DBAccessor.AddParameters(i++, "@ControllerNo", condition.ControllerNo);

            DBAccessor.AddParameters(i++, "@ControllerName", condition.ControllerName);

            DBAccessor.AddParameters(i++, "@DeviceID", condition.DeviceID);

            DBAccessor.AddParameters(i++, "@LicensePlate", condition.LicensePlate);

            DBAccessor.AddParameters(i++, "@EventID", condition.EventID);

            DBAccessor.AddParameters(i++, "@EventTime", condition.EventTime);

            DBAccessor.AddParameters(i++, "@EventType", condition.EventType);

            DBAccessor.AddParameters(i++, "@EventValue", condition.EventValue);

            DBAccessor.AddParameters(i++, "@CardInID", condition.CardInID);

            DBAccessor.AddParameters(i++, "@Remark", condition.Remark);

            DBAccessor.AddParameters(i++, "@CDateTime", condition.CreateTime);

            var result = DBAccessor.Query<ParkInEventTotalModel>(CommandType.StoredProcedure, SQL_INSERT, new TotalByControllerDBResultSetProcessor(), 0);

            DBAccessor.ClearParameters();

            return result;
        }
    }
}
