using System.ServiceModel;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Room;
using tordenia.os.Util;

namespace tordenia.os.CATone.Room
{
    /// <summary>
    ///  机房门禁服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CellModel))]
    [ServiceKnownType(typeof(DoorModel))]
    public interface RoomService
    {
        /// <summary>
        /// 从区域获取信号显示屏数据
        /// </summary>
        /// <param name="parkId">车厂服务ID</param>
        /// <param name="buildId">信号显示屏所属楼宇ID</param>
        [OperationContract]
        ResResult GetCellListFromArea(int parkId, int buildId);

        /// <summary>
        /// 从区域获取门信息
        /// </summary>
        /// <param name="parkId">车厂服务ID</param>
        /// <param name="controllerno">控制器编号(为""无条件查询)</param>
        /// <param name="doorno">门编号(为0无条件查询)</param>
        /// <param name="doorname">门名称(为""无条件查询)</param>
        /// <param name="roomid">机房ID（为0无条件查询）</param>
        [OperationContract]
        ResResult GetDoorListFromArea(int parkId, string controllerno, int doorno, string doorname, int roomid);

        /// <summary>
        /// 非车辆通行开门（门禁需要区域开门服务）
        /// </summary>
        /// <param name="parkId">车厂服务ID</param>
        /// <param name="controllerno">控制器编号</param>
        /// <param name="doorno">门编号</param>
        /// <param name="passerNo">开门人员ID</param>
        [OperationContract]
        ResResult OpenDoor(int parkId, int optUserId, string controllerno, int doorno, string passerNo, string plateNo);
    }
}
