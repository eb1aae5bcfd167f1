/*
 * Declares data access for parking payment cancellation records: reads driven by a task with a
 * count and optional dates, or by record IDs, and a condition query. The upload-status update
 * takes a caller-chosen int status rather than a fixed flag.
 */
using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.Deal
{
    public interface ParkCancelPayDao
    {
        List<ParkCancelPayModel> GetParkCancelPayListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        List<ParkCancelPayModel> GetParkCancelPayListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        bool UpdateParkCancelPayUploadStatus(long autoId, int uploadStatus);

        List<ParkCancelPayModel> GetParkCancelPayList(ParkCancelPayConditionModel condition);
    }
}
