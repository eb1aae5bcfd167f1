/*
 * Reads time-section groups and their weekly details from SQL Server. It also inserts and checks
 * discount records in Park_YC_Discount. The class is its own row mapper for master rows, and each
 * mapped master loads its detail rows through a nested mapper. The discount methods build their
 * SQL text with string.Format, passing each value through Quote first.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.TimeSect
{
    public class TimeSectDaoSqlServer : DaoBase, TimeSectDao, DBResultSetProcessor
    {
        private const string SQL_GET_MASTER = "SELECT GroupID, GroupName, Remark, COperID, CDateTime, LMOperID, LMDateTime FROM Park_TimeSectM";

        private const string SQL_GET_DETAIL = "SELECT GroupID, WeekNo, Start1, End1, Start2, End2, Start3, End3, Start4, End4, Start5, End5, Start6, End6, Start7, End7 FROM Park_TimeSectD";

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Maps one Park_TimeSectM row. The group ID, name and remark are converted directly. The
        /// audit columns are copied only when they are not DBNull, so a null column leaves the
        /// model's default value.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            TimeSectModel model = new TimeSectModel();
            model.GroupID = Convert.ToInt32(row["GroupID"]);
            model.GroupName = Convert.ToString(row["GroupName"]);
            model.Remark = Convert.ToString(row["Remark"]);

            if (DBNull.Value != row["COperID"])
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            if (DBNull.Value != row["CDateTime"])
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (DBNull.Value != row["LMOperID"])
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            if (DBNull.Value != row["LMDateTime"])
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            // Runs a separate detail query for this group while the master row is being mapped.
            // Reading N master rows therefore issues N more queries.
            model.Details = GetTimeSectDetailList(model.GroupID);
            return model;
        }

        /// <summary>
        /// Maps one Park_TimeSectD row. It covers up to seven start/end pairs, and each pair's
        /// values are set only when the column is not DBNull.
        /// </summary>
        private class DetailDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                TimeSectDetailModel model = new TimeSectDetailModel();
                model.GroupID = Convert.ToInt32(row["GroupID"]);
                model.WeekNo = Convert.ToInt32(row["WeekNo"]);

                if (DBNull.Value != row["Start1"])
                    model.Start1 = Convert.ToDateTime(row["Start1"]);
                if (DBNull.Value != row["End1"])
                    model.End1 = Convert.ToDateTime(row["End1"]);

                if (DBNull.Value != row["Start2"])
                    model.Start2 = Convert.ToDateTime(row["Start2"]);
                if (DBNull.Value != row["End2"])
                    model.End2 = Convert.ToDateTime(row["End2"]);

                if (DBNull.Value != row["Start3"])
                    model.Start3 = Convert.ToDateTime(row["Start3"]);
                if (DBNull.Value != row["End3"])
                    model.End3 = Convert.ToDateTime(row["End3"]);

                if (DBNull.Value != row["Start4"])
                    model.Start4 = Convert.ToDateTime(row["Start4"]);
                if (DBNull.Value != row["End4"])
                    model.End4 = Convert.ToDateTime(row["End4"]);

                if (DBNull.Value != row["Start5"])
                    model.Start5 = Convert.ToDateTime(row["Start5"]);
                if (DBNull.Value != row["End5"])
                    model.End5 = Convert.ToDateTime(row["End5"]);

                if (DBNull.Value != row["Start6"])
                    model.Start6 = Convert.ToDateTime(row["Start6"]);
                if (DBNull.Value != row["End6"])
                    model.End6 = Convert.ToDateTime(row["End6"]);

                if (DBNull.Value != row["Start7"])
                    model.Start7 = Convert.ToDateTime(row["Start7"]);
                if (DBNull.Value != row["End7"])
                    model.End7 = Convert.ToDateTime(row["End7"]);

                return model;
            }
        }
        #endregion

        #region TimeSectDao 成员

        public TimeSectDaoSqlServer()
        { }
        public TimeSectDaoSqlServer(string connectString)
        {
            this._connectString = connectString;
        }
        public TimeSectModel GetTimeSectMaster(int groupID)
        {
            // The integer group ID is formatted straight into the WHERE clause, for example
            // groupID 3 gives " WHERE GroupID = 3".
            List<TimeSectModel> list = DBAccessor.Query<TimeSectModel>(SQL_GET_MASTER + string.Format(" WHERE GroupID = {0}", groupID)
                , this);
            // Returns null when the query yields a null or empty list; if several rows match, only
            // the first is returned.
            return (list == null || list.Count == 0) ? null : list[0];
        }

        public List<TimeSectDetailModel> GetTimeSectDetailList(int groupID)
        {
            return DBAccessor.Query<TimeSectDetailModel>(SQL_GET_DETAIL + string.Format(" WHERE GroupID = {0}", groupID)
                , new DetailDBResultSetProcessor());
        }

        public int InsertParkYCDiscount(ParkYCDiscountModel mo)
        {
            // All thirteen values are written as quoted string literals, including the IDs and
            // times. The database therefore converts them to the column types.
            string sqlInsert = @" insert into Park_YC_Discount
                            (
                            LicensePlate,StartTime,EndTime,BusinessID,DiscountID,Status,UsedTime,InOutID,COperID,CDateTime,MOperID,MDateTime,OnlyOne
                            ) 
                            values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')
                            ";

            // Each value goes through Quote, which doubles single quotes so that a plate such as
            // O'K is inserted as O''K inside the literal.
            sqlInsert = string.Format(sqlInsert, Quote(mo.LicensePlate), Quote(mo.StartTime), Quote(mo.EndTime), Quote(mo.BusinessID),
                Quote(mo.DiscountID), Quote(mo.Status), Quote(mo.UsedTime), Quote(mo.InOutID), Quote(mo.COperID), Quote(mo.CDateTime), Quote(mo.MOperID),
                Quote(mo.MDateTime), Quote(mo.OnlyOne));
            int row = DBAccessor.ExecuteNonQuery(sqlInsert);
            // Collapses the affected-row count into a flag: 1 if any row was inserted, otherwise
            // 0.
            return row > 0 ? 1 : 0;
        }
        public bool ExistsParkYCDiscount(string carNo, string start, string end)
        {
            string sql = " select 1 from Park_YC_Discount where LicensePlate='{0}' and StartTime='{1}' and EndTime='{2}'";
            sql = string.Format(sql, Quote(carNo), Quote(start), Quote(end));
            object o = DBAccessor.ExecuteScalar(sql);
            // A null scalar means no row matched the plate, start and end strings exactly, giving
            // false; any non-null result gives true.
            return Convert.ToInt32(o == null ? 0 : 1) == 1 ? true : false;
        }
        #endregion

        /// <summary>
        /// Converts the value with Convert.ToString and replaces each ' with ''. A null value
        /// becomes an empty string.
        /// </summary>
        private static string Quote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
