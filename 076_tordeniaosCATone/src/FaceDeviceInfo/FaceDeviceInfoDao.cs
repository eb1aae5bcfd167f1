/*
 * Data access for face devices, found by auto id, by area id plus device number, or by unified
 * code.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.CATone.FaceDeviceInfo
{
    public interface FaceDeviceInfoDao
    {
        bool ExistsFaceDeviceInfo(int areaId, string deviceNo);
        /// <summary>
        /// Checks only whether a unified code is already taken, independent of area.
        /// </summary>
        bool ExistsUnifiedCode(string unifiedCode);
        FaceDeviceInfoModel GetFaceDeviceInfo(long autoId);
        FaceDeviceInfoModel GetFaceDeviceInfoByUnifiedCode(string unifiedCode);
        FaceDeviceInfoModel GetFaceDeviceInfo(int areaId,string deviceNo);
        /// <summary>
        /// Looks up by unified code alone, as GetFaceDeviceInfoByUnifiedCode does with the same
        /// parameter.
        /// </summary>
        FaceDeviceInfoModel GetFaceDeviceInfo(string unifiedCode);
        DBQueryResult<FaceDeviceInfoModel> GetFaceDeviceList(FaceDeviceInfoModel model,
            DBQueryFormat queryFormat = null);
        /// <summary>
        /// Unpaged list for one area, unlike the condition-based paged overload above.
        /// </summary>
        List<FaceDeviceInfoModel> GetFaceDeviceList(int areaId);
        long AddFaceDeviceInfo(FaceDeviceInfoModel thirdPlatform);
        int UpdateFaceDeviceInfo(FaceDeviceInfoModel thirdPlatform);
        /// <summary>
        /// Changes only the unified code of the device keyed by area and device number, recording
        /// the operator.
        /// </summary>
        int UpdateFaceDeviceUnifiedCode(int areaId,string deviceNo,string unifiedCode, int opUserId);
        int DeleteFaceDeviceInfo(long autoId);
        /// <summary>
        /// Deletes by area id rather than by auto id.
        /// </summary>
        int DeleteFaceDeviceInfoByArea(int areaId);
    }
}
