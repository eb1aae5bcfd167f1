/*
 * Data access for vehicle entry and exit records. Current records are found by plate, by area,
 * user and plate, or by area and card-in id, and can be listed from a condition model, counted, or
 * fetched a page at a time. History is read by area, plate and entry time or queried with a
 * DBQueryFormat. OutPark records an exit time either by area and card-in id or by plate alone.
 */
using System;
using System.Collections.Generic;
using tordenia.os.CATone.Car;
using tordenia.os.Park;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public interface CarInOutDao
    {
        CarInOutModel GetCurrCarInOutByLicensePlate(string licensePlate);

        CarInOutModel GetCurrCarInOut(int areaId, int userId, string licensePlate);

        List<CarInOutModel> GetCurrCarInOutList(CarInOutModel condition);

	    int GetCurrCarInOutCount(CarInOutModel condition);

        List<CarInOutModel> GetCurrCarInOutList(CarInOutModel condition, int rowCount, int pageNo);

        CarInOutModel GetCarInOut(int areaId, int userId, string licensePlate);

        DBQueryResult<CarInOutModel> GetCarInOutList(CarInOutModel condition, DBQueryFormat queryFormat);

        int AddCarInOut(CarInOutModel model);

        int OutPark(int areaId, long cardInId, DateTime outDate);

        int OutPark(string licensePlate, DateTime outDate);

        int DeleteOutPark(int areaId, int cardInId);

        string[] GetLicensePlatesIn(int areaId);

        string[] GetValidCardNumNos(int areaId);

        int UpdataParkingId(int areaId,int cardInId, string parkingId);

        CarInOutModel GetCarInOut(int areaId, string licensePlate, DateTime inDate);

        CarInOutModel GetCurrCarInOut(int areaId, long cardInId);
    }
}
