/*
 * SQL Server implementation of the data service. Device rows become door models, and door state
 * rows are reset and updated. Notices are appended, and a linked door's recent access records are
 * checked. Each call opens and closes its own connection from the stored connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Dynamic;
using TordeNia.Common.Data;

namespace ALROREN.AM.Monitor.Services
{
    public class DefaultDataService : IDataService
    {
        private string _conn;

        public DefaultDataService(string conn)
        {
            _conn = conn;
        }

        public IEnumerable<Models.Device> CreateDevices()
        {
            List<Models.Device> result = new List<Models.Device>();

            // ISNULL turns missing addresses into 0 so the int casts in CreateDevice succeed. Rows
            // with a null or zero TypeID are excluded here, and types without a model come back
            // null and are skipped.
            string cmdText = "SELECT DevNo,DevName,TypeID,isnull(NodeAddress,0) NodeAddress,isnull(Address,0) Address,isNull(PartAddress,0) PartAddress FROM Pub_MonDeviceInfo WHERE isnull(TypeID,0)>0"; //查询所有的父设备

            using (SqlConnection conn = new SqlConnection(_conn))
            {
                conn.Open();
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = cmdText;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Models.Device device = CreateDevice(reader);
                            if (device != null) result.Add(device);
                        }
                    }
                }
            }

            return result;
        }

        private Models.Device CreateDevice(SqlDataReader reader)
        {
            // Only type 3 yields a model. DevNo and DevName are cast straight to string, so a NULL
            // in either column fails the cast.
            int typeID = (int)reader["TypeID"];//主设备类型

            Models.Device device = null;

            switch (typeID)
            {
                case 3://门禁
                    device = new Models.AcssDoorDevice() { PartAddress = (int)reader["PartAddress"] };
                    break;
                default:
                    return null;
            }

            device.No = (string)reader["DevNo"];
            device.Name = (string)reader["DevName"];
            device.NodeAddress = (int)reader["NodeAddress"];
            device.Address = (int)reader["Address"];

            return device;
        }

        public void InitState()
        {
            //清地图设备动态状态
            string sql1 = @"DELETE Pub_MonDeviceDynamicState
                    From 
                    (	
	                    SELECT DevNo  FROM Pub_MonDeviceInfo
	                    WHERE TypeID=3
                    ) T
                    Where T.DevNo=Pub_MonDeviceDynamicState.DevNo;";
            // sql2 runs right after sql1 in one batch. After the delete, every type-3 device gets
            // a fresh row with StateID 2, IsPrimary 1 and a fixed old LMDateTime. UpdateState only
            // updates and never inserts, so it depends on these rows existing.
            string sql2 = @"INSERT INTO Pub_MonDeviceDynamicState 
                    (DevNo,StateID,IsPrimary,LMDateTime) 
                SELECT DevNo,2 StateID,1 IsPrimary,'1970-1-1' LMDateTime 
                FROM Pub_MonDeviceInfo 
                WHERE TypeID=3;";
            Execute(sql1 + sql2);
        }

        private void Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(_conn))
            {
                conn.Open();
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = sql;
                    // Parameters are added only when some are given; otherwise the text runs as
                    // is.
                    if (parameters != null && parameters.Length > 0)
                        command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Doubles single quotes for values placed directly into SQL text, so a'b becomes a''b. A
        /// null value stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void UpdateState(string deviceNo, int state)
        {
            string sql =
              @"UPDATE Pub_MonDeviceDynamicState SET StateID=@StateID,LMDateTime=@LMDateTime WHERE DevNo=@DevNo";

            // A null device number is sent as an empty string, and the time as text in yyyy-MM-dd
            // HH:mm:ss form.
            Execute(sql,
                new SqlParameter("@StateID", (object)state),
                new SqlParameter("@LMDateTime", (object)DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@DevNo", (object)(deviceNo ?? string.Empty)));
        }

        public void WriteNotice(string deviceNo, string description, NoticeType type)
        {
            string sql =
             @"INSERT INTO Pub_MonNotice (DevNo,Type,Description,Flag,CDateTime) VALUES(@DevNo,@Type,@Description,0,@CDateTime)";

            // Flag starts at 0. The time comes from DateTime.Now.ToString(), which follows the
            // current culture's format, not UpdateState's fixed pattern.
            Execute(sql,
                new SqlParameter("@DevNo", (object)(deviceNo ?? string.Empty)),
                new SqlParameter("@Type", (object)(int)type),
                new SqlParameter("@Description", (object)(description ?? string.Empty)),
                new SqlParameter("@CDateTime", (object)DateTime.Now.ToString()));
        }

        public bool CheckSameDoor(string ControllerNo, int DoorNo)
        {
            // The subquery takes the SameRoomID of the given controller and door, and the outer
            // query picks one door of the room with that id. For an unknown door the comparison is
            // against NULL, nothing comes back, and the method returns false.
            var sql = string.Format(@"select top 1 ControllerNo,DoorNo from Acss_DoorSet where roomid =(	select top 1 SameRoomID from Acss_DoorSet where ControllerNo='{0}' and DoorNo={1})", EscapeSql(ControllerNo), DoorNo);
            IEnumerable<dynamic> query = null;
           

            using (DbContext ctx = new DbContext(this._conn))
            {
                query = ctx.Query(sql);
            }

            foreach (var row in query)
            {
                // An exception for a row is swallowed and the loop moves on, so the method ends in
                // false if nothing matched.
                try
                {
                    string ControllerNo1 = row.ControllerNo;
                    int DoorNo1 = row.DoorNo;

                    // DATEDIFF counts minute boundaries between that door's latest IODateTime and
                    // now, so a record 2 minutes 50 seconds old can count as 3 and fail the < 3
                    // test. The outer select has no door filter, so when the test passes it
                    // returns any one autoid.
                    sql = string.Format(@"select top 1 autoid from Acss_IORecord where DateDiff(MINUTE, (select top 1 IODateTime from Acss_IORecord where ControllerNo='{0}' and DoorNo={1}  order by autoid desc), GetDate())<3", EscapeSql(ControllerNo1), DoorNo1);
                    using (DbContext ctx = new DbContext(this._conn))
                    {                        
                        query = ctx.Query(sql);
                        foreach (var row1 in query)
                        {
                            if (row1.autoid > 0) {
                                return true;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return false;
        }
    }
}
