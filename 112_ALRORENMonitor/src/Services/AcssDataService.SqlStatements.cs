/*
 * Holds the fixed SQL and format templates that are run against the door, controller and state
 * tables. The device query keeps only doors with a non-zero RoomID. It derives Addr as the
 * controller address alone, or, when a node is set, as node address plus controller address times
 * 4096 (node 2 with controller 5 gives 20482). The init statements rebuild the state rows with a
 * fixed early timestamp and keep one door-status row per room, the one with the lowest AutoID.
 * Status templates take the value as {0}, the controller as {1} and the door as {2}, and the
 * entry-row templates match on a non-empty card ID or open ID within one area.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using ALROREN.AM.Unity;
using ALROREN.AM.Entity;
using MELTERIA.Entity;
using MELTERIA.BLL;
using ALROREN.AM.BLL;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
using Newtonsoft.Json;
using System.Threading;
using System.Net.Http;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Function;
using ALROREN.Monitor.Models.Acss;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService : DataServiceBase
    {
        #region members

        /// <summary>
        /// Static, so a single object is shared by every AcssDataService instance and every thread.
        /// It holds no data of its own.
        /// </summary>
        static object UnitObject = new object();
        /// <summary>
        /// Kept as the string "false" rather than a bool, so anything that reads it compares text.
        /// Being static, any change is seen by every instance of the service.
        /// </summary>
        static string _enable16CtrlCrossWeb = "false";

        /// <summary>
        /// Starts as null, which is a third state apart from true and false. Because the field is
        /// static, whatever value it later receives is shared by all instances.
        /// </summary>
        static bool? _saveTwoRecordsOnOpenSameDoor = null;
        /// <summary>
        /// Nullable and static like the field above, so null stays distinct from an explicit false,
        /// and one value serves the whole process.
        /// </summary>
        static bool? _enableNoRightWarn = null;

        #endregion

        #region SQL

        /// <summary>
        /// 所有通道
        /// </summary>
        static readonly string SQL_QUERY_DEVICES = @"select C.ControllerNo,A.AutoID DoorAutoID,A.DoorNo,A.RoomID,isNull(A.IOFlag,1) IOFlag,	                
                    A.DoorNo-1 PartAddress,isnull(AP.AreaID,0) AreaID,AP.AreaIDS,isnull(C.AreaNo,'') AreaNo,
                    (case when len(isnull(C.NodeNo,''))=0 then C.Address else N.Address+C.Address*4096 end) Addr,
                    isnull(A.CameraNo,'') VideoNo,A.HasMagnet
                    ,R.FullName DoorName
                    ,C.Remark,C.CompanyName,C.Channel,C.MainCtrlNo,C.MagnetTime,
                    isnull(C.FullName,'') as ControllerName,
                    isnull(C.ControllerLastRecordIndex,0) as ControllerLastRecordIndex,
                    isnull(C.NeedQueryDoorStatus,0) as NeedQueryDoorStatus,
                    isnull(C.DoorStatusQueryInterval,0) as DoorStatusQueryInterval,
                    isnull(C.FireAlert,0) as FireAlert,isnull(C.CheckAttendance,0) as CheckAttendance,
                    isnull(S.SerialNo,'') as FaceSerialNo,isnull(S.Vendor,'') as FaceVendor,isnull(S.ControllerNo,'') as FaceControllerNo
                FROM Acss_DoorSet A
                INNER JOIN Acss_Controller C on  A.ControllerNo=C.ControllerNo
                LEFT JOIN (SELECT * FROM Pub_Node WHERE ModuleID=1) N on C.NodeNo=N.NodeNo
                LEFT JOIN Acss_AreaParams AP on C.AreaNo=AP.AreaNo
                left join Pub_UptownStruct R on A.RoomID=R.AutoID
                left join Pub_VideoCtrl S on A.VideoControllerNo=S.ControllerNo
                where isnull(A.RoomID,0)<>'0' ;";

        /// <summary>
        /// 初始化通用状态
        /// </summary>
        static readonly string SQL_INIT_COMMON_STATE = @"DELETE Pub_MonDeviceDynamicState
                    From 
                    (	
	                    SELECT DevNo  FROM Pub_MonDeviceInfo
	                    WHERE TypeID=3
                    ) T
                    Where T.DevNo=Pub_MonDeviceDynamicState.DevNo;

                INSERT INTO Pub_MonDeviceDynamicState 
                    (DevNo,StateID,IsPrimary,LMDateTime) 
                SELECT DevNo,3 StateID,1 IsPrimary,'1970-1-1' LMDateTime 
                FROM Pub_MonDeviceInfo 
                WHERE TypeID=3;";

        /// <summary>
        /// 初始化门禁状态
        /// </summary>
        static readonly string SQL_INIT_DOOR_STATE = @"delete Acss_DoorStatus;
                insert into Acss_DoorStatus(ControllerNo,DoorNo,OpenMode,Broken,UpdateTime)
                select ControllerNo,DoorNo,0,0,'1970-1-1' from Acss_DoorSet where autoid in (select min(autoid) from Acss_DoorSet where isnull(roomid,0)>0 group by  roomid)";

        /// <summary>
        /// SQL Template: 更新开启模式
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_OPENMODE =
              @"Update Acss_DoorStatus Set OpenMode={0},UpdateTime=GetDate()
              Where ControllerNo='{1}' and DoorNo={2} and OpenMode<>{0} and (OpenMode<>12 or (OpenMode=12 and 30<>{0}));";

        /// <summary>
        /// SQL Template: 修改门禁和服务器通讯状态
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_CONNECTED_STATUS =
              @"Update Acss_DoorStatus Set Connected={0},ConnectedChangeTime=GetDate()
              Where ControllerNo='{1}' and DoorNo={2}; ";

        /// <summary>
        /// SQL Template: 修改门禁开门超时状态
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_OPENEDTIMEOUT_STATUS =
              @"Update Acss_DoorStatus Set OpenedTimeout={0},OpenedTimeoutChangeTime=GetDate()
              Where ControllerNo='{1}' and DoorNo={2} ";

        /// <summary>
        /// SQL Template: 修改门禁损坏状态
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_BROKEN_STATUS =
              @"Update Acss_DoorStatus Set Broken={0},BrokenChangeTime=GetDate()
              Where ControllerNo='{1}' and DoorNo in (select b.DoorNo from Acss_DoorSet a,Acss_DoorSet b where a.RoomID=b.RoomID and a.ControllerNo=b.ControllerNo and a.ControllerNo='{1}' and a.DoorNo={2}) ";

        /// <summary>
        /// SQL Template: 修改门禁开关状态
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_OPEN_STATUS =
              @"Update Acss_DoorStatus Set Opened={0},OpenedChangeTime=GetDate()
              Where ControllerNo='{1}' and DoorNo={2}; ";

        /// <summary>
        /// SQL Template: 修改门禁开关状态,并将开门超时状态置为0
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_CLOSE_STATUS =
              @"Update Acss_DoorStatus Set Opened={0},OpenedChangeTime=GetDate(),OpenedTimeout=0,OpenedTimeoutChangeTime=GetDate()
              Where ControllerNo='{1}' and DoorNo={2}; ";

        /// <summary>
        /// SQL Template
        /// </summary>
        static readonly string SQL_TEMPLATE_IN_INSERT =
            @"insert into Acss_InData (CardID,DoorID,InDateTime,OpenMode,AreaNo,Times,openID)
                select '{0}' CardID,{1} DoorID,'{2}' InDateTime,{3} OpenMode,'{4}' AreaNo,1 Times,'{5}' openID
                 Where not exists( select 1 FROM Acss_InData  where ((CardID='{0}' and '{0}'<>'') or (openID='{5}' and '{5}'<>'')) and isnull(AreaNo,'')='{4}')";

        /// <summary>
        /// SQL Template
        /// </summary>
        static readonly string SQL_TEMPLATE_IN_UPDATE =
            @"update Acss_InData set CardID='{0}',DoorID={1},InDateTime='{2}',OpenMode={3},AreaNo='{4}',Times=Times+1
            Where ((CardID='{0}' and '{0}'<>'') or (openID='{5}' and '{5}'<>'')) and isnull(AreaNo,'')='{4}'";

        /// <summary>
        /// SQL Template
        /// </summary>
        static readonly string SQL_TEMPLATE_IN_DELETE =
            @"Delete Acss_InData Where ((CardID='{0}' and '{0}'<>'') or (openID='{2}' and '{2}'<>'')) and isnull(AreaNo,'')='{1}'";

        #endregion
    }
}
