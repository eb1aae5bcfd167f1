/*
 * Data access contract for door status: one status found by controller number and door number, or
 * the full list, optionally carrying other IDs.
 */
using System.Collections.Generic;

namespace tordenia.os.Acss.DoorStatus
{
    public interface DoorStatusDao
    {
        /// 根据控制器编号和门号获取门状态对象
        DoorStatusModel GetDoorStatus(string controllerNo, int doorNo);

        ///门禁门状态信息表，1条记录对应1个门
        List<DoorStatusModel> GetDoorStatusList();

        List<DoorStatusModel> GetDoorStatusListWithOtherID();
    }
}
