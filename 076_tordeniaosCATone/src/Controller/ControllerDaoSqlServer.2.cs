using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.Controller
{
    public class ControllerDaoSqlServer : DaoBase, ControllerDao, DBResultSetProcessor
    {
        /// <summary>
        /// The base select has no WHERE clause. Callers append " where ..." using the alias a.
        /// </summary>
        private const string SQL_GET
            = @"
            SELECT a.AreaID,a.ControllerNo,a.ControllerName,a.DeviceID,a.IntercomStatus
                  ,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime
              FROM Cat_Controller a";
        /// <summary>
        /// IntercomStatus is fixed at 1 for every new controller, whatever the model holds.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Cat_Controller(AreaID,ControllerNo,ControllerName,DeviceID,IntercomStatus,CUserID,CDateTime,LMUserID,LMDateTime) 
             VALUES(@AreaID,@ControllerNo,@ControllerName,@DeviceID,1,@CUserID,@CDateTime,@LMUserID,@LMDateTime)";

        /*
         *   结果集处理
         *   DBResultSetProcessor.ProcessResultSet
         */
        public object ProcessResultSet(DataRow row)
        {
            ControllerModel item = new ControllerModel();
            if (DBNull.Value != row["AreaID"])
            {
                item.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            // ControllerNo and ControllerName are not checked for DBNull, and a NULL value becomes
            // an empty string here.
            item.ControllerNo = (row["ControllerNo"].ToString());
            item.FullName = (row["ControllerName"].ToString());
            if (DBNull.Value != row["DeviceID"])
            {
                item.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }
            if (DBNull.Value != row["IntercomStatus"])
            {
                item.IntercomStatus = Convert.ToInt32(row["IntercomStatus"]);
            }
            if (DBNull.Value != row["CUserID"])
            {
                item.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                item.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMUserID"])
            {
                item.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                item.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return item;
        }
        /*
         *   获取出入口控制器
         *   areaId=停车场ID
         *   deviceId=设备编号
         *   return=出入口控制器
         */
        public ControllerModel GetController(int areaId, int deviceId)
        {
            List<ControllerModel> list = DBAccessor.Query<ControllerModel>(string.Format("{0} where a.AreaID={1} AND a.DeviceID={2}", SQL_GET, areaId,deviceId), this, 0);
            // Only the first matching row is returned, and null means no match. Duplicate
            // DeviceIDs in one area are not detected.
            return (list != null && list.Count != 0) ? list[0] : null;
        }
        /*
         *   获取出入口控制器
         *   areaId=停车场ID
         *   controllerNo=控制器编号
         *   return=出入口控制器
         */
        public ControllerModel GetControllerByNo(int areaId, string controllerNo)
        {
            List<ControllerModel> list = DBAccessor.Query<ControllerModel>(string.Format("{0} where a.AreaID={1} AND a.ControllerNo='{2}'", SQL_GET, areaId, GetFieldValueSql(controllerNo)), this, 0);
            return (list != null && list.Count != 0) ? list[0] : null;
        }
        public virtual long AddController(ControllerModel model)
        {
            // Creation and last-modified times are both set to the same local server time,
            // overwriting any values on the model.
            model.CreateDate = DateTime.Now;
            model.UpdateDate= model.CreateDate;

            // Parameters sit on the shared DBAccessor, so they are created, used and cleared
            // around one statement. The count of 8 must match the AddParameters calls.
            DBAccessor.CreateParameters(8);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@ControllerNo", model.ControllerNo);
            DBAccessor.AddParameters(2, "@ControllerName", model.FullName);
            DBAccessor.AddParameters(3, "@DeviceID", model.DeviceID);
            DBAccessor.AddParameters(4, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(5, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(6, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(7, "@LMDateTime", model.UpdateDate);

            long identity = DBAccessor.ExecuteIdentity(SQL_INSERT);
            // This line is skipped if ExecuteIdentity throws, which leaves the parameters on the
            // accessor.
            DBAccessor.ClearParameters();
            return identity;
        }

        /// <summary>
        /// Deletes every controller of the car park, not a single one.
        /// </summary>
        public virtual int DeleteController(int areaId)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            int n = DBAccessor.ExecuteNonQuery("delete from Cat_Controller where AreaID=@AreaID");

            DBAccessor.ClearParameters();
            return n;
        }

        public int UpdateIntercomStatus(int areaId, string controllerNo,int intercomStatus, int updateUserID)
        {
            // A user ID of 0 or less leaves LMUserID unchanged, and only the timestamp is
            // refreshed.
            if (updateUserID > 0)
            {
                return DBAccessor.ExecuteNonQuery(string.Format(
                @"update Cat_Controller 
                set IntercomStatus={2},LMUserID={3},LMDateTime={4} 
              where AreaID={0} and ControllerNo='{1}' ",
             areaId, GetFieldValueSql(controllerNo), intercomStatus, updateUserID, GetFieldValueSql(DateTime.Now)));
            }
            else
            {
                return DBAccessor.ExecuteNonQuery(string.Format(
                @"update Cat_Controller 
                set IntercomStatus={2},LMDateTime={3}
              where AreaID={0} and ControllerNo='{1}' ",
             areaId, GetFieldValueSql(controllerNo), intercomStatus, GetFieldValueSql(DateTime.Now)));
            }
        }
    }
}
