/*
 * Stores and reads Pub_UptownStruct rows. Reads append a WHERE clause to SQL_GET and pass this
 * class as the processor, so ProcessResultSet maps each row to an UptownStructModel; the
 * single-row getters return the first row or null. The insert uses positional parameters on the
 * shared DBAccessor, which are created, filled and then cleared around the statement, while the
 * other queries and updates build SQL text and escape strings with GetFieldValueSql. On creation,
 * CDateTime and LMDateTime are set from the application clock, and the updates set LMDateTime from
 * the server's getdate().
 */
using System;
using System.Collections.Generic;
using System.Data;

using tordenia.os.Util;

namespace tordenia.os.Pub.Room
{
    public class UptownStructDaoSqlServer : DaoBase, UptownStructDao, DBResultSetProcessor
    {
        #region SQLs

        /// <summary>
        /// This column list must contain every name that ProcessResultSet reads, because a DataRow
        /// indexer given a missing column name throws.
        /// </summary>
        private const string SQL_GET = @"
            SELECT AutoID,FullName,CID,PID,PIDS,ModuleID,Remark
                  ,ObjectID,Code,Longitude,Latitude,StructType
                  ,CDateTime,LMDateTime
              FROM Pub_UptownStruct";

        private const string SQL_INSERT = @"INSERT INTO Pub_UptownStruct(FullName,CID,PID,PIDS,ModuleID,Remark
                  ,ObjectID,Code,Longitude,Latitude,StructType
                  ,CDateTime,LMDateTime) 
             VALUES(@FullName,@CID,@PID,@PIDS,@ModuleID,@Remark
                  ,@ObjectID,@Code,@Longitude,@Latitude,@StructType
                  ,@CDateTime,@LMDateTime)";
        #endregion
        #region DBResultSetProcessor 成员

        /// <summary>
        /// Every column, including AutoID, is checked for DBNull, and a null column leaves the
        /// model's default in place.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            UptownStructModel model = new UptownStructModel();
            if (DBNull.Value !=row["AutoID"])
            {
                model.AutoID = Convert.ToInt32(row["AutoID"]);
            }
            
