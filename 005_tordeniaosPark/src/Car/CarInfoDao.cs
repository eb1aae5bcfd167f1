/*
 * Declares a WCF service contract whose single operation returns car information records as a
 * DataTable.
 */
using System.ServiceModel;
using System.Data;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Only members marked OperationContract are exposed by the WCF service; unmarked additions
    /// stay local.
    /// </summary>
    [ServiceContract]
    public interface CarInfoDao
    {
        #region 获取车辆信息

        /// <summary>
        /// 获取车辆信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCarInfoRecord();

        #endregion
    }
}
