/*
 * Entry-record data access: fetch CheckInReqPack records still awaiting upload, and update one
 * record's upload status, which returns an int.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.RENROFEN
{
    public interface ParkEnterDataDao
    {
        /// <summary>
        /// 获取未上传进场信息数据
        /// </summary>
        List<CheckInReqPack> GetUploadCheckInData();

        /// <summary>
        /// 更新进场上传转态
        /// </summary>
        int UpdataInCarUploadStatus(CheckInReqPack checkInDataModel);
    }
}
