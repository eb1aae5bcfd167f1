/*
 * Data access contract for doors: full lists, lists carrying other IDs, a list filtered by a range
 * string, and single doors found by record ID or by controller number plus door number.
 */
using System.Collections.Generic;

namespace tordenia.os.Acss.Door
{
    public interface DoorDao
    {
        ///门禁控制器信息表，1条纪录对应1个门禁控制器
        List<DoorModel> GetDoorList();
        List<DoorModel> GetDoorListWithOtherID();

        List<DoorModel> GetDevicesByRangeWithOtherID(string range);

        /// 根据序号获取门对象
        DoorModel GetDoorSet(int autoId);

        /// 根据控制器编号和门号获取门对象
        DoorModel GetDoorSet(string controllerNo,int doorNo);
        string[] GetVideoCtrlNosByRoomID(int roomId);
    }
}
