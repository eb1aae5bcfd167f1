/*
 * Gathers the kiosk's data calls that are not about parking lots: a localizer lookup, the dog
 * info, writing self-service terminal records, logs, refunds, events and device rows, and running
 * SQL text a caller has already built. Each direct query opens its own DbContext from
 * CreateDbContext inside a using block, so no connection outlives one call. The terminal calls
 * instead build a fresh DLL_ or SelfServiceDevice object per call from the shared _conn and _type
 * fields and return its answer unchanged. Error handling differs by method: some catch everything
 * and return false, an empty string or an empty table, while the rest let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TordeNia.CardSystem.Server.Dog;
using TordeNia.CardSystem.Function;
using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;



namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        public Models.Localizer FindLocalizerByID(string id)
        {
            // The columns are aliased to No, MapNo, X, Y and AreaName, the names
            // ConvertToLocalizer reads from the row.
            string sql1 = @"SELECT LocalizerNo No
                      ,WorkStationNo MapNo      
                      ,XPos X
                      ,YPos Y     
                      ,AreaName      
                  FROM PLS_CarLocalizer
                  Where LocalizerNo='{0}'";

            // A null id passes null to string.Format, which writes it as empty text, so the query
            // looks for LocalizerNo ''. Quotes are doubled so an id containing one stays inside
            // the literal.
            string sql = string.Format(sql1, id == null ? null : id.Replace("'", "''"));

            IEnumerable<dynamic> localizers = null;
            using (var dbContext = CreateDbContext())
            {
                localizers = dbContext.Query(sql);
            }

            // An unknown id gives null. When the id matches several rows, only the first is
            // converted.
            if (localizers == null || localizers.Count() == 0) return null;

            var localizer = localizers.First();

            return ConvertToLocalizer(localizer);
        }

        /// <summary>   
        /// 获取狗信息  
        /// 从狗文件中（val.txt）查找（为非空）则该狗的加密随机数和数据库加密随机数相同
        /// 返回null 无狗
        /// 非null 有狗
        /// </summary>
        /// <returns></returns>
        public virtual string GetDogInfo()
        {
            // The dog file is checked first; any non-blank value it yields is returned as is, and
            // the database is not consulted.
            string strdograndom = DogHelper.Read();
            if (!string.IsNullOrWhiteSpace(strdograndom))
            {
                return strdograndom;
            } 
            else
            {
                // There is no WHERE clause, so the value used is whichever single value GetSingle
                // picks from PLS_DogInfo.
                string sqlcmd = "select Info from PLS_DogInfo";
                using (var dbContext = CreateDbContext())
                {
                    string dograndom= dbContext.GetSingle<string>(sqlcmd);
                    // The stored text must be longer than two characters because its first two are
                    // dropped before decryption. A 10-character value, for example, passes 8
                    // characters to DESEncrypt.Decrypt.
                    if(dograndom != null && dograndom.Length>2)
                    {
                        dograndom = dograndom.Substring(2);
                        // Decryption uses the touch app setting "Key" and sits outside any try, so
                        // a bad key or malformed text throws to the caller.
                        string key = GetTouchAppSetting("Key");
                        dograndom = DESEncrypt.Decrypt(dograndom, key, true);
                        return dograndom;
                    }
                    // Null means neither the file nor the table gave usable info.
                    return null;
                }
            }
        }

        /// <summary>
        /// 插入自助终端充电记录
        /// </summary>
        /// <param name="SelfRecord"></param>
        /// <returns></returns>
        public virtual bool insertPark_Record(Models.Park_SelfchargeRecord SelfRecord)
        {
            // Every exception, including one from opening the context, is turned into false, so a
            // caller can't tell a failed connection from a refused insert.
            try
            {
                bool inserted = false;
                using (var dbContext = CreateDbContext())
                {
                    inserted = dbContext.Insert(SelfRecord);
                }
                return inserted;
            }
            catch
            {
                return false;
            }


        }
        /// <summary>
        /// 插入自助终端服务日志
        /// </summary>
        /// <param name="SelfRecord"></param>
        /// <returns></returns>
        public virtual bool insertPark_Log(Model_Park_SelfServiceLog SelfRecord)
        {
            // This creates a new data-layer object per call on the shared connection settings.
            // There is no try here, so its exceptions propagate; the same holds for the refund,
            // door, event and device calls below.
            DLL_Park_SelfServiceLog dll = new DLL_Park_SelfServiceLog(_conn, _type);
            return dll.insertPark_Log(SelfRecord);
        }

        /// <summary>
        /// 插入自助终端退款记录
        /// </summary>
        /// <param name="SelfRecord"></param>
        /// <returns></returns>
        public virtual bool insertPark_Refund(Models.Park_SelfRefund SelfRecord)
        {
            DLL_Park_SelfRefund dll = new DLL_Park_SelfRefund(_conn, _type);
            return dll.insertPark_Refund(SelfRecord);
        }

        public virtual bool insertDoor(string SelfRecord)
        {
            DLL_Park_SelfServiceEvent dll = new DLL_Park_SelfServiceEvent(_conn, _type);
            return dll.insertDoor(SelfRecord);
        }
        public virtual DataTable findDoorCount()
        {
            DLL_Park_SelfServiceEvent dll = new DLL_Park_SelfServiceEvent(_conn, _type);
            return dll.findDoorCount();
        }
        /// <summary>
        /// 记入自助终端事件日志
        /// </summary>
        /// <param name="SelfRecord"></param>
        /// <returns></returns>
        public virtual bool insertPark_Event(Model_Park_SelfServiceEvent SelfRecord)
        {
            DLL_Park_SelfServiceEvent dll = new DLL_Park_SelfServiceEvent(_conn, _type);
            return dll.insertPark_Event(SelfRecord);
        }
        /// <summary>
        /// 查询用户
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual bool FindUser(string sql)
        {
            // Runs the caller's SQL exactly as given, so any escaping is the caller's job. The
            // result is true as soon as the query returns at least one row, and exceptions
            // propagate.
            IEnumerable<dynamic> users = null;
            using (var dbContext = CreateDbContext())
            {
                users = dbContext.Query(sql);
            }

            if (users == null || users.Count() == 0) return false;

            return true;
        }
        /// <summary>
        /// 查询自助终端设备信息
        /// </summary>
        /// <param name="vans"></param>
        /// <returns></returns>
        public virtual Model_SelfServiceDevice FindSelfDevice(string vans)
        {
            SelfServiceDevice dll = new SelfServiceDevice(_conn, _type);
            return dll.FindSelfDevice(vans);
        }
        /// <summary>
        /// 更新自助终端设备信息
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual bool UpdateDevice(Model_SelfServiceDevice Model)
        {
            SelfServiceDevice dll = new SelfServiceDevice(_conn, _type);
            return dll.UpdateDevice(Model);
        }

        public virtual DataTable FinWorkStation()
        {
            SelfServiceDevice dll = new SelfServiceDevice(_conn, _type);
            return dll.FinWorkStation();
        }

        /// <summary>
        /// 通用sql语句执行的方法（不带返回值）
        /// sql语句或sql拼接语句已经写好，只需要传进方法里，执行sql语句即可
        /// </summary>
        public virtual bool ExcuteSqlTxt(string sql)
        {
            // Returns true only when the statement reports more than zero affected rows, so an
            // UPDATE that matches nothing returns false just like a failure does. Only the failure
            // is logged, with the message and the SQL text.
            try
            {
                int row = 0;
                using (var dbContext = CreateDbContext())
                {
                    row = dbContext.Excute(sql);
                }
                if (row > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Debug(string.Format("执行sql语句时出现错误:{0}\r\n{1}", ex.Message, sql));
                return false;
            }
        }
        /// <summary>
        /// 通用的执行sql语句的方法（有一个string类型的返回值）
        /// sql语句或sql拼接语句已经写好，只需要传进方法里，执行sql语句即可
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual string ExcuteSqlOneValue(string sql)
        {
            // Starting from "" means an exception yields an empty string. Otherwise the caller
            // gets whatever GetSingle returns for the query.
            string str = "";
            try
            {
                using (var dbContext = CreateDbContext())
                {
                    str= dbContext.GetSingle<string>(sql);
                }

            }
            catch (Exception ex)
            {
                LogHelper.Debug(string.Format("执行sql语句时出现错误:{0}\r\n{1}", ex.Message, sql));
            }
            return str;
        }


        public virtual IEnumerable<Vertex> FindRoadPoints(string mapNo)
        {
            // The CTE collects every distinct endpoint of the map's lines. The two unioned selects
            // then pair each point with the far end of lines starting at it and of lines ending at
            // it, so a line A→B yields the rows (A,B) and (B,A). The union takes its column name
            // EndXY from the first select, and rows are sorted by point and then by neighbour.
            string sql1 = @"with points as
                (
	                select distinct XY from (
		                select StartXY as XY from PLS_MapLine where MapNo='{0}' union all select EndXY as XY from PLS_MapLine where MapNo='{0}'
	                ) as a
                )
                select a.XY, b.EndXY from points a left join PLS_MapLine b on a.XY=b.StartXY where MapNo='{0}'
                union all 
                select a.XY, b.StartXY from points a left join PLS_MapLine b on a.XY=b.EndXY where MapNo='{0}'
                order by XY,EndXY";

            // The map number is escaped and handled for null the same way as the localizer id
            // above.
            string sql = string.Format(sql1, mapNo == null ? null : mapNo.Replace("'", "''"));

            IEnumerable<dynamic> points = null;
            using (var dbContext = CreateDbContext())
            {
                points = dbContext.Query(sql);
            }

            return ConvertToRoadPoints(points);
        }
        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
       
       public DataTable getDT(string sql)
        {
            // An exception returns the empty table created here without logging, so callers see a
            // failure the same way as a query with no rows.
            DataTable dt = new DataTable();

            try
            {
                using (var dbContext = CreateDbContext())
                {
                    dt=dbContext.QueryTable(sql);
                }

                return dt;
            }
            catch
            {
                return dt;
            }
        }

        #region Convert

        /// <summary>
        /// Copies each row's columns, mapping X and Y to PixelX and PixelY. Elevators whose Map
        /// property reads null after construction are left out of the result rather than returned
        /// half-filled.
        /// </summary>
        List<Elevator> ConvertToElevators(IEnumerable<dynamic> elevators)
        {
            var result = new List<Elevator>();
            foreach (var elevator in elevators)
            {
                var ele = new Elevator()
                {
                    ElevatorNo = elevator.ElevatorNo,
                    FullName = elevator.FullName,
                    ValidFloors = elevator.ValidFloors,
                    MapNo = elevator.MapNo,
                    StartOpenTime = elevator.StartOpenTime,
                    EndOpenTime = elevator.EndOpenTime,
                    PixelX = elevator.X,
                    PixelY = elevator.Y
                };
                if (ele.Map == null)
                {
                    continue;
                }
                result.Add(ele);
            }
            return result;
        }

        #endregion
    }
}
