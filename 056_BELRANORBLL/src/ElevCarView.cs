/*
 * Read-only queries over status and call views, each filtered by workstation number and forwarded
 * unchanged to one concrete BELRANOR.DAL.ElevCarView held by the Instance singleton.
 */
using System.Collections.Generic;
using BELRANOR.DAL;
using BELRANOR.Entity;

namespace BELRANOR.BLL
{
    /// <summary>
    ///     视图业务逻辑
    /// </summary>
    public class ElevCarView
    {
        /// <summary>
        /// Created once with the instance; unlike the factory-backed classes, this is the concrete
        /// DAL type.
        /// </summary>
        private readonly BELRANOR.DAL.ElevCarView _elevCarView = new BELRANOR.DAL.ElevCarView();

        private static readonly ElevCarView _ElevCarViewBLL = new ElevCarView();

        public static ElevCarView Instance()
        {
            return _ElevCarViewBLL;
        }
        /// <summary>
        /// 获取电梯当前的状态
        /// </summary>
        /// <returns></returns>
        public List<View_ElevCar_Elev> GetElevStatusList(string workstationNo)
        {
            return _elevCarView.GetElevStatusList(workstationNo);
        }
        /// <summary>
        /// 获取读头当前状态
        /// </summary>
        /// <returns></returns>
        public List<View_ElevCar_Controller> GetControllerStatusList(string workstationNo)
        {
            return _elevCarView.GetControllerStatusList(workstationNo);
        }

        /// <summary>
        /// 获取录像机当前状态
        /// </summary>
        /// <returns></returns>
        public List<View_ElevCar_VideoSet> GetVideoSetStatusList(string workstationNo)
        {
            return _elevCarView.GetVideoSetStatusList(workstationNo);
        }
        /// <summary>
        ///  客户端轿厢呼梯业务 轿厢运行中
        /// </summary>
        /// <returns></returns>
        public List<View_ElevCar_Calls> GetAllForCallingList(string workstationNo)
        {
            // Returns view rows of type View_ElevCar_Calls, unlike
            // ElevCarCalls.GetAllForCallingList, which returns ElevCar_Calls entities for the same
            // workstation argument.
            return _elevCarView.GetAllForCallingList(workstationNo);
        }
        /// <summary>
        /// 工作站当日轿厢呼梯记录统计
        /// </summary>
        /// <param name="workstationNo"></param>
        /// <returns></returns>
        public List<View_ElevCar_CallsStatistics> GetElevCarCallsStatistics(string workstationNo)
        {
            // Returns the DAL's statistics rows for the given workstation unchanged.
            return _elevCarView.GetElevCarCallsStatistics(workstationNo);
        }
    }

}
