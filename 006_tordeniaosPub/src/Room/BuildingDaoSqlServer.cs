/*
 * Loads building records from the VW_Building view into BuildingModel objects and counts a
 * building's floors. GetBuildingList and GetBuildingInfo share SQL_GET and hand each row to
 * ProcessResultSet through DBAccessor.Query. GetFloorNumber runs its own scalar count against
 * Pub_UptownStruct.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// 楼栋Dao
    /// </summary>
    public class BuildingDaoSqlServer : DaoBase,BuildingDao, DBResultSetProcessor
    {
        /// <summary>
        /// This query has no WHERE clause, so GetBuildingInfo appends its filter with WHERE rather
        /// than AND.
        /// </summary>
        private const string SQL_GET = @"
            SELECT [UptownID],[Uptown],[UptownCode],[BuildID],[PID]
                  ,[Building],[BuildingCode],[ObjectID],[Remark]
                  ,[FloorNumber],[CellNumber],BuildingType,Longitude,Latitude
              FROM VW_Building";
        public object ProcessResultSet(DataRow row)
        {
            // Every column except Remark is checked for DBNull, so a NULL leaves that model
            // property at its default. BuildID maps to AutoID, Building to FullName and
            // BuildingCode to Code. Remark becomes an empty string when NULL.
            BuildingModel model = new BuildingModel();
            if (DBNull.Value != row["BuildID"])
            {
                model.AutoID = Convert.ToInt32(row["BuildID"]);
            }
            if (DBNull.Value != row["PID"])
            {
                model.PID = Convert.ToInt32(row["PID"]);
            }
            if (DBNull.Value != row["Building"])
            {
                model.FullName = Convert.ToString(row["Building"]);
            }
            if (DBNull.Value != row["BuildingCode"])
            {
                model.Code = Convert.ToString(row["BuildingCode"]);
            }
            if(DBNull.Value !=row["BuildingType"])
            {
                model.BuildingType = Convert.ToInt32(row["BuildingType"]);
            }
            if (DBNull.Value != row["Longitude"])
            {
                model.Longitude = Convert.ToDecimal(row["Longitude"]);
            }
            if (DBNull.Value != row["Latitude"])
            {
                model.Latitude = Convert.ToDecimal(row["Latitude"]);
            }
            if (DBNull.Value != row["UptownID"])
            {
                model.UptownID = Convert.ToInt32(row["UptownID"]);
            }
            if (DBNull.Value != row["Uptown"])
            {
                model.Uptown = Convert.ToString(row["Uptown"]);
            }
            if (DBNull.Value != row["UptownCode"])
            {
                model.UptownCode = Convert.ToString(row["UptownCode"]);
            }
            if (DBNull.Value != row["ObjectID"])
            {
                model.ObjectID = Convert.ToInt32(row["ObjectID"]);
            }
            model.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["FloorNumber"])
            {
                model.FloorNumber = Convert.ToInt32(row["FloorNumber"]);
            }
            if (DBNull.Value != row["CellNumber"])
            {
                model.CellNumber = Convert.ToInt32(row["CellNumber"]);
            }

            return model;
        }

        public List<BuildingModel> GetBuildingList()
        {
            return DBAccessor.Query<BuildingModel>(SQL_GET, this);
        }

        public BuildingModel GetBuildingInfo(int buildID)
        {
            List<BuildingModel> list = DBAccessor.Query<BuildingModel>(string.Format("{0} WHERE BuildID={1}", SQL_GET,buildID), this);
            // Returns null when no row matches; if several rows share the BuildID, only the first
            // is used.
            return (list == null || list.Count == 0) ? null : list[0];
        }

        public int GetFloorNumber(int buildID)
        {
            int retValue = 0;
            // Counts Pub_UptownStruct rows with CID=3 whose PID is this building, rather than
            // reading the view's FloorNumber column.
            object o=DBAccessor.ExecuteScalar(string.Format("select count(*) from Pub_UptownStruct WHERE CID=3 and PID={0}", buildID));
            if (o != null)
            {
                // A null result or text that does not parse leaves retValue at 0; a scalar of 7
                // gives 7.
                int.TryParse(o.ToString(), out retValue);
            }
            return retValue;
        }
    }
}
