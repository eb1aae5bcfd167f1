/*
 * Data access for controllers within an area, found by device id or by controller number, with
 * insert, delete and intercom status update.
 */
using System.Data.SqlClient;
using tordenia.os.Common;

namespace tordenia.os.CATone.Controller {
    public interface ControllerDao{
        ControllerModel GetController(int areaId, int deviceId);
        ControllerModel GetControllerByNo(int areaId, string controllerNo);
        long AddController(ControllerModel model);
        /// <summary>
        /// Takes only an area id, so the delete is scoped to an area rather than to one controller.
        /// </summary>
        int DeleteController(int areaId);

        /// <summary>
        /// 更新对讲状态
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="controllerNo"></param>
        /// <param name="intercomStatus"></param>
        /// <param name="updateUserID"></param>
        /// <returns></returns>
        int UpdateIntercomStatus(int areaId,string controllerNo,int intercomStatus,int updateUserID);
    }
}
