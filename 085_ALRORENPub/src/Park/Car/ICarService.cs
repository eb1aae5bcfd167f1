// Written for the build: the car records service as the centre jobs call it.
using System;
using System.Collections.Generic;

namespace ALROREN.Park.Car
{
    public interface ICarService
    {
        List<CarInModel> GetCurrCarInListByCondition(CarInConditionModel condition);
        int UpdateCarInUploaded(long seqNo, int uploaded);
        int UpdateCarInMaxPicUploadStatus(long seqNo, DateTime inDate, int status);
        List<CarOutModel> GetCarOutList(CarOutConditionModel condition);
        int UpdateCarOutDataUploadStatus(long cardInOutId, int status);
        int UpdateCarOutMaxPicUploadStatus(long cardInOutId, DateTime outDate, int status);
        List<CarOutDetailModel> GetCarOutChargeList(CarOutDetailConditionModel condition);
        int UpdateCarOutDetailUploadStatus(long autoId, int status);
        List<ParkLotSurplusInfo> GetParkLotSurplusInfos();
    }
}
