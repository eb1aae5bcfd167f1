// Written for the build: the car records service as the centre jobs call it.
using System;
using System.Collections.Generic;

namespace ALROREN.Park.Car
{
    public interface ICarService
    {
        List<CarInModel> GetCurrCarInListByCondition(CarInConditionModel condition);
        int UpdateCarInUploaded(long seqNo, int uploaded);
        /// <summary>
        /// The entries (InOutFlag 1, InDate, InPhoto) and exits (InOutFlag 2, OutDate, OutPhoto) since startDate, oldest first;
        /// onlyIncludeBooking keeps those of plates with a booking.
        /// </summary>
        List<CarInModel> GetCarInOut(DateTime startDate, bool onlyIncludeBooking);
        int UpdateCarInMaxPicUploadStatus(long seqNo, DateTime inDate, int status);
        List<CarOutModel> GetCarOutList(CarOutConditionModel condition);
        int UpdateCarOutDataUploadStatus(long cardInOutId, int status);
        int UpdateCarOutMaxPicUploadStatus(long cardInOutId, DateTime outDate, int status);
        List<CarOutDetailModel> GetCarOutChargeList(CarOutDetailConditionModel condition);
        int UpdateCarOutDetailUploadStatus(long autoId, int status);
        List<ParkLotSurplusInfo> GetParkLotSurplusInfos();
        /// <summary>One area's berths, or the whole park's (summed over its areas) for areaId -1.</summary>
        ParkLotSurplusInfo GetParkLotSurplusInfo(int areaId);
        /// <summary>The berths in the given state (1: taken) not sent yet.</summary>
        List<ParkLotStatusInfo> GetUploadParkLotStatusInfos(int status);
        int UpdateParkLotSendStatus(string parkLotNo, int sendStatus);
        /// <summary>Monthly cards applied for and paid online that the cloud has not been told of.</summary>
        List<ALROREN.Center.WSModel.MonthlyCardOnlinePayModel> GetMonthlyCardOnlinePays();
        int UpdateMonthlyCardOnlinePayUploadStatus(int autoId, int uploadStatus);
        /// <summary>Records a monthly card applied for online (not yet told to the cloud).</summary>
        int AddMonthlyCardOnlinePay(ALROREN.Center.WSModel.MonthlyCardOnlinePayModel model);
        /// <summary>The car's charge area flag (A or B; Park_CarInfo.RecordFlag), null when none.</summary>
        string GetCarRecordFlag(string licensePlate);
    }
}
