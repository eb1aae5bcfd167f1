/*
 * Adds int-keyed overloads to the park-entry business class that forward to HstParkEnterDao.
 * UpdateUploadStatus lets DAO exceptions reach the caller. UpdateHstParkingSpot logs them and
 * returns 0.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    public partial class HstParkEnterBusiness : HstParkEnterService
    {

        /// <summary>
        /// 根据AutoId更新数据库中UploadStatus
        /// </summary>
        /// <param name="autoId"></param>
        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            return HstParkEnterDao.UpdateUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 更新指定场库进场记录的停车点信息
        /// </summary>
        /// <param name="autoId">进场记录自增列</param>
        /// <param name="parkingSpot">停车点信息</param>
        public int UpdateHstParkingSpot(int autoId, HstParkingSpot.HstParkingSpotModel parkingSpot)
        {
            // Starts at 0, so a failed update reports 0 rows, and the error is only logged.
            int row = 0;
            try
            {
                row += HstParkEnterDao.UpdateHstParkingSpot(autoId, parkingSpot);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新指定场库进场记录[{0}]的停车点信息时出现错误。", autoId), ex);
            }
            return row;
        }
    }
}