            if (DBNull.Value != row["FullName"])
            {
                model.FullName = Convert.ToString(row["FullName"]);
            }
            if (DBNull.Value != row["CID"])
            {
                model.CID = Convert.ToInt32(row["CID"]);
            }
            if (DBNull.Value != row["PID"])
            {
                model.PID = Convert.ToInt32(row["PID"]);
            }
            if (DBNull.Value != row["PIDS"])
            {
                model.PIDS = Convert.ToString(row["PIDS"]);
            }
            if (DBNull.Value != row["ModuleID"])
            {
                model.ModuleID = Convert.ToInt32(row["ModuleID"]);
            }
            if (DBNull.Value != row["Remark"])
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["ObjectID"])
            {
                model.ObjectID = Convert.ToInt32(row["ObjectID"]);
            }
            if (DBNull.Value != row["Code"])
            {
                model.Code = Convert.ToString(row["Code"]);
            }
             if (DBNull.Value != row["Longitude"])
            {
                model.Longitude = Convert.ToDecimal(row["Longitude"]);
            }
             if (DBNull.Value != row["Latitude"])
             {
                 model.Latitude = Convert.ToDecimal(row["Latitude"]);
             }
            if (DBNull.Value != row["StructType"])
            {
                model.StructType = Convert.ToInt32(row["StructType"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            return model;
        }

        #endregion
        /// <summary>
        /// 获取小区结构信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public UptownStructModel GetUptownStructInfo(int autoId)
        {
            // autoId is an int, so it is formatted into the SQL without quotes.
            List<UptownStructModel> result = DBAccessor.Query<UptownStructModel>(string.Format("{0} WHERE AutoID={1}", SQL_GET, autoId), this);
            if (result == null || result.Count == 0)
                return null;
            return result[0];
        }

        /// <summary>
        /// 通过编号获取小区结构信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public UptownStructModel GetUptownStructInfoByCode(string code)
        {
            // The code is escaped and quoted. With no ORDER BY, when several rows share a code,
            // the row returned is whichever one the database sends first.
            List<UptownStructModel> result = DBAccessor.Query<UptownStructModel>(string.Format("{0} WHERE Code='{1}'", SQL_GET, GetFieldValueSql(code)), this);
            if (result == null || result.Count == 0)
                return null;
            return result[0];
        }

        /// <summary>
        /// 通过编号获取小区结构信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public UptownStructModel GetUptownStructInfoByCode(int cid, string code)
        {
            // This overload narrows the match by CID as well, so the same code can exist under
            // different CID values and still resolve to one row.
            List<UptownStructModel> result = DBAccessor.Query<UptownStructModel>(string.Format("{0} WHERE CID={1} and Code='{2}'", SQL_GET, cid, GetFieldValueSql(code)), this);
            if (result == null || result.Count == 0)
                return null;
            return result[0];
        }

        /// <summary>
        /// 添加小区结构信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddUptownStructInfo(UptownStructModel model)
        {
            // Both timestamps are set to the same local-clock value, and they are written back
            // onto the caller's model before the insert.
            model.CDateTime = DateTime.Now;
            model.LMDateTime = model.CDateTime;
            // The count of 13 must match the parameter indexes 0 to 12 and the placeholders in
            // SQL_INSERT, so adding a column means changing all three.
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@FullName", model.FullName);
            DBAccessor.AddParameters(1, "@CID", model.CID);
            DBAccessor.AddParameters(2, "@PID", model.PID);
            DBAccessor.AddParameters(3, "@PIDS", model.PIDS);
            DBAccessor.AddParameters(4, "@ModuleID", model.ModuleID);
            DBAccessor.AddParameters(5, "@Remark", model.Remark);
            DBAccessor.AddParameters(6, "@ObjectID", model.ObjectID);
            DBAccessor.AddParameters(7, "@Code", model.Code);
            DBAccessor.AddParameters(8, "@Longitude", model.Longitude);
            DBAccessor.AddParameters(9, "@Latitude", model.Latitude);
            DBAccessor.AddParameters(10, "@StructType", model.StructType);
            DBAccessor.AddParameters(11, "@CDateTime", model.CDateTime);
            DBAccessor.AddParameters(12, "@LMDateTime", model.LMDateTime);
            // The identity returned by the insert is cast to int and stored on the model. The
            // parameters are then cleared so the next statement on this accessor starts with none.
            model.AutoID=(int)DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();
            return model.AutoID;
        }

        /// <summary>
        /// 更新小区信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int UpdateUptownStructInfo(int autoId, string name, string code)
        {
            // Format index {0} is autoId but appears last, in the WHERE clause. The method returns
            // the affected row count, which is 0 when no row has that AutoID.
            string sql = string.Format("update Pub_UptownStruct set FullName='{1}',Code='{2}',LMDateTime=getdate() where AutoID={0}",
                autoId, GetFieldValueSql(name), GetFieldValueSql(code));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新小区信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int UpdateUptownStructInfo(int autoId, string name, string code, decimal longitude, decimal latitude)
        {
            // The arguments are passed as an object array. The decimals are written into the SQL
            // text unquoted, and the row count is returned just as in the shorter overload.
            string sql = string.Format("update Pub_UptownStruct set FullName='{1}',Code='{2}',Longitude={3},Latitude={4},LMDateTime=getdate() where AutoID={0}",
                new object[]{autoId, GetFieldValueSql(name), GetFieldValueSql(code), longitude, latitude});
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取楼层信息
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="floor"></param>
        /// <returns></returns>
        public UptownStructModel GetFloorInfo(int pid, int floor)
        {
            // CID is fixed at 3, and the floor number is matched against ObjectID among the rows
            // whose PID equals pid.
            List<UptownStructModel> result = DBAccessor.Query<UptownStructModel>(string.Format("{0} WHERE CID=3 and PID={1} and ObjectID={2}", SQL_GET, pid, floor), this);
            if (result == null || result.Count == 0)
                return null;
            return result[0];
        }

        /// <summary>
        /// 获取模组最大编号
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int GetMaxModuleID(int pid)
        {
            // MAX over no matching rows gives SQL NULL, which is checked for here and mapped to 0.
            // For example, ModuleIDs 1, 2 and 5 under a pid give 5, and no rows give 0.
            object result = DBAccessor.ExecuteScalar(string.Format("select max(ModuleID) from Pub_UptownStruct WHERE PID={0}", pid));
            if (result == null || result == DBNull.Value)
                return 0;
            return Convert.ToInt32(result);
        }
    }
}
