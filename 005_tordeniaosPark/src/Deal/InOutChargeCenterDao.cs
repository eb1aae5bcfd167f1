/*
 * Declares data access for in/out charge records. It has pending-upload reads by count, time
 * window, task or record IDs, and several ways to mark records uploaded: an ID string, a card-in
 * ID with charge time, an auto ID with card-in ID, or a list of auto IDs. It also has existence
 * checks and SyncInOutChargeCenterRecord, which takes a whole model.
 */
using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.Deal
{
    public interface InOutChargeCenterDao
    {
        int UpdateUploadInOutChargeCenterRecord(string strId);

        /// <summary>
        /// cardInId is a string here but a long in GetLastOutChargeCenter and
        /// ExistInOutChargeCenter.
        /// </summary>
        int UpdateUploadInOutChargeCenter(string cardInId, System.DateTime chargeDatetime);

        /// <summary>
        /// This overload has no counterpart on DealService; ExistInOutChargeCenter takes the same
        /// autoId and cardInId pair.
        /// </summary>
        int UpdateUploadInOutChargeCenterRecord(long autoId, long cardInId);

        bool UpdateUploadInOutChargeCenterRecordExt(long id);

        List<InOutChargeCenterModel> GetUploadInOutChargeCenterRecord();

        List<InOutChargeCenterModel> GetInOutChargeCenterBeforDayRecord();

        List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataList(int count);

        List<InOutChargeCenterModel> GetInOutChargeCenterDataList(bool isTemporary, int count);

        List<InOutChargeCenterModel> GetInOutChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate);

        List<InOutChargeCenterModel> GetInOutChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds);

        int UpdateUploadInOutChargeCenterStatus(List<long> autoIds);

        List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataList(int count, DateTime startTime, DateTime endTime);

        InOutChargeCenterModel GetLastOutChargeCenter(long cardInId);

        InOutChargeCenterModel GetOutChargeCenter(string billSN);

        bool ExistInOutChargeCenterByAutoId(int autoId);

        bool ExistInOutChargeCenter(long autoId, long cardInId);

        bool SyncInOutChargeCenterRecord(InOutChargeCenterModel model);

    }
}
