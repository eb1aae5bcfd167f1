/*
 * Business-layer wrapper for workstations: every method passes its arguments to one concrete
 * BELRANOR.DAL.ElevCar_WorkStation held by the Instance singleton and returns the result
 * unchanged. Workstations can be found by device, elevator, IP list or number, and their status is
 * written through two UpdateWorkstationStatus overloads. ElevCarElev and ElevCarVideoSet call
 * GetWorkStationNames to resolve names in memory.
 */
using System.Collections.Generic;
using BELRANOR.Dto;
using BELRANOR.Entity;

namespace BELRANOR.BLL
{
    /// <summary>
    /// 数据访问类。
    /// </summary>
    public class ElevCarWorkStation
    {
        /// <summary>
        /// Concrete DAL object created once with the instance rather than obtained through the
        /// factory.
        /// </summary>
        private readonly BELRANOR.DAL.ElevCar_WorkStation _elevCarWorkStation = new BELRANOR.DAL.ElevCar_WorkStation();

        private static readonly ElevCarWorkStation ElevCarWorkStationBll = new ElevCarWorkStation();

        public static ElevCarWorkStation Instance()
        {
            return ElevCarWorkStationBll;
        }
        /// <summary>
        /// 获取工作站
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public ElevCar_WorkStation GetWorkStationFromDevice(int deviceId)
        {
            return _elevCarWorkStation.GetWorkStationFromDevice(deviceId);
        }

        /// <summary>
        /// 获取所有工作站
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ElevCar_WorkStation> GetAll()
        {
            return _elevCarWorkStation.GetAll();
        }

        /// <summary>
        /// 根据IP地址获取工作站信息
        /// </summary>
        /// <param name="ipList"></param>
        /// <returns></returns>
        public ElevCar_WorkStation GetWorkstationInfo(List<string> ipList)
        {
            // This overload takes a list of IP address strings; the other overload takes a
            // workstation number.
            return _elevCarWorkStation.GetWorkstationInfo(ipList);
        }
        /// <summary>
        /// 根据 工作站编号获取工作站信息
        /// </summary>
        /// <returns></returns>
        public ElevCar_WorkStation GetWorkstationInfo(string workstationNo)
        {
            return _elevCarWorkStation.GetWorkstationInfo(workstationNo);
        }
        /// <summary>
        /// 工作站名称集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<WorkStationDto> GetWorkStationNames()
        {
            // Loaded once per page by ElevCarElev.GetList and ElevCarVideoSet.GetList, which match
            // the entries by No.
            return _elevCarWorkStation.GetWorkStationNames();
        }

        /// <summary>
        /// 更新工作站状态
        /// </summary>
        /// <param name="workstationNo">工作站编号</param>
        /// <param name="work"></param>
        /// <param name="on"></param>
        /// <returns></returns>
        public int UpdateWorkstationStatus(string workstationNo, int work, int on)
        {
            // The three-argument overload passes work and on as ints; the four-argument one below
            // takes three ushort floor values, so the argument count picks the overload.
            return _elevCarWorkStation.UpdateWorkstationStatus(workstationNo, work, on);
        }

        /// <summary>
        /// 更新工作站状态
        /// </summary>
        /// <param name="workstationNo"></param>
        /// <param name="floor1"></param>
        /// <param name="floor2"></param>
        /// <param name="floor3"></param>
        /// <returns></returns>
        public int UpdateWorkstationStatus(string workstationNo, ushort floor1, ushort floor2, ushort floor3)
        {
            // Returns the DAL's integer result unchanged, as the other overload does.
            return _elevCarWorkStation.UpdateWorkstationStatus(workstationNo, floor1, floor2, floor3);
        }

        /// <summary>
        /// 获取工作站
        /// </summary>
        /// <param name="elevId"></param>
        /// <returns></returns>
        public ElevCar_WorkStation GetWorkstationFromElev(int elevId)
        {
            return _elevCarWorkStation.GetWorkstationFromElev(elevId);
        }
    }
}
