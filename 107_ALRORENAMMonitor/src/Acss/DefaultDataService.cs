/*
 * Reads access-control door and camera settings from SQL Server and writes door events back.
 * CreateDevices turns each configured door row into a DoorDevice and takes room paths from the
 * lazily loaded Locations map; CreateVideoDevices does the same for cameras. Both Log overloads
 * first ask CheckSameDoor whether to skip. If not, one batch updates Acss_DoorStatus, inserts an
 * Acss_IORecord row and returns its identity, which UpdateLog can later use to attach a photo
 * path. Location and door-type lookups are cached in fields after first use and never reloaded.
 */
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Collections;
using System.Linq;

namespace ALROREN.AM.Monitor.Acss
{
   using System.Dynamic;
   using ALROREN.AM.Monitor.Acss.Video;

    public class DefaultDataService : IDataService
    {
        /// <summary>
        /// Connection string used to open a new connection or DbContext for every query.
        /// </summary>
        private string _conn;
        private IDictionary<int, string> _locations;
        private IDictionary<int, string> _doorTypes;

        /// <summary>
        /// The update only fires when OpenMode actually changes, so UpdateTime keeps the time of
        /// the last change. It is also skipped when the stored mode is 12 and the new one is 30.
        /// For example, a stored 12 with a new 5 updates, but a stored 12 with a new 30 does not.
        /// </summary>
        private static readonly string SQL_TEMPLATE_UPDATE_STATUS = @"Update Acss_DoorStatus Set OpenMode={0},UpdateTime=GetDate()
              Where ControllerNo='{1}' and DoorNo={2} and OpenMode<>{0} and (OpenMode<>12 or (OpenMode=12 and 30<>{0}));";

        public DefaultDataService(string conn)
        {
            _conn = conn;
        }
      
