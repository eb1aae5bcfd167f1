/*
 * Declares data access for device alarm and trouble packages. It reads them by send status or
 * after a date and updates the send status or flag for a package list or a single
 * AlarmUploadReqPackage. It can reset both values and refresh device info. DeviceStatusService
 * repeats the list-and-status UpdateSendStatus signature.
 */
using tordenia.os.Common;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Status;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.DeviceStatus
{
    public interface DeviceStatusDao
    {
        List<Package> GetAlarmList(DataSendStatus sendStatus);

        List<Package> GetAlarmStatusHistoryAfter(DateTime date);

        int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus);
        int UpdateSendStatus(AlarmUploadReqPackage package, DataSendStatus sendStatus);
        int UpdateFlag(AlarmUploadReqPackage package, DataSendStatus sendStatus);

        int ResetSendStatus();

        int ResetFlag();

        int UpdateMonDeviceInfos();

        List<Package> GetTroubleList();

        List<Package> GetTroubleListAfter(DateTime date);

        List<DeviceStatusModel> GetDeviceStatus();

    }
}
