/*
 * Records which devices each intercom administrator is assigned, by parking area and device
 * number, in the Cat_IntercomAdminDevice table. The SQL Server DAO builds each query from a base
 * SELECT plus its own WHERE and ORDER BY. It binds values through the shared DBAccessor and hands
 * every returned row to its own ProcessResultSet, which turns the row into an
 * IntercomAdminDeviceModel. Each parameterised method keeps the same order: CreateParameters with
 * the count, AddParameters by index, execute, then ClearParameters. The MySQL DAO adds nothing, so
 * it runs the same SQL text.
 */
namespace tordenia.os.CATone.IntercomAdminDevice
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using tordenia.os.Util;

    #region 数据模型
    /// <summary>
    /// Row shape shared by both SELECTs below. CDateTime is nullable, so a row whose date column is
    /// NULL leaves it unset. AreaName comes from a joined table rather than from the assignment
    /// table.
    /// </summary>
    [DataContract]
    public class IntercomAdminDeviceModel : ResultData
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]

        public long AutoID { get; set; }
        /// <summary>
        /// 管理员ID
        /// </summary>
        [DataMember]
        public int UserID { get; set; }

        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }


        /// <summary>
        /// 管理员授权的出口门禁控制器编号
        /// </summary>
        [DataMember]
        public string DeviceNo { get; set; }


        /// <summary>
        /// 管理员授权叫号管理的门禁控制器、出口控制器的名称，在线机=N,中间机=M+N
        /// </summary>
        [DataMember]
        public string DeviceName { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime? CDateTime { get; set; }


        /// <summary>
        /// 停车场名
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }

    }
    #endregion

    /// <summary>
    /// Passing this object as the processor to Query sends each row through ProcessResultSet below.
    /// </summary>
    public class IntercomAdminDeviceDaoSqlServer : DaoBase, IntercomAdminDeviceDao, DBResultSetProcessor
    {
        #region SQL
        /// <summary>
        /// Base query that callers extend with a WHERE clause. The LEFT JOIN keeps an assignment
        /// even when its AreaID has no Cat_AreaParams row; AreaName then comes back NULL.
        /// </summary>
        private const string SQL_GET =
            @"
                SELECT a.AutoID,a.UserID,a.AreaID,a.DeviceNo,a.DeviceName,a.CDateTime
                       ,b.AreaName
                  FROM Cat_IntercomAdminDevice a LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        /// <summary>
        /// Builds device rows from area rights instead of from stored assignments. Each controller
        /// in an area the user holds a right for yields one row, with AutoID fixed at 0 because no
        /// assignment row exists. Example: a user with rights on two areas that hold 3 and 4
        /// controllers gets 7 rows.
        /// </summary>
        private const string SQL_GET_CONTROLLER =
            @"
                SELECT 0 as AutoID,a.UserID,a.AreaID,c.ControllerNo as DeviceNo,c.ControllerName as DeviceName,c.CDateTime
                       ,b.AreaName
                  FROM Cat_IntercomAdminRight a
             LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID
             LEFT JOIN Cat_Controller c ON a.AreaID=c.AreaID";

        /// <summary>
        /// CDateTime is bound to the local time at insert, not taken from the model.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_IntercomAdminDevice(UserID,AreaID,DeviceNo,DeviceName,CDateTime) VALUES(@UserID,@AreaID,@DeviceNo,@DeviceName,@CDateTime)";


        #endregion
        #region (IntercomAdminDeviceDao)
        /// <summary>
        /// Processing command result data
        /// </summary>
        /// <param name="row">Record data</param>
        /// <returns>Data object</returns>
        object DBResultSetProcessor.ProcessResultSet(System.Data.DataRow row)
        {
            // These column names must match the aliases in both SELECTs. SQL_GET_CONTROLLER
            // renames ControllerNo and ControllerName so that this one mapping serves it too.
            IntercomAdminDeviceModel item = new IntercomAdminDeviceModel();
            item.AutoID = Convert.ToInt64(row["AutoID"]);
            item.UserID = Convert.ToInt32(row["UserID"]);
            item.AreaID = Convert.ToInt32(row["AreaID"]);
            // Convert.ToString turns a NULL AreaName from the LEFT JOIN into an empty string.
            item.AreaName = Convert.ToString(row["AreaName"]);
            item.DeviceNo = Convert.ToString(row["DeviceNo"]);
            item.DeviceName = Convert.ToString(row["DeviceName"]);
            // CDateTime is the only column checked for DBNull; for a NULL date the property stays
            // null instead of failing the conversion.
            if (row["CDateTime"] != DBNull.Value) item.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            return item;
        }

        /// <summary>
        /// A null or DBNull scalar counts as no match, so the result is true only when at least one
        /// row matches all three keys.
        /// </summary>
        public virtual bool ExistsIntercomAdminDevice(int userId, int areaId, string deviceNo)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@UserID", userId);
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            DBAccessor.AddParameters(2, "@DeviceNo", deviceNo);
            object value = DBAccessor.ExecuteScalar("select count(*) from Cat_IntercomAdminDevice where UserID=@UserID and AreaID=@AreaID and DeviceNo=@DeviceNo");
            // Clearing after the call keeps these parameters from carrying into the next command
            // on the shared DBAccessor.
            DBAccessor.ClearParameters();
            return (value != null) && (value != DBNull.Value) && (Convert.ToInt32(value) > 0);
        }
        public virtual IntercomAdminDeviceModel GetIntercomAdminDevice(int userId, int areaId, string deviceNo)
        {
            string sql = string.Format("{0} WHERE a.UserID=@UserID and a.AreaID=@AreaID and a.DeviceNo=@DeviceNo", SQL_GET);
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@UserID", userId);
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            DBAccessor.AddParameters(2, "@DeviceNo", deviceNo);
            List<IntercomAdminDeviceModel> list = DBAccessor.Query<IntercomAdminDeviceModel>(sql, this);
            DBAccessor.ClearParameters();
            // Returns the first matching row, or null when the query gives no list or an empty
            // one.
            return (list != null) && (list.Count > 0) ? list[0] : null;
        }
        public virtual List<IntercomAdminDeviceModel> GetIntercomAdminDeviceList(int userId)
        {
            string sql = string.Format("{0} WHERE a.UserID=@UserID ORDER BY a.DeviceName", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@UserID", userId);
            List<IntercomAdminDeviceModel> list = DBAccessor.Query<IntercomAdminDeviceModel>(sql, this);
            DBAccessor.ClearParameters();
            return list;
        }

        /// <summary>
        /// Uses the same row type as GetIntercomAdminDeviceList(int), but reads through
        /// SQL_GET_CONTROLLER. The result is every controller in the user's granted areas, each
        /// with AutoID 0, sorted by controller name.
        /// </summary>
        public virtual List<IntercomAdminDeviceModel> GetIntercomAdminControllerList(int userId)
        {
            string sql = string.Format("{0} WHERE a.UserID=@UserID ORDER BY c.ControllerName", SQL_GET_CONTROLLER);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@UserID", userId);
            List<IntercomAdminDeviceModel> list = DBAccessor.Query<IntercomAdminDeviceModel>(sql, this);
            DBAccessor.ClearParameters();
            return list;
        }
        public List<IntercomAdminDeviceModel> GetIntercomAdminDeviceList(int areaId, string deviceNo)
        {
            string sql = string.Format("{0} WHERE a.AreaID=@AreaID and a.DeviceNo=@DeviceNo ORDER BY a.DeviceName", SQL_GET);
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@DeviceNo", deviceNo);
            List<IntercomAdminDeviceModel> list = DBAccessor.Query<IntercomAdminDeviceModel>(sql, this);
            DBAccessor.ClearParameters();
            return list;
        }
        /// <summary>
        /// Lists the other administrators assigned to one device in one area, leaving out
        /// excludedUserID.
        /// </summary>
        public List<IntercomAdminDeviceModel> GetOtherIntercomAdminDeviceList(int areaId, string deviceNo, int excludedUserID)
        {
            string sql = string.Format("{0} WHERE a.AreaID=@AreaID and a.DeviceNo=@DeviceNo and a.UserID<>@UserID ORDER BY a.DeviceName", SQL_GET);
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@DeviceNo", deviceNo);
            DBAccessor.AddParameters(2, "@UserID", excludedUserID);
            List<IntercomAdminDeviceModel> list = DBAccessor.Query<IntercomAdminDeviceModel>(sql, this);
            DBAccessor.ClearParameters();
            return list;
        }
        /// <summary>
        /// Ignores model.AutoID and model.CDateTime, and returns whatever ExecuteIdentity yields
        /// for the insert.
        /// </summary>
        public virtual long AddIntercomAdminDevice(IntercomAdminDeviceModel model)
        {
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@UserID", model.UserID);
            DBAccessor.AddParameters(1, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(2, "@DeviceNo", model.DeviceNo);
            DBAccessor.AddParameters(3, "@DeviceName", model.DeviceName);
            DBAccessor.AddParameters(4, "@CDateTime", DateTime.Now);
            long returnValue = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();
            return returnValue;
        }
        /// <summary>
        /// Returns ExecuteNonQuery's result for the delete; a key triple that matches no row
        /// deletes nothing.
        /// </summary>
        public virtual int DeleteIntercomAdminDevice(int userId, int areaId, string deviceNo)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@UserID", userId);
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            DBAccessor.AddParameters(2, "@DeviceNo", deviceNo);
            int returnValue = DBAccessor.ExecuteNonQuery("delete from Cat_IntercomAdminDevice where UserID=@UserID and AreaID=@AreaID and DeviceNo=@DeviceNo");
            DBAccessor.ClearParameters();
            return returnValue;
        }
        public virtual int DeleteIntercomAdminDevice(long autoId)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", autoId);
            int returnValue = DBAccessor.ExecuteNonQuery("delete from Cat_IntercomAdminDevice where AutoID=@AutoID");
            DBAccessor.ClearParameters();
            return returnValue;
        }

        /// <summary>
        /// Unlike the other methods, this one sets no parameters. The AutoID list goes through
        /// GetFieldValueSql and is placed inside the IN clause of the statement text.
        /// </summary>
        public virtual int DeleteIntercomAdminDevice(string autoIDs)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("delete from Cat_IntercomAdminDevice where AutoID in ({0})", GetFieldValueSql(autoIDs)));
        }
        #endregion
    }

    /// <summary>
    /// Inherits every query and row mapping unchanged.
    /// </summary>
    public class IntercomAdminDeviceDaoMySql : IntercomAdminDeviceDaoSqlServer
    {
    }
}
