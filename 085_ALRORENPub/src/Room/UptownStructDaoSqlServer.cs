/*
 * Reads the residential structure tree (compounds, buildings and their child nodes) from the
 * Pub_UptownStruct table in SQL Server through an injected DbContext. Every query starts from
 * SQL_GET. ProcessResultSet maps each returned row to an UptownStructModel. The list methods
 * return null rather than an empty list when no rows match. Deletion walks the tree through
 * GetChildUptownStructList, so the list query and the delete procedure together define how a
 * subtree is removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using TordeNia.Common.Data;
using TordeNia.Common;

namespace ALROREN.Pub.Room
{
    public class UptownStructDaoSqlServer : UptownStructDao
    {
        /// <summary>
        /// The context is given once in the constructor and shared by every query in this instance.
        /// </summary>
        private DbContext _db;

        public UptownStructDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// Filters are added by appending a WHERE clause to this text, so it must end after the
        /// FROM clause with no WHERE or ORDER BY of its own.
        /// </summary>
        private const string SQL_GET = @"
            SELECT [AutoID],[FullName],[Code],[CID],[PID],[PIDS],[ModuleID],[Remark],[ObjectID]
                  ,Longitude,Latitude,StructType,HouseType,HouseUse,HouseRightType
                  ,OwnerName,OwnerCountry,OwnerIdentityType,OwnerIdentityNo,OwnerPhone
              FROM Pub_UptownStruct";

        public UptownStructModel ProcessResultSet(DataRow row)
        {
            UptownStructModel q = new UptownStructModel();
            // A NULL column leaves the property at its default value (0 or null) instead of
            // throwing from Convert. A column missing from the result set throws
            // ArgumentException, so this mapping and SQL_GET must stay in step.
            if (DBNull.Value != row["AutoID"]) { q.AutoID = Convert.ToInt32(row["AutoID"]); }
            if (DBNull.Value != row["CID"]) { q.CID = Convert.ToInt32(row["CID"]); }
            if (DBNull.Value != row["PID"]) { q.PID = Convert.ToInt32(row["PID"]); }
            if (DBNull.Value != row["PIDS"]) { q.PIDS = Convert.ToString(row["PIDS"]); }
            if (DBNull.Value != row["FullName"]) { q.FullName = Convert.ToString(row["FullName"]); }
            if (DBNull.Value != row["Code"]) { q.Code = Convert.ToString(row["Code"]); }
            if (DBNull.Value != row["ModuleID"]) { q.ModuleID = Convert.ToInt32(row["ModuleID"]); }
            if (DBNull.Value != row["Remark"]) { q.Remark = Convert.ToString(row["Remark"]); }
            if (DBNull.Value != row["ObjectID"]) { q.ObjectID = Convert.ToInt32(row["ObjectID"]); }
            if (DBNull.Value != row["Longitude"]) { q.Longitude = Convert.ToDecimal(row["Longitude"]); }
            if (DBNull.Value != row["Latitude"]) { q.Latitude = Convert.ToDecimal(row["Latitude"]); }
            if (DBNull.Value != row["StructType"]) { q.StructType = Convert.ToInt32(row["StructType"]); }
            return q;
        }

        // 获取小区楼栋列表
        public List<UptownStructModel> GetUptownStructList()
        {
            List<UptownStructModel> objList = null;
            DataSet objDataSet = _db.QueryDataSet(SQL_GET);
            // Assumes the query always returns at least one table. With zero rows the method
            // returns null, not an empty list.
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                objList = new List<UptownStructModel>();
                foreach (DataRow row in objDataSet.Tables[0].Rows)
                {
                    objList.Add(ProcessResultSet(row));
                }
            }
            return objList;
        }

        // 获取小区楼栋子列表
        public List<UptownStructModel> GetChildUptownStructList(int pid)
        {
            List<UptownStructModel> objList = null;
            // pid is an int, so the composed text is a plain number, for example " WHERE PID=5".
            string strSql = string.Format("{0} WHERE PID={1}", SQL_GET, pid);
            DataSet objDataSet = _db.QueryDataSet(strSql);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                objList = new List<UptownStructModel>();
                foreach (DataRow row in objDataSet.Tables[0].Rows)
                {
                    objList.Add(ProcessResultSet(row));
                }
            }
            return objList;
        }

        public UptownStructModel GetUptownStructInfo(int autoId)
        {
            string strSql = string.Format("{0} WHERE AutoID={1}", SQL_GET, autoId);
            DataSet objDataSet = _db.QueryDataSet(strSql);
            // No match yields null. AutoID is expected to be unique, so only the first row is
            // mapped.
            if (objDataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return ProcessResultSet(objDataSet.Tables[0].Rows[0]);
        }

        /// <summary>
        /// 可递归删除小区或楼栋子项记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int DeleteUptownStructAndChildren(int autoId)
        {
            int re = 0;
            // Null means no children, which is why it is checked before the loop.
            List<UptownStructModel> childList = GetChildUptownStructList(autoId);
            if(childList != null && childList.Count > 0)
            {
                foreach (UptownStructModel objInfo in childList)
                {
                    // Deletes children before their parent, depth first. For root 1 with child 2
                    // and grandchild 3, the stored procedure runs for 3, then 2, then 1. Recursion
                    // depth equals the depth of the tree.
                    re += DeleteUptownStructAndChildren(objInfo.AutoID);
                }
            }
            // re adds up the results of every Excute call in the subtree. For the three-node
            // example it is the sum of the three results.
            re += _db.Excute(string.Format("exec Pub_UptownStruct_Delete {0}", autoId));
            return re;
        }
    }
}
