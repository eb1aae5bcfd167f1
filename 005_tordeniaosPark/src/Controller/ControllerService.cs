/*
 * Declares the controller service contract, member for member the same as ControllerDao. A service
 * built on it can pass each call straight through to the data layer without changing parameter or
 * result types.
 */
using tordenia.os.Pub;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.Controller
{
    public interface ControllerService
    {
        ControllerModel GetController(int deviceID);

        ControllerModel GetControllerByNo(string controllerNo);

        List<ControllerModel> GetControllerListByParentID(int pDeviceID);

        List<ControllerModel> GetControllerList(ControllerConditionModel condition);

        List<ControllerModel> GetAllChannels();

        ControllerModel GetControllerByAddress(string address);

        List<ControllerModel> GetUploadControllers(IEnumerable<string> controllerNos);

        /// <summary>
        /// Returns the string type that GetControllerAddress and GetControllerAddressInCs accept,
        /// so a controller number can be turned into a full name and then into an int address.
        /// </summary>
        string GetFullName(string controllerNo);

        int GetControllerAddress(string fullName);

        int GetInOutNumber(int type);

        DataTable GetPortalInfo();

         int GetControllerAddressInCs(string fullName);

        /// <summary>
        /// 获取未上报的信息
        /// </summary>
        /// <returns>未反馈的信息</returns>
        List<ControllerModel> GetUnUploadController();
        /// <summary>
        /// 更新控制器上传状态
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns>操作结果</returns>
        int UpdateControllerUploadStatus(string controllerNo);

    }
}
