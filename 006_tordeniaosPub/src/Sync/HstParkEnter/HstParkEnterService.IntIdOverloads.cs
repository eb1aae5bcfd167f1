using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    public partial interface HstParkEnterService
    {
        /// <summary>
        /// 更新待上传入场表中的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract(Name = "UpdateUploadStatusByIntId")]
        int UpdateUploadStatus(int autoId, int uploadStatus);

        /// <summary>
        /// 班制临停修改，需要修改入场流水中的班制临停状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="parkingSpot"></param>
        /// <returns></returns>
        [OperationContract(Name = "UpdateHstParkingSpotByIntId")]
        int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot);
    }
}
