/*
 * Reads and updates rows of the Acss_DoorStatus table, where a door is identified by its
 * controller number plus door number, using Dapper queries and commands. Every method opens its
 * own connection from Common.GetConnection inside a using block and disposes it before returning,
 * so the methods share no state and can be called in any order. Reads map result columns onto the
 * entity by name. Updates never insert: they report true only when at least one existing row was
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using MELTERIA.Entity;
using MELTERIA.Interface;
using Dapper;
namespace MELTERIA.DAL
{
    public class Acss_DoorStatus : IAcss_DoorStatus
    {
        public Acss_DoorStatus()
        { }

        /// <summary>
        /// Returns the first row matching the controller and door pair, or null when no such row
        /// exists.
        /// </summary>
        public Entity.Acss_DoorStatus GetModel(string controllerNo, short doorNo)
        {
            var sql = " select  * from Acss_DoorStatus  where ControllerNo=@ControllerNo and DoorNo=@DoorNo ";
            using (var db = Common.GetConnection())
            {
                var id = db.Query<MELTERIA.Entity.Acss_DoorStatus>(sql, new { ControllerNo = controllerNo, DoorNo = doorNo }).FirstOrDefault();
                return id;
            }
        }

        /// <summary>
        /// Returns status rows only for doors whose Acss_DoorSet row has BindCtrlType = 1; the
        /// inner join also drops status rows that have no matching door set row.
        /// </summary>
        public List<Entity.Acss_DoorStatus> GetFingerCtrlDoorStatus()
        {
            //BindCtrlType
            var sql = @" select ds.* from [dbo].[Acss_DoorSet] d
                              inner join [dbo].[Acss_DoorStatus] ds
                              on d.ControllerNo=ds.ControllerNo and d.DoorNo=ds.DoorNo
                              where d.BindCtrlType=1 ";
            using (var db = Common.GetConnection())
            {
                var list=db.Query<MELTERIA.Entity.Acss_DoorStatus>(sql);
                // ToList runs inside the using block, so the rows are fully read before the
                // connection is disposed.
                return list.ToList();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_DoorStatus model)
        {
            // Every listed column is overwritten from the model, so the caller must pass current
            // values for all of them, not only the changed ones. ControllerNo and DoorNo only
            // select the row.
            string sql = @" update  Acss_DoorStatus  
                            set OpenMode=@OpenMode
                                ,UpdateTime=@UpdateTime
                                ,Connected=@Connected
                                ,ConnectedChangeTime=@ConnectedChangeTime
                                ,OpenedTimeout=@OpenedTimeout
                                ,OpenedTimeoutChangeTime=@OpenedTimeoutChangeTime
                                ,Broken=@Broken
                                ,BrokenChangeTime=@BrokenChangeTime
                                ,Opened=@Opened
                                ,OpenedChangeTime=@OpenedChangeTime
                            where ControllerNo=@ControllerNo and DoorNo=@DoorNo ";
            using (var db = Common.GetConnection())
            {
                var insertOption = db.Execute(sql, model);
                // A count of zero means no row matched the controller and door pair; in that case
                // the method returns false.
                return insertOption > 0;
            }
        }

        /// <summary>
        /// 更新已连接
        /// </summary>
        public bool UpdateConnectedStatus(int connected, DateTime connectedChangeTime, string controllerNo, short doorNo)
        {
            string sql = @" update  Acss_DoorStatus  
                            set  Connected=@Connected
                                ,ConnectedChangeTime=@ConnectedChangeTime
                            where ControllerNo=@ControllerNo and DoorNo=@DoorNo ";
            using (var db = Common.GetConnection())
            {
                var insertOption = db.Execute(sql, new { Connected = connected,ConnectedChangeTime = connectedChangeTime,ControllerNo=controllerNo,DoorNo=doorNo});
                return insertOption > 0;
            }
        }

        /// <summary>
        /// 更新开门超时状态
        /// </summary>
        public bool UpdateOpenedTimeoutStatus(string controllerNo,short doorNo,int status)
        {
            // The change time comes from the database server clock through GetDate(), whereas
            // UpdateConnectedStatus writes the time the caller passes in.
            string sql = "Update Acss_DoorStatus Set OpenedTimeout=@OpenedTimeout,OpenedTimeoutChangeTime=GetDate() Where ControllerNo=@ControllerNo and DoorNo=@DoorNo";
            using (var db = Common.GetConnection())
            {
                var r = db.Execute(sql, new { OpenedTimeout = status, ControllerNo = controllerNo, DoorNo = doorNo });
                return r > 0;
            }
        }
    }
}