        public IEnumerable<DoorDevice> CreateDevices()
        {
            List<DoorDevice> list = new List<DoorDevice>();
            // Doors whose RoomID is null or 0 are excluded. IOFlag defaults to 1, and NodeAddress
            // is 0 when the controller has no NodeNo, which CreateDevice uses to pick its address
            // formula.
            string sql = @"select C.ControllerNo,A.AutoID DoorID,A.DoorNo,A.RoomID,isNull(A.IOFlag,1) IOFlag,	                
                    A.DoorNo PartAddress,AP.AreaID,AP.AreaIDS,
                    (case when len(isnull(C.NodeNo,''))=0 then 0 else N.[Address] end) NodeAddress,
                    C.[Address] [Address],A.CameraNo
                FROM Acss_DoorSet A
                INNER JOIN Acss_Controller C on  A.ControllerNo=C.ControllerNo
                LEFT JOIN (SELECT * FROM Pub_Node WHERE ModuleID=1) N on C.NodeNo=N.NodeNo
                LEFT JOIN Acss_AreaParams AP on C.AreaNo=AP.AreaNo
                where isnull(A.RoomID,0)<>'0';";
            using (SqlConnection conn = new SqlConnection(_conn))
            {
                conn.Open();
                using (SqlCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = sql;
                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The reader stays open while CreateDevice runs, and the first access
                            // to Locations opens its own separate DbContext to fill the cache.
                            var dev = CreateDevice(reader);
                            if (dev != null)
                                list.Add(dev);
                        }
                    }
                }
            }
            return list;
        }

        private DoorDevice CreateDevice(SqlDataReader reader)
        {
            DoorDevice dev = new DoorDevice();
            dev.ControllerNo = (string)reader["ControllerNo"];
            // These direct casts require the exact column types (byte, short, int). Any other
            // type, or a DBNull in these columns, throws InvalidCastException.
            dev.DoorNo = (byte)reader["DoorNo"];
            dev.DoorID = (short)reader["DoorID"];
            var nodeAddr = (int)reader["NodeAddress"];
            var boxAddr = (short)reader["Address"];
            // Without a node, Addr is the box address. With one, the low nibble of the box address
            // is shifted into the high bytes. For example, nodeAddr 5 and boxAddr 0x23 give 3 << 4
            // = 48, 48 * 256 = 12288, plus 5 = 12293.
            dev.Addr = nodeAddr == 0 ? boxAddr : (nodeAddr + ((boxAddr & 0x0f) << 4) * 256);
            string location = string.Empty;
            dev.IOFlag = (short)reader["IOFlag"];
            dev.VideoNo = reader["CameraNo"] == DBNull.Value ? null : (string)reader["CameraNo"];
      
            // A missing RoomID leaves location empty. An ID that is absent from the map makes
            // TryGetValue set location to null.
            if (reader["RoomID"] != DBNull.Value)
                Locations.TryGetValue((short)reader["RoomID"], out location);
            if (reader["AreaIDS"] != DBNull.Value &&
                !string.IsNullOrWhiteSpace((string)reader["AreaIDS"]))
            {
                // A comma-separated list such as "3,5" becomes [3,5]. An empty or non-numeric
                // piece, as in "1,,2", makes int.Parse throw FormatException, and the exception
                // leaves CreateDevices.
                dev.AlarmAreaIDs = ((string)reader["AreaIDs"])
                    .Split(',')
                    .Select(i => int.Parse(i))
                    .ToArray();
            }
            if (reader["AreaID"] != DBNull.Value)
            {
                dev.AreaID = (short)reader["AreaID"];
                int[] ids = { dev.AreaID };
                // Union merges the single AreaID into the list without duplicates. For example,
                // [3,5] with 5 stays [3,5], and [3] with 7 becomes [3,7].
                dev.AlarmAreaIDs = dev.AlarmAreaIDs == null ? ids
                    : dev.AlarmAreaIDs.Union(ids).ToArray();
            }
            dev.Location = location;
            return dev;
        }

        private IDictionary<int, string> Locations
        {
            get
            {
                if (_locations == null)
                {
                    // The recursive query starts at root rows (PID=0) and appends each child's
                    // FullName with '-'. A node under root A and parent B therefore gets the path
                    // "A-B-Name", keyed by its AutoID.
                    var sql = @"with cte
                        as
                        (
	                        select AutoID ID,FullName Name,convert(varchar(max),FullName) Path 
	                        from Pub_UptownStruct
	                        where PID=0
	                        union all
	                        select t.AutoID ID,t.FullName Name,convert(varchar(max),cte.path+'-'+t.FullName) Path 
	                        from Pub_UptownStruct t
	                        join cte on t.PID=cte.ID
                        )
                        select * from cte
                        order by ID
                        ";
                    using (var db = new DbContext(_conn))
                    {
                        var list = db.Query(sql);
                        // ToDictionary throws if the query returns the same ID twice, and then the
                        // cache stays null.
                        _locations = list.ToDictionary(i => (int)i.ID, i => (string)i.Path);
                    }
                }
                return _locations;
            }
        }

        private void Execute(string sql)
        {
            using (SqlConnection conn = new SqlConnection(_conn))
            {
                conn.Open();
                using (SqlCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = sql;
                    comm.ExecuteNonQuery();
                }
            }
        }

        private static string Escape(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal built with
            // string.Format. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        //22 82 消息类
        public long Log(DoorDevice device, TordeNia.CardSystem.Server.Packages.Acss.X2282ResPackage package)
        {
            //检查是否使用同一个门,如果同一个门不输出信息.
            if (CheckSameDoor(device.ControllerNo, device.DoorNo))
                return 0;
            // The status update, record insert and identity select run as one batch, so the value
            // returned comes from the inserted row.
            string sql = string.Format(SQL_TEMPLATE_UPDATE_STATUS,
                package.DoorType,
                Escape(device.ControllerNo),
                device.DoorNo);
            string insertSql = @"INSERT INTO Acss_IORecord 
                (ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime) 
                VALUES('{0}',{1},'{2}',{3},'{4}',{5},GetDate());";
            sql += string.Format(insertSql,
                Escape(device.ControllerNo),
                device.DoorNo,
                package.CardMaterial == 0 ? string.Empty : Escape(package.CardID),
                package.CardMaterial,
                package.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                package.DoorType);
            sql += ";Select @@IDENTITY ;";
            long ret = 0;
            using (var db = new DbContext(_conn))
            {
                // The batch returns @@IDENTITY as a decimal, which is converted to long for the
                // caller and later for UpdateLog.
                ret = (long)db.GetSingle<decimal>(sql);
            }
            return ret;
        }

        private IDictionary<int, string> InnerGetDoorTypes()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            string sql = "SELECT ItemID,ItemName FROM Sys_TypeList WHERE SysType='AcssOpenMode' AND LangID=1";
            using (var db = new DbContext(_conn))
            {
                var list = db.Query(sql).ToList();
                // Add throws on a duplicate ItemID, so the door-type map requires unique ids
                // within this SysType and LangID.
                foreach (dynamic t in list)
                    dict.Add((int)t.ItemID, (string)t.ItemName);
            }
            return dict;
        }

        public IDictionary<int, string> GetDoorTypes()
        {
            if (_doorTypes == null)
            {
                // Loaded on the first call and reused afterwards. A failed load leaves the field
                // null, so the next call tries again.
                _doorTypes = InnerGetDoorTypes();
            }
            return _doorTypes;
        }

        public void InitStatus()
        {
            try
            {
                // Rebuilds the status table with OpenMode 0 and a fixed early time for every door.
                // Any exception is swallowed, so a failure leaves whatever rows the batch had
                // already affected.
                string sql = @"delete Acss_DoorStatus;
                insert into Acss_DoorStatus
                select ControllerNo,DoorNo,0,'1970-1-1' from Acss_DoorSet";
                using (var db = new DbContext(_conn))
                {
                    db.Excute(sql);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 检查是否是同一个门,是返回true,否则false
        /// </summary>
        /// <param name="ControllerNo"></param>
        /// <param name="DoorNo"></param>
        /// <returns></returns>
        public bool CheckSameDoor(string ControllerNo, int DoorNo)
        {
            // Finds one door whose RoomID equals the SameRoomID of the given door. If that door
            // has no SameRoomID, nothing matches and the method returns false.
            string sField = string.Format("select top 1 ControllerNo,DoorNo from Acss_DoorSet where roomid =(\tselect top 1 SameRoomID from Acss_DoorSet where ControllerNo='{0}' and DoorNo={1})", Escape(ControllerNo), DoorNo);
            IEnumerable<dynamic> up = null;
            using (var db = new DbContext(_conn))
            {
                up = db.Query(sField);
            }
            foreach (dynamic obj in up)
            {
                // A failure while checking one row is ignored, and the loop moves on to any other
                // row.
                try
                {
                    string s = obj.ControllerNo;
                    int i = obj.DoorNo;
                    // The outer select returns a row whenever that door's most recent record, by
                    // highest autoid, is under 3 minutes old. So a return of true means the paired
                    // door logged an event in the last three minutes.
                    sField = string.Format(@"select top 1 autoid from Acss_IORecord where DateDiff(MINUTE, (select top 1 IODateTime from Acss_IORecord where ControllerNo='{0}' and DoorNo={1}  order by autoid desc), GetDate())<3", Escape(s), i);

                    using (var db = new DbContext(_conn))
                    {
                        up = db.Query(sField);
                        foreach (dynamic obj2 in up)
                        {
                            if (obj2.autoid > 0)
                            {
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

        /// <summary>
        /// Logs an event that has no card. Both Log overloads and CheckSameDoor use the same
        /// same-door rule, and a skipped event returns 0 instead of an identity.
        /// </summary>
        public long Log(DoorDevice device,int doorType)
        {
            //检查是否使用同一个门,如果同一个门不输出信息.
            if (CheckSameDoor(device.ControllerNo, device.DoorNo))
                return 0;

            DateTime dt = DateTime.Now;
            string sql = string.Format(SQL_TEMPLATE_UPDATE_STATUS,
                doorType,
                Escape(device.ControllerNo),
                device.DoorNo);
            string insertSql = @"INSERT INTO Acss_IORecord 
                (ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime) 
                VALUES('{0}',{1},'{2}',{3},'{4}',{5},GetDate())";
            // Uses the local current time as IODateTime, since this overload receives no event
            // time, and writes an empty CardID with material 0.
            sql += string.Format(insertSql,
                Escape(device.ControllerNo),
                device.DoorNo, 
                string.Empty, 
                0,
                dt.ToString("yyyy-MM-dd HH:mm:ss"),
                doorType);
            sql += ";Select @@IDENTITY ;";
            long ret = 0;
            using (var db = new DbContext(_conn))
            {
                ret = (long)db.GetSingle<decimal>(sql);
            }
            return ret;
        }

          
        /// <summary>
        /// Updates the door status only. It writes no Acss_IORecord row and does not run the
        /// same-door check.
        /// </summary>
        public void Log2081(DoorDevice device, int doorType)
        {
            DateTime dt = DateTime.Now; 
            string sql = string.Format(SQL_TEMPLATE_UPDATE_STATUS,
                doorType,
                Escape(device.ControllerNo),
                device.DoorNo);

            using (var db = new DbContext(_conn))
            {
                db.Excute(sql);
            }
        }

      
        public void UpdateLog(long id, string path)
        {
            dynamic obj = new ExpandoObject();
            obj.AutoID = id;
            obj.Photo = path;
            using (var db = new DbContext(_conn))
            {
                // AutoID is the key column, so only the Photo column of the record whose id Log
                // returned is changed.
                db.Update(obj, new string[] { "AutoID" }, table: "Acss_IORecord");
            }
        }


        private DHVideoDevice ParseDHVideo(dynamic record)
        {
            DHVideoDevice info = new DHVideoDevice(); 
            info.No = record.No;
            info.Name = record.Name;
            info.IP = record.IP;
            // The camera's UserName column is stored in UserId.
            info.UserId = record.UserName;
            info.Password = record.Password;
            info.Port = record.Port;
            return info;
        }
      
        public IEnumerable<IVideoDevice> CreateVideoDevices()
        {
            List<IVideoDevice> list = new List<IVideoDevice>();
            string sql = @"
                SELECT [No]
                      ,[Name]
                      ,[IP]
                      ,[UserName]
                      ,[Password]
                      ,[Port]      
                  FROM Acss_CameraSet";
            IEnumerable<dynamic> rs = null;
            using (var db = new DbContext(_conn))
            {
                rs = db.Query(sql);
            }
            // Each row in Acss_CameraSet becomes one DHVideoDevice. An empty table yields an empty
            // list.
            foreach (dynamic record in rs)
            {
                dynamic dev = this.ParseDHVideo(record);
                list.Add(dev);
            }
            return list;
        }


    }
}
