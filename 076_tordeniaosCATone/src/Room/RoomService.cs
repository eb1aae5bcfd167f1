using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.WSProxy;
using Newtonsoft.Json.Linq;
using tordenia.os.Park;
using tordenia.os.Common;
using tordenia.os.Pub.Room;
using tordenia.os.Acss.Door;

namespace tordenia.os.CATone.Room
{
    #region 接口

    /// <summary>
    /// 房间客户端服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CellModel))]
    [ServiceKnownType(typeof(DoorModel))]
    public partial interface RoomService
    {
        /// <summary>
        /// 从车场端获取层信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="buildId">楼栋ID</param>
        /// <returns>CellModel</returns>
        [OperationContract]
        ResResult GetCellListFromArea(int parkId, int buildId);

        /// <summary>
        /// 获取门禁信息从车场端
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="controllerno"></param>
        /// <param name="doorno"></param>
        /// <param name="doorname"></param>
        /// <param name="roomid"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetDoorListFromArea(int parkId, string controllerno, int doorno, string doorname, int roomid);

        /// <summary>
        /// 打开门禁
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="optUserId">操作人id</param>
        /// <param name="controllerno">控制器编码</param>
        /// <param name="doorno">门编号</param>
        /// <param name="passerNo">通行人编号</param>
        /// <param name="plateNo">通行人车牌号</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult OpenDoor(int parkId,int optUserId, string controllerno, int doorno, string passerNo, string plateNo);
    }

    #endregion
}
