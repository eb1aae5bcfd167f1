/*
 * Declares data access for central charge records. Callers can insert one record and read pending
 * uploads in several shapes: all, by count, by count and time window, or by task or record IDs
 * with an isTemporary switch. DealService documents the ID string given to
 * UpdateUploadInChargeCenterRecord as semicolon separated. The view methods return joined in/out
 * models keyed by card-in ID or bill number.
 */
using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;

namespace tordenia.os.Park.Deal
{
    public interface InChargeCenterDao
    {
        bool InsertInChargeCenterRecords(InChargeCenterModel inChargeModel);

        List<InChargeCenterModel> GetInChargeCenterRecord();

        int UpdateUploadInChargeCenterRecord(string strId);

        List<InChargeCenterModel> GetUploadInChargeCenterRecord();

        List<InChargeCenterModel> GetUploadInChargeCenterDataList(int count);

        /// <summary>
        /// Time-window overload of the count query; DealService exposes it under the separate name
        /// GetUploadInChargeCenterDataListByTime.
        /// </summary>
        List<InChargeCenterModel> GetUploadInChargeCenterDataList(int count,DateTime startTime, DateTime endTime);
        
        List<InChargeCenterModel> GetInChargeCenterDataList(bool isTemporary, int count);

        /// <summary>
        /// startDate and endDate are nullable, so callers may pass null for either bound; record
        /// IDs in the ByIds variant are strings, while view lookups take a long card-in ID.
        /// </summary>
        List<InChargeCenterModel> GetInChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate);

        List<InChargeCenterModel> GetInChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds);

        List<InOutChargeCenterModel> GetUploadInChargeCenterDataListByView(int count);

        List<InOutChargeCenterModel> GetInChargeCenterDataListByView(long cardInId);

        InOutChargeCenterModel GetInChargeCenterByView(string billSN);

        /// <summary>
        /// 根据车牌号，获取未缴费的临时车记录
        /// </summary>
        [OperationContract]
        List<InOutChargeCenterModel> GetUnopenedParkChargeList4SHHQV2(string licensePlate);

        List<InChargeCenterModel> GetInChargeCenterBeforeDayRecord();

        bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime, string tempPayName);
    }
}
