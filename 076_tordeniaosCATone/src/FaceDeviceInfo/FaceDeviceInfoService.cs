/*
 * WCF contract for face device records. It offers lookups, paged list, insert, update, unified
 * code change and delete, plus a sync keyed by area id and operator id.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.FaceDeviceInfo
{
    [ServiceKnownType(typeof(FaceDeviceInfoModel))]
    [ServiceContract]
    public interface FaceDeviceInfoService
    {
        [OperationContract]
        ResResult GetFaceDeviceInfo(long autoId);
        [OperationContract]
        ResResult GetFaceDeviceInfoByUnifiedCode(string unifiedCode);
        [OperationContract]
        ResResult GetFaceDeviceList(FaceDeviceInfoModel model,
            DBQueryFormat queryFormat = null);
        [OperationContract]
        ResResult AddFaceDeviceInfo(FaceDeviceInfoModel model);
        [OperationContract]
        ResResult UpdateFaceDeviceInfo(FaceDeviceInfoModel model);
        /// <summary>
        /// Same arguments as FaceDeviceInfoDao.UpdateFaceDeviceUnifiedCode, wrapped in ResResult.
        /// </summary>
        [OperationContract]
        ResResult UpdateFaceDeviceUnifiedCode(int areaId, string deviceNo, string unifiedCode, int opUserId);
        [OperationContract]
        ResResult DeleteFaceDeviceInfo(long autoId);
        /// <summary>
        /// Sync is scoped to one area and records the operating user.
        /// </summary>
        [OperationContract]
        ResResult SyncFaceDeviceInfoFromArea(int areaId, int opUserId);
    }
}
