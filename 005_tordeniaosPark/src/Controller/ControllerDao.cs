/*
 * Declares data access for controller records. It covers lookups by device ID, number, address,
 * parent device or condition, plus name and address conversions and a portal table returned as an
 * untyped DataTable. It also has an upload pair: GetUnUploadController returns pending
 * controllers, and their numbers are later passed to UpdateControllerUploadStatus.
 */
using tordenia.os.Pub;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.Controller
{
    /// <summary>
    /// Carries no ServiceContract attribute, unlike CardService and GrantService; ControllerService
    /// declares the same signatures one for one.
    /// </summary>
    public interface ControllerDao
    {
        ControllerModel GetController(int deviceID);

        ControllerModel GetControllerByNo(string controllerNo);
        List<ControllerModel> GetControllerListByParentID(int pDeviceID);
        List<ControllerModel> GetControllerList(ControllerConditionModel condition);
        List<ControllerModel> GetAllChannels();
        ControllerModel GetControllerByAddress(string address);
        List<ControllerModel> GetUploadControllers(IEnumerable<string> controllerNos);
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
