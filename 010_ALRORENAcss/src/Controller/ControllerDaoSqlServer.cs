/*
 * Writes one door event to SQL Server as a single batch. The batch updates the door's status row,
 * updates the monitoring device state and inserts a pass record. The door state chooses both the
 * open mode and the monitoring state ID. Failures are logged and reported as false rather than
 * thrown.
 */
using System;
using System.Globalization;
using TordeNia.Common.Data;
using tordenia.os.Util;

namespace ALROREN.Acss.Controller
{
    public class ControllerDaoSqlServer : ControllerDao
    {
        /// <summary>
        /// The placeholders are state ID, timestamp text and device number. The device number sits
        /// inside quotes, so the caller must escape it.
        /// </summary>
        private static readonly string SQL_TEMPLATE_UPDATE_COMMON_STATE = @"UPDATE Pub_MonDeviceDynamicState 
                 SET StateID={0},LMDateTime='{1}' 
               where DevNo='{2}';";

        private DbContext _db;
        protected DbContext Db { get { return _db; } }

        public ControllerDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// Doubles single quotes so text can sit inside a quoted SQL literal. Null stays null,
        /// which string.Format writes as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool UpdateRecordState(string cardId,string controllerNo, int roomId, int doorNo, int doorState, string photo, int operId)
        {

            var flag = false;
            // Any state not handled below gives open mode 30 and state 1. For example, doorState 0
            // gives mode 14 and state 2, 10 gives mode 10 and state 10, and 3 gives mode 3 but
            // keeps state 1.
            var openMode = 30;
            int stateId = 1; //002【状态】
            if (doorState == 0)
            {
                openMode = 14;   //14关门超时报警基类
                stateId = 2;        //002【状态】报警
            }
            else if (doorState==10)
            {
                openMode = 10;   
                stateId = 10;        //002【状态】退出报警
            }
            else if (doorState == 3)
            {
                openMode = 3;   
            }

            // 【通用】发出状态
            try
            {
                //更新门禁设备状态
                var sql = string.Format(@"Update Acss_DoorStatus Set OpenMode={3},UpdateTime=GetDate(),Opened={2},OpenedChangeTime=GetDate() Where ControllerNo='{0}' and DoorNo={1};", EscapeSql(controllerNo), doorNo, doorState,openMode);

                //更新监控设备状态
                var devNo = "3_" + controllerNo + "_" + roomId;  //监控设备的编号规则：【设备类别】_【驱动服务编号】_【门ID】
                // DateTime.Now is formatted as culture-independent ISO 8601 text, unlike the GetDate() used by
                // the other statements.
                sql += string.Format(SQL_TEMPLATE_UPDATE_COMMON_STATE, stateId, DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture), EscapeSql(devNo));

                //插入记录
                sql += string.Format(@"INSERT INTO Acss_IORecord 
                                        (ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime,Photo,OperID) 
                                        VALUES('{0}',{1},'{2}',{3},GetDate(),{4},GetDate(),{5},{6});",
                    EscapeSql(controllerNo), doorNo, EscapeSql(cardId),  0,  openMode, string.IsNullOrEmpty(photo) ? "null" : string.Format("'{0}'", EscapeSql(photo)), operId == 0 ? "null" : operId.ToString());

                // All three statements run in one Excute call. flag becomes true only if that call
                // returns without throwing.
                Db.Excute(sql);

                flag = true;

                Logger.GetRoot().Info(string.Format("更新门禁状态、监控状态、插入通行记录:ControllerNo={0},DoorNo={1},stateId={2},Opened={3}。",controllerNo,doorNo,stateId,doorState));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新门禁状态、监控状态、插入通行记录时出现错误:ControllerNo={0},DoorNo={1},stateId={2},Opened={3}。", controllerNo, doorNo, stateId, doorState), ex);
            }

            return flag;
        }
    }

}
