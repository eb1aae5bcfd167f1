using System;
using System.Collections.Generic;
using tordenia.os.Pub.Sync.HstParkingSpot;
namespace tordenia.os.Pub.Sync.HstParkEnter
{
    /// <summary>
    /// Data-access contract for parking entry sync. Rows are pending while their upload status is
    /// unuploaded or uploading, and GetUnuploadList filters by dataType, which defaults to 0.
    /// Upload status can be set either by auto ID or by plate number.
    /// </summary>
    public partial interface HstParkEnterDao
    {
        /// <summary>
        /// 更新待上传入场表中的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(int autoId, int uploadStatus);

        /// <summary>
        /// 班制临停修改，需要修改入场流水中的班制临停状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="parkingSpot"></param>
        /// <returns></returns>
        int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot);
    }
}
