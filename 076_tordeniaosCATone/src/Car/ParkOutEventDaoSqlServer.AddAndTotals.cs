/*
 * Maps exit-event rows to models, builds WHERE filters from a condition model, inserts exit
 * events, and runs two aggregate reports. Each database call fills parameters on the shared
 * DBAccessor with CreateParameters and AddParameters, executes, and then calls ClearParameters, so
 * the parameters of one call must be cleared before the next one binds its own. The two report
 * methods pass a nested DBResultSetProcessor that reads only the columns of that report's result
 * shape. The class's own ProcessResultSet handles full event rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using tordenia.os.Util;
using tordenia.os.CATone.Car;
namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 出场事件记录Dao实现-SQLServer数据库
    /// </summary>
    public partial class ParkOutEventDaoSqlServer : DaoBase, ParkOutEventDao, DBResultSetProcessor
    {

        /// <summary>
        /// Builds a full event model from one row. Only CardInID and CDateTime are checked for
        /// DBNull. For any other numeric or date column, a NULL makes Convert throw, while NULL
        /// text columns become empty strings through Convert.ToString.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ParkOutEventModel model = new ParkOutEventModel();
            model.AutoID = Convert.ToInt32(row["AutoId"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.ControllerName = Convert.ToString(row["ControllerName"]);
            model.DeviceID = Convert.ToInt32(row["DeviceID"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.EventID = Convert.ToInt32(row["EventID"]);
            model.EventTime = Convert.ToDateTime(row["EventTime"]);
            model.EventType = Convert.ToInt32(row["EventType"]);
            model.EventValue = Convert.ToInt32(row["EventValue"]);
            model.Remark = Convert.ToString(row["Remark"]);
            // A NULL CardInID or CDateTime leaves the model's default value in place.
            if (!DBNull.Value.Equals(row["CardInID"]))
            {
                model.CardInID = Convert.ToInt64(row["CardInID"]);
            }
            if (!DBNull.Value.Equals(row["CDateTime"]))
            {
                model.CreateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }
        #region 公共处理
        /// <summary>
        /// 获得WHERE部分
        /// </summary>
        protected string GetWhere(ParkOutEventModel condition)
        {
            // A null condition returns an empty string, so the query runs with no WHERE clause and
            // matches every row.
            StringBuilder sb = new StringBuilder();
            if (condition != null)
            {
                // The always-true "1=1" lets every filter below start with " AND" no matter which
                // ones apply.
                sb.Append(" WHERE 1=1");
                // Numeric filters use 0 as "not set", so AutoID, AreaID, DeviceID, EventID and
                // EventType only filter when they are greater than 0. For example, AreaID 3
                // appends " AND AreaID=3".
                if (condition.AutoID > 0)
                {
                    sb.Append(" AND AutoID=").Append(condition.AutoID);
                }
                if (condition.AreaID > 0)
                {
                    sb.Append(" AND AreaID=").Append(condition.AreaID);
                }
                // String filters are skipped when null or empty. ControllerNo matches exactly,
                // while ControllerName and LicensePlate match any value that contains the text,
                // through LIKE '%…%'.
                if (!string.IsNullOrEmpty(condition.ControllerNo))
                {
                    sb.Append(" AND ControllerNo='").Append(GetFieldValueSql(condition.ControllerNo)).Append("'");
                }
                if (!string.IsNullOrEmpty(condition.ControllerName))
                {
                    sb.Append(" AND ControllerName like '%").Append(GetFieldValueSql(condition.ControllerName)).Append("%'");
                }
                if (condition.DeviceID > 0)
                {
                    sb.Append(" AND DeviceID=").Append(condition.DeviceID);
                }
                if (!string.IsNullOrEmpty(condition.LicensePlate))
                {
                    sb.Append(" AND LicensePlate like '%").Append(GetFieldValueSql(condition.LicensePlate)).Append("%'");
                }
                if (condition.EventID > 0)
                {
                    sb.Append(" AND EventID=").Append(condition.EventID);
                }
                // Date bounds are inclusive at both ends and are appended without quotes, so the
                // text that GetFieldValueSql returns for a DateTime goes into the SQL exactly as
                // returned.
                if (condition.EventTimeStart.HasValue)
                {
                    sb.Append(" AND EventTime >= ").Append(GetFieldValueSql(condition.EventTimeStart.Value));
                }
                if (condition.EventTimeEnd.HasValue)
                {
                    sb.Append(" AND EventTime <= ").Append(GetFieldValueSql(condition.EventTimeEnd.Value));
                }
                if (condition.EventType > 0)
                {
                    sb.Append(" AND EventType=").Append(condition.EventType);
                }
                // EventValue treats 0 as a real filter value, so callers must set it to -1 or
                // lower to leave it out. For example, 0 adds " AND EventValue=0".
                if (condition.EventValue > -1)
                {
                    sb.Append(" AND EventValue=").Append(condition.EventValue);
                }
            }

            return sb.ToString();
        }

#endregion
#region 查询数据
        #endregion

        #region 增删改数据
        /// <summary>
        /// 增加车位出场事件记录
        /// </summary>
        public virtual long AddParkOutEvent(ParkOutEventModel model)
        {
            // The count of 12 must match the twelve AddParameters calls below, which fill indexes
            // 0 to 11 through iParam++.
            DBAccessor.CreateParameters(12);

            int iParam = 0;
            DBAccessor.AddParameters(iParam++, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(iParam++, "@ControllerNo", model.ControllerNo);
            DBAccessor.AddParameters(iParam++, "@ControllerName", model.ControllerName);
            DBAccessor.AddParameters(iParam++, "@DeviceID", model.DeviceID);
            DBAccessor.AddParameters(iParam++, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(iParam++, "@EventID", model.EventID);
            DBAccessor.AddParameters(iParam++, "@EventTime", model.EventTime);
            DBAccessor.AddParameters(iParam++, "@EventType", model.EventType);
            DBAccessor.AddParameters(iParam++, "@EventValue", model.EventValue);
            DBAccessor.AddParameters(iParam++, "@CardInID", model.CardInID);
            DBAccessor.AddParameters(iParam++, "@Remark", model.Remark);
            DBAccessor.AddParameters(iParam++, "@CDateTime", model.CreateTime);

            // ExecuteIdentity's result becomes the model's AutoID, so the caller's model carries
            // the new key after the insert.
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);

            // Clearing here keeps these twelve parameters from being carried into the next command
            // run on the shared DBAccessor.
            DBAccessor.ClearParameters();
            return model.AutoID;
        }

        /// <summary>
        /// 出场统计明细_按照车牌号统计
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public virtual List<ParkOutEventModel> TotalParkOutEventByLicensePlate(ParkOutEventModel condition)
        {
            // Binds every field of the condition, including zero and null values, as one of the 12
            // parameters, so the command receives the whole condition rather than a built WHERE
            // clause.
            DBAccessor.CreateParameters(12);

            int iParam = 0;
            DBAccessor.AddParameters(iParam++, "@AreaID", condition.AreaID);
            DBAccessor.AddParameters(iParam++, "@ControllerNo", condition.ControllerNo);
            DBAccessor.AddParameters(iParam++, "@ControllerName", condition.ControllerName);
            DBAccessor.AddParameters(iParam++, "@DeviceID", condition.DeviceID);
            DBAccessor.AddParameters(iParam++, "@LicensePlate", condition.LicensePlate);
            DBAccessor.AddParameters(iParam++, "@EventID", condition.EventID);
            DBAccessor.AddParameters(iParam++, "@EventTime", condition.EventTime);
            DBAccessor.AddParameters(iParam++, "@EventType", condition.EventType);
            DBAccessor.AddParameters(iParam++, "@EventValue", condition.EventValue);
            DBAccessor.AddParameters(iParam++, "@CardInID", condition.CardInID);
            DBAccessor.AddParameters(iParam++, "@Remark", condition.Remark);
            DBAccessor.AddParameters(iParam++, "@CDateTime", condition.CreateTime);

            // The command runs as a stored procedure, and each returned row is mapped by
            // TotalByLicensePlateDBResultSetProcessor.
            List<ParkOutEventModel> result = DBAccessor.Query<ParkOutEventModel>(CommandType.StoredProcedure
                , SQL_INSERT, new TotalByLicensePlateDBResultSetProcessor(), 0);
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 出场统计明细_按照车牌号统计
        /// </summary>
        private class TotalByLicensePlateDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Reads only the per-plate detail columns plus IsOK. Columns such as DeviceID or
            /// EventValue are not expected in this result and keep their defaults on the model.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                ParkOutEventModel model = new ParkOutEventModel();
                model.AreaID = Convert.ToInt32(row["AreaID"]);
                model.ControllerNo = Convert.ToString(row["ControllerNo"]);
                model.ControllerName = Convert.ToString(row["ControllerName"]);
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
                model.EventID = Convert.ToInt32(row["EventID"]);
                model.EventTime = Convert.ToDateTime(row["EventTime"]);
                model.IsOK = Convert.ToBoolean(row["IsOK"]);
                return model;
            }
        }

        /// <summary>
        /// 出场统计汇总_按照车场控制器统计
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public virtual List<ParkOutEventTotalModel> TotalParkOutEventByController(ParkOutEventModel condition)
        {
            // Uses the same 12-parameter binding as the per-plate report, but the result rows are
            // per-controller totals.
            DBAccessor.CreateParameters(12);

            int iParam = 0;
            DBAccessor.AddParameters(iParam++, "@AreaID", condition.AreaID);
            DBAccessor.AddParameters(iParam++, "@ControllerNo", condition.ControllerNo);
            DBAccessor.AddParameters(iParam++, "@ControllerName", condition.ControllerName);
            DBAccessor.AddParameters(iParam++, "@DeviceID", condition.DeviceID);
            DBAccessor.AddParameters(iParam++, "@LicensePlate", condition.LicensePlate);
            DBAccessor.AddParameters(iParam++, "@EventID", condition.EventID);
            DBAccessor.AddParameters(iParam++, "@EventTime", condition.EventTime);
            DBAccessor.AddParameters(iParam++, "@EventType", condition.EventType);
            DBAccessor.AddParameters(iParam++, "@EventValue", condition.EventValue);
            DBAccessor.AddParameters(iParam++, "@CardInID", condition.CardInID);
            DBAccessor.AddParameters(iParam++, "@Remark", condition.Remark);
            DBAccessor.AddParameters(iParam++, "@CDateTime", condition.CreateTime);

            // Each row becomes a ParkOutEventTotalModel through
            // TotalByControllerDBResultSetProcessor. The parameters are cleared only after the
            // query returns.
            List<ParkOutEventTotalModel> result = DBAccessor.Query<ParkOutEventTotalModel>(CommandType.StoredProcedure
                , SQL_INSERT, new TotalByControllerDBResultSetProcessor(), 0);
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 出场统计汇总_按照车场控制器统计
        /// </summary>
        private class TotalByControllerDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Copies the overall total and the eight outcome counters for one controller. Every
            /// one of these columns must be non-NULL, or Convert.ToInt32 throws.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                ParkOutEventTotalModel model = new ParkOutEventTotalModel();
                model.AreaID = Convert.ToInt32(row["AreaID"]);
                model.ControllerName = Convert.ToString(row["ControllerName"]);
                model.Total = Convert.ToInt32(row["Total"]);
                model.OKTotal = Convert.ToInt32(row["OKTotal"]);
                model.NoOKTotal = Convert.ToInt32(row["NoOKTotal"]);
                model.TimeoutTotal = Convert.ToInt32(row["TimeoutTotal"]);
                model.NoRightTotal = Convert.ToInt32(row["NoRightTotal"]);
                model.NoFeeTotal = Convert.ToInt32(row["NoFeeTotal"]);
                model.InvalidFeeTotal = Convert.ToInt32(row["InvalidFeeTotal"]);
                model.NoInTotal = Convert.ToInt32(row["NoInTotal"]);
                model.NoOpenGateTotal = Convert.ToInt32(row["NoOpenGateTotal"]);
                return model;
            }
        }
        #endregion
    }
}
