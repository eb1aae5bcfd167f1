/*
 * Publishes the DrivingLicenseInfoDao pair as WCF operations. A caller fetches the pending list
 * first, then passes each sent record's ID to UpdateDrivingLicenseInfoUploadStatus.
 */
using tordenia.os.Common;
using tordenia.os.Pub.Code;
using tordenia.os.Util;
using System.Collections.Generic;
using System.ServiceModel;
namespace tordenia.os.Park.DrivingLicenseInfo
{
    [ServiceContract]
    public interface DrivingLicenseService
    {
        /// <summary>
        /// 获取待上传的行驶证信息列表
        /// </summary>
        [OperationContract]
        List<DrivingLicenseInfoModel> GetDrivingLicenseInfo();

        /// <summary>
        /// 修改行驶证信息上传状态
        /// </summary>
        [OperationContract]
        bool UpdateDrivingLicenseInfoUploadStatus(string drivingInfoId);

    }
}
