/*
 * Reads pending entry records, uploads them to the platform and updates their send flag.
 * GetUploadCarInData and UpdataInCarSendFlag wrap the DAO, log any failure and rethrow it wrapped.
 * UploadInCarInfo turns a batch into one ParkingModel: park code and name from configuration, plus
 * one ParkingInfo per record with card type and area occupancy. It posts that model as JSON to the
 * configured address and parses the reply. Both DAOs are resolved on first use and kept.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using Newtonsoft.Json;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// 车辆入场信息接口对接 (the class was missing; written after ParkOutDataBusiness, its exit twin): entry records
    /// go to the same platform address in the same ParkingModel, with no departure time.
    /// </summary>
    public class ParkInDataBusiness : ParkInDataService
    {
        private ParkInDataDao _parkInDataDao;
        private AreaDao _areaDao;

        private ParkInDataDao ParkInDataDao
        {
            get { return _parkInDataDao ?? (_parkInDataDao = ObjectFactory.GetDao<ParkInDataDao>()); }
        }

        private AreaDao AreaDao
        {
            get { return _areaDao ?? (_areaDao = ObjectFactory.GetDao<AreaDao>()); }
        }

        /// <summary>
        /// 获取需要上传的车辆入场记录
        /// </summary>
        public List<ParkInDataModel> GetUploadCarInData()
        {
            try
            {
                return ParkInDataDao.GetUploadCarInData();
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("获取需要上传的车辆入场记录时出现错误。", exception);
                throw new Exception("获取需要上传的车辆入场记录时出现错误。", exception);
            }
        }

        /// <summary>
        /// 更新入场车辆上传标志
        /// </summary>
        public void UpdataInCarSendFlag(ParkInDataModel parkInDataModel)
        {
            try
            {
                ParkInDataDao.UpdataInCarSendFlag(parkInDataModel);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("更新入场车辆上传标志时出现错误。", exception);
                throw new Exception("更新入场车辆上传标志时出现错误。", exception);
            }
        }

        /// <summary>
        /// 上传车辆入场信息
        /// </summary>
        public WSResult UploadInCarInfo(List<ParkInDataModel> listParkInData)
        {
            WSResult wSResult = null;
            try
            {
                // Area statuses are read once for the whole batch. Each record is matched to its
                // area by comparing AreaID with AreaId as text.
                List<AreaStatusInfo> listArea = AreaDao.GetAreaStatusInfos();
                ParkingModel parkingModel = new ParkingModel();
                parkingModel.ParkCode = Config.Get("system.parkID");
                parkingModel.ParkName = Config.Get("system.parkName");
                List<ParkingInfo> listParkingInfo = new List<ParkingInfo>();
                foreach (ParkInDataModel parkInDataModel in listParkInData)
                {
                    AreaStatusInfo currArea = listArea.Find(area => parkInDataModel.AreaID == area.AreaId.ToString());
                    ParkingInfo parkingInfo = new ParkingInfo();
                    parkingInfo.GateName = parkInDataModel.ControllerNo;
                    parkingInfo.ArrivalTime = parkInDataModel.InDateTime.ToString("yyyyMMddHHmmss");//进场时间
                    parkingInfo.PlateNum = parkInDataModel.LicensePlate;//车牌号
                    parkingInfo.CardId = parkInDataModel.CardNo;//卡号
                    // Card types map to codes as follows: List is 1, Ordinary is 2, VIP is 3 and
                    // any other type is 5. A blank ParkCardTypeID stays 1, so code 4 is never
                    // sent. ParkCardTypeID must hold the enum's integer as decimal text, not its
                    // name.
                    int parkCardTypeId = 1;
                    if (!string.IsNullOrWhiteSpace(parkInDataModel.ParkCardTypeID))
                    {
                        if (parkInDataModel.ParkCardTypeID == ((int)ParkCardType.List).ToString("D"))
                            parkCardTypeId = 1;
                        else if (parkInDataModel.ParkCardTypeID == ((int)ParkCardType.Ordinary).ToString("D"))
                            parkCardTypeId = 2;
                        else if (parkInDataModel.ParkCardTypeID == ((int)ParkCardType.VIP).ToString("D"))
                            parkCardTypeId = 3;
                        else
                            parkCardTypeId = 5;
                    }
                    parkingInfo.CardType = parkCardTypeId.ToString();
                    if (currArea != null)
                    {
                        // Without a matching area, both counts are left unset. With a match,
                        // SpareBerth takes UseLotNow and ParkingNum takes the sum of the monthly
                        // and temporary numbers; for example, 40 and 60 send "100".
                        parkingInfo.SpareBerth = currArea.UseLotNow.ToString();
                        parkingInfo.ParkingNum = (currArea.MonthNumber + currArea.TempNumber).ToString();
                    }
                    listParkingInfo.Add(parkingInfo);
                }

                parkingModel.ListParkingInfo = listParkingInfo;
                string requestStr = JsonConvert.SerializeObject(parkingModel);
                string upLoadAddress = Config.Get("zenvelio.upload.parks.address");
                Logger.GetRoot().Info("推送车辆入场信息请求：" + requestStr);
                // The whole batch goes in one request. A blank reply leaves the result null
                // instead of a WSResult, so null means the upload was not confirmed.
                string responeStr = PostHttpResponse.PostHttpResponseJson(upLoadAddress, requestStr);
                Logger.GetRoot().Info("推送车辆入场信息应答：" + responeStr);
                if (!string.IsNullOrWhiteSpace(responeStr))
                {
                    wSResult = JsonConvert.DeserializeObject<WSResult>(responeStr);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("推送车辆入场信息时出现错误。", exception);
                // Every failure, including a reply that cannot be parsed, is logged and rethrown
                // wrapped. A normal return is therefore always either a WSResult or null.
                throw new Exception("推送车辆入场信息时出现错误。", exception);
            }

            return wSResult;
        }
    }
}
