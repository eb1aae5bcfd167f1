/*
 * Uploads vehicle exit records to a remote HTTP endpoint. Records are read through ParkOutDataDao,
 * and each one is turned into a ParkingInfo joined to area status by area id. The whole batch is
 * posted as one JSON ParkingModel and the reply is parsed into a WSResult. A separate method marks
 * a record as sent. Every method logs a failure and rethrows it wrapped in a new Exception with
 * the same message and the original as inner exception.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using Newtonsoft.Json;                   //解析框架的命名空间
using tordenia.os.Util.CaCenter;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// 车辆出场信息接口对接
    /// </summary>
    public class ParkOutDataBusiness : ParkOutDataService
    {
        #region 相关成员
        /// <summary>
        /// Both DAO fields are filled lazily by the properties below on first use.
        /// </summary>
        private ParkOutDataDao _parkOutDataDao;
        private AreaDao _areaDao;

        private ParkOutDataDao ParkOutDataDao
        {
            get
            {
                // The first access creates the DAO through ObjectFactory, and later accesses reuse
                // the same instance.
                if (_parkOutDataDao == null)
                {
                    _parkOutDataDao = ObjectFactory.GetDao<ParkOutDataDao>();
                }

                return _parkOutDataDao;
            }
        }
        private AreaDao AreaDao
        {
            get
            {
                if (_areaDao == null)
                {
                    _areaDao = ObjectFactory.GetDao<AreaDao>();
                }

                return _areaDao;
            }
        }
        #endregion

        /// <summary>
        /// 获取需要上传的车辆出场场记录
        /// </summary>
        /// <returns>需要上传的车辆出场场记录</returns>
        public List<ParkOutDataModel> GetUploadCarOutData()
        {
            List<ParkOutDataModel> list = null;
            try
            {
                // Returns whatever the DAO returns, which may be null.
                list = ParkOutDataDao.GetUploadCarOutData();
            }
            catch (Exception exception)
            {                
                Logger.GetRoot().Error("获取需要上传的车辆出场场记录时出现错误。", exception);
                throw new Exception("获取需要上传的车辆出场场记录时出现错误。", exception);
            }

            return list;
        }

        /// <summary>
        /// 更新出场车辆上传标志
        /// </summary>
        /// <param name="parkOutDataModel"></param>
        public void UpdataOutCarSendFlag(ParkOutDataModel parkOutDataModel)
        {
            try
            {
                ParkOutDataDao.UpdataOutCarSendFlag(parkOutDataModel);
            }
            catch (Exception exception)
            {                
                Logger.GetRoot().Error("更新出场车辆上传标志时出现错误。", exception);
                throw new Exception("更新出场车辆上传标志时出现错误。", exception);
            }
        }       
        
        /// <summary>
        /// 上传某个时段的车辆出场信息
        /// </summary>
        public WSResult UploadOutCarInfo(List<ParkOutDataModel> listParkOutData)
        {
            // Remains null when the endpoint replies with empty or whitespace text.
            WSResult wSResult = null;
            try
            {
                //获取分区状态信息
                List<AreaStatusInfo> listArea = AreaDao.GetAreaStatusInfos();
                
                //上传停车场信息
                ParkingModel parkingModel = new ParkingModel();
                // Park id and name come from configuration keys and apply to the whole batch.
                parkingModel.ParkCode = Config.Get("system.parkID");
                parkingModel.ParkName = Config.Get("system.parkName");
                List<ParkingInfo> listParkingInfo = new List<ParkingInfo>();                
                // An empty list still posts a model with an empty ListParkingInfo. A null list
                // throws, and the error surfaces wrapped from the catch below.
                foreach(ParkOutDataModel parkOutDataModel in listParkOutData)
                {
                    AreaStatusInfo currArea = null;
                    foreach(AreaStatusInfo area in listArea)
                    {
                        // This is a linear search where the first match wins. The comparison is
                        // textual: AreaID "3" matches AreaId 3, but "03" does not.
                        if(parkOutDataModel.AreaID == area.AreaId.ToString())
                        {
                            currArea = area;
                            break;
                        }
                    }
                    ParkingInfo parkingInfo = new ParkingInfo();
                    parkingInfo.GateName = parkOutDataModel.ControllerNo;
                    // Both times are formatted as 14 digits on a 24-hour clock.
                    parkingInfo.ArrivalTime = parkOutDataModel.InDateTime.ToString("yyyyMMddHHmmss");//进场时间
                    parkingInfo.DepartureTime = parkOutDataModel.OutDateTime.ToString("yyyyMMddHHmmss");//出场时间
                    parkingInfo.PlateNum = parkOutDataModel.LicensePlate;//车牌号
                    parkingInfo.CardId = parkOutDataModel.CardNo;//卡号
                    // A blank ParkCardTypeID stays 1. Otherwise the id is compared with each enum
                    // value printed as decimal text: List gives 1, Ordinary gives 2, VIP gives 3,
                    // and anything else gives 5. This mapping never yields 4.
                    int parkCardTypeId = 1;
                    if (!string.IsNullOrWhiteSpace(parkOutDataModel.ParkCardTypeID))
                    {
                        if (parkOutDataModel.ParkCardTypeID == ((int)ParkCardType.List).ToString("D"))
                        {
                            parkCardTypeId = 1;
                        }
                        else if (parkOutDataModel.ParkCardTypeID == ((int)ParkCardType.Ordinary).ToString("D"))
                        {
                            parkCardTypeId = 2;
                        }
                        else if (parkOutDataModel.ParkCardTypeID == ((int)ParkCardType.VIP).ToString("D"))
                        {
                            parkCardTypeId = 3;
                        }
                        else
                        {
                            parkCardTypeId = 5;
                        }
                    }
                    parkingInfo.CardType = parkCardTypeId.ToString();//卡类型 st/1、临时/2、包月/3、记次/4、其它/5
                    // currArea is null when no area matches the record's AreaID; the area fields
                    // are then left unset.
                    if (currArea != null)
                    {
                        // ParkingNum is the sum of monthly and temporary counts: 40 monthly and 60
                        // temporary give "100".
                        parkingInfo.SpareBerth = currArea.UseLotNow.ToString();
                        parkingInfo.ParkingNum = (currArea.MonthNumber + currArea.TempNumber).ToString();
                    }

                    listParkingInfo.Add(parkingInfo);
                }

                parkingModel.ListParkingInfo = listParkingInfo;
                // Newtonsoft serializes ParkingModel with its own property names or attributes.
                string requestStr = JsonConvert.SerializeObject(parkingModel);
                string upLoadAddress = Config.Get("zenvelio.upload.parks.address");
                // The address, request and response are written at the root logger's Error level,
                // including on success.
                Logger.GetRoot().Error("推送车辆出场信息请求路径：" + upLoadAddress);
                Logger.GetRoot().Error("推送车辆出场信息请求：" + requestStr);
                // The post is synchronous, so this call blocks until the endpoint replies.
                string responeStr = PostHttpResponse.PostHttpResponseJson(upLoadAddress, requestStr);
                Logger.GetRoot().Error("推送车辆出场信息请求：" + responeStr);
                if (!string.IsNullOrWhiteSpace(responeStr))
                {
                    // The endpoint's JSON must match WSResult for this to succeed; a parse error
                    // goes to the catch below.
                    wSResult = JsonConvert.DeserializeObject<WSResult>(responeStr);
                }
            }
            catch(Exception exception)
            {
                Logger.GetRoot().Error("推送车辆出场信息时出现错误。", exception);
                throw new Exception("推送车辆出场信息时出现错误。", exception);
            }

            return wSResult;
        }

    }
 }
