/*
 * Reads pending car-entry records and updates their send flags through CarInDataDao. It also
 * pushes single entries to the VelraTix address as a query-string POST and turns the JSON reply
 * into a WSResult. The DAO is created on first use and reused by later calls on the same instance.
 * Upload failures are logged and returned as a WSResult instead of thrown, while a failed flag
 * update is logged and rethrown.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Net;

namespace tordenia.os.Custom.VelraTix
{
    /// <summary>
    /// Pushes car entries to the VelraTix platform and keeps their send flags through a lazily
    /// created DAO.
    /// </summary>
    public class CarInDataBusiness : CarInDataService
    {
        private CarInDataDao _carInDataDao;
        /// <summary>
        /// CarInDataDao
        /// </summary>
        private CarInDataDao GetCarInDataDao
        {
            get
            {
                // The DAO is created on first access only, so constructing this object does not
                // touch ObjectFactory.
                if (_carInDataDao == null)
                {
                    _carInDataDao = ObjectFactory.GetDao<CarInDataDao>();
                }
                return _carInDataDao;
            }
        }

        /// <summary>
        /// 获取车辆入场记录
        /// </summary>
        /// <returns></returns>
        public List<CarInDataModel> GetUploadCarInData()
        {
            return GetCarInDataDao.GetUploadCarInData();
        }

        /// <summary>
        /// 更新车辆入场记录传送状态
        /// </summary>
        /// <param name="carInDataModel"></param>
        /// <returns></returns>
        public void UpdataInCarSendFlag(CarInDataModel carInDataModel)
        {
            try
            {
                GetCarInDataDao.UpdataInCarSendFlag(carInDataModel);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新车辆入场记录传送状态时出现错误。", ex);
                // Rethrows with the DAO error as the inner exception, so the caller still sees the
                // failure after it is logged.
                throw new Exception("更新车辆入场记录传送状态时出现错误。", ex);
            }
        }

        /// <summary>
        /// 推送车辆入场信息
        /// </summary>
        /// <param name="areaId">收费点编号</param>
        /// <param name="cardInId">入场ID</param>
        /// <param name="cardNo">入场编号</param>
        /// <param name="licensePlate">车牌</param>
        /// <param name="inDate">入场时间</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public WSResult UploadInCarInfo(string areaId, string cardInId, string cardNo, string licensePlate, string inDate, string parkId)
        {
            WSResult result = null;
            HttpWebResponse response = null;
            string postUrl = Config.Get("velratix.upload.incarinfo.address");
            // All six values go into the query string in this fixed order, and the POST body
            // itself is empty.
            postUrl = string.Format("{0}?areaId={1}&cardInId={2}&cardNo={3}&licensePlate={4}&inDate={5}&parkId={6}", postUrl, areaId, cardInId, cardNo, licensePlate, inDate, parkId);
            Logger.GetRoot().Debug("params:\r\n" + postUrl);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(postUrl, string.Empty, VelraTixConfig.UploadCarInfoTimeout, "application/x-www-form-urlencoded");
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("无法推送车辆入场信息", webex);
                // A send failure returns a WSResult built with "0", a message and "1"; parse
                // failures below use the same values.
                result = new WSResult("0", webex.Message, "1");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法推送车辆入场信息", ex);
                result = new WSResult("0", "无法推送车辆入场信息", "1");
            }
            try
            {
                // Runs only when sending succeeded; otherwise the failure result from above is
                // returned.
                if (result == null)
                {
                    string responseResult = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseResult);
                    // Single quotes become double quotes before parsing, so a reply written as
                    // single-quoted JSON such as {'a':'1'} still deserializes.
                    responseResult = responseResult.Replace("'", "\"");
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + responseResult);
                    result = ObjectFactory.JsonDeserialize<WSResult>(responseResult);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法推送车辆入场信息", ex);
                result = new WSResult("0", "无法推送车辆入场信息", "1");
            }
            return result;
        }
    }
}
