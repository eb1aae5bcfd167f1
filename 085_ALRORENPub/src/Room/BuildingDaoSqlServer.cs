/*
 * Reads building records from the VW_Building view and maps each row onto a BuildingModel. Both
 * queries share one SQL select. The list query maps every row, while the detail query appends a
 * BuildID filter and maps only the first row. Columns holding DBNull are skipped, so those model
 * fields keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Pub.Room
{
    /// <summary>
    /// 楼栋数据存取层-SqlServer2008实现
    /// </summary>
    public class BuildingDaoSqlServer : BuildingDao
    {
        /// <summary>
        /// The column names here must match those ProcessResultSet reads. The text ends without a
        /// WHERE clause so GetBuildingInfo can append one.
        /// </summary>
        private const string SQL_GET = @"
            SELECT [UptownID],[Uptown],[UptownCode],[BuildID],[PID]
                  ,[Building],[BuildingCode],[ObjectID],[Remark]
                  ,[FloorNumber],[CellNumber],BuildingType,Longitude,Latitude
              FROM VW_Building";

        private DbContext _db;
        public BuildingDaoSqlServer(DbContext db)
        {
            this._db = db;
        }
        /// <summary>
        /// 解析查询结果
        /// </summary>
        /// <param name="row">查询结果集中的记录</param>
        /// <returns></returns>
        public BuildingModel ProcessResultSet(DataRow row)
        {
            BuildingModel build = new BuildingModel();

            // Each nullable column is checked against DBNull first because Convert.ToInt32 and
            // Convert.ToDecimal throw on DBNull. Fields left unset keep whatever default
            // BuildingModel gives them.
            if (DBNull.Value != row["BuildID"])
                build.AutoID = Convert.ToInt32(row["BuildID"]);
            if (DBNull.Value != row["PID"])
                build.PID = Convert.ToInt32(row["PID"]);
            if (DBNull.Value != row["Building"])
                build.FullName = Convert.ToString(row["Building"]);
            if (DBNull.Value != row["BuildingCode"])
                build.Code = Convert.ToString(row["BuildingCode"]);
            if (DBNull.Value != row["BuildingType"])
                build.BuildingType = Convert.ToInt32(row["BuildingType"]);
            if (DBNull.Value != row["Longitude"])
                build.Longitude = Convert.ToDecimal(row["Longitude"]);
            if (DBNull.Value != row["Latitude"])
                build.Latitude = Convert.ToDecimal(row["Latitude"]);

            if (DBNull.Value != row["UptownID"])
                build.UptownID = Convert.ToInt32(row["UptownID"]);
            if (DBNull.Value != row["Uptown"])
                build.Uptown = Convert.ToString(row["Uptown"]);
            if (DBNull.Value != row["UptownCode"])
                build.UptownCode = Convert.ToString(row["UptownCode"]);

            if (DBNull.Value != row["ObjectID"])
                build.ObjectID = Convert.ToInt32(row["ObjectID"]);
            // Remark has no DBNull check; Convert.ToString returns an empty string for DBNull
            // instead of throwing.
            build.Remark = Convert.ToString(row["Remark"]);

            if (DBNull.Value != row["FloorNumber"])
                build.FloorNumber = Convert.ToInt32(row["FloorNumber"]);

            if (DBNull.Value != row["CellNumber"])
                build.CellNumber = Convert.ToInt32(row["CellNumber"]);

            return build;
        }
        /// <summary>
        /// 获取所有楼栋
        /// </summary>
        /// <returns></returns>
        public List<BuildingModel> GetBuildingList()
        {
            // When the view has no rows this stays null rather than becoming an empty list, so
            // callers must check for null.
            List<BuildingModel> rtval = null;
            DataSet rs = _db.QueryDataSet(SQL_GET);
            if (rs.Tables[0].Rows.Count > 0)
            {
                rtval = new List<BuildingModel>();
                foreach (DataRow row in rs.Tables[0].Rows)
                {
                    rtval.Add(ProcessResultSet(row));
                }
            }
            return rtval;
        }

        /// <summary>
        /// 获取楼栋详情
        /// </summary>
        /// <returns></returns>
        public BuildingModel GetBuildingInfo(int buildID)
        {
            // buildID is an int, so the appended text is only digits and an optional sign; for
            // example, 15 yields the select followed by WHERE BuildID=15.
            DataSet rs = _db.QueryDataSet(string.Format("{0} WHERE BuildID={1}", SQL_GET, buildID));
            // Only the first matching row is mapped, and null is returned when nothing matches.
            return rs.Tables[0].Rows.Count == 0 ? null : this.ProcessResultSet(rs.Tables[0].Rows[0]);
        }
    }
}
