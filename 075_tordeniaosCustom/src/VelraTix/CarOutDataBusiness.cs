/*
 * Wraps the CarOutDataDao, obtained from ObjectFactory on first use, for listing unsent exit
 * records and updating their send flag. It also posts a single exit record as URL query
 * parameters. UploadOutCarInfo turns failures in posting and parsing into a WSResult, so callers
 * check the result rather than catch those exceptions.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.VelraTix
{
    /// <summary>
    /// Sends exit records to the VelraTix platform and updates their send flag.
    /// </summary>
    public class CarOutDataBusiness : CarOutDataService
    {
        private CarOutDataDao _carOutDataDao;
        private CarOutDataDao GetCarOutDao
        {
            get
            {
                // Created on first use and reused afterwards by this instance.
                if (_carOutDataDao == null)
                {
                    _carOutDataDao = ObjectFactory.GetDao<CarOutDataDao>();
                }
                return _carOutDataDao;
            }
        }
        public List<CarOutDataModel> GetUploadCarOutData()
        {
            return GetCarOutDao.GetUploadCarOutData();
        }

        public void UpdataOutCarSendFlag(CarOutDataModel carOutDataModel)
        {
            try
            {
                GetCarOutDao.UpdataOutCarSendFlag(carOutDataModel);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新车辆出场记录传送状态时出现错误。", ex);
                // The error is logged and rethrown as a new Exception with the original as inner
                // exception, so callers must still catch it.
                throw new Exception("更新车辆出场记录传送状态时出现错误。", ex);
            }
        }

        /// <summary>
        /// 推送车辆出场信息
        /// </summary>
        /// <returns></returns>
        public WSResult UploadOutCarInfo(string areaId, string cardInOutId, string OutDateTime, string pay_money , string licensePlate, string parkId)
        {
            // A null wsResult means no failure so far; the second block relies on this to know the
            // post succeeded.
            WSResult wsResult = null;            
            System.Net.HttpWebResponse response = null;
            string postServerUrl = Config.Get("velratix.upload.outcarinfo.address");
            // All values travel in the query string and the posted body is empty.
            postServerUrl = string.Format("{0}?areaId={1}&cardInId={2}&outDate={3}&pay_money={4}&licensePlate={5}&parkId={6}", postServerUrl,
         areaId, cardInOutId, OutDateTime, pay_money, licensePlate, parkId);
            Logger.GetRoot().Debug("params:\r\n" + postServerUrl);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(postServerUrl, string.Empty, VelraTixConfig.UploadCarInfoTimeout, "application/x-www-form-urlencoded");
            }
            catch (System.Net.WebException wex)
            {
                Logger.GetRoot().Error("无法推送车辆出场信息", wex);
                // A WebException keeps its own message in the result; any other exception gets a
                // fixed message with the same codes.
                wsResult = new WSResult("0", wex.Message, "1");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法推送车辆出场信息", ex);
                wsResult = new WSResult("0", "无法推送车辆出场信息", "1");
            }

            try
            {
                if (wsResult == null)
                {
                    string responseResult = HttpHelper.GetResponseString(response);
                    //准换字符串中的所有单引号为双引号                    
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseResult);
                    // Single quotes become double quotes before parsing, e.g. {'a':'b'} becomes
                    // {"a":"b"}; an apostrophe inside a value is converted as well.
                    responseResult = responseResult.Replace("'", "\"");
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + responseResult);
                    wsResult = ObjectFactory.JsonDeserialize<WSResult>(responseResult);
                }
            }
            catch (Exception ex)
            {
                // Failures reading or deserializing the reply produce the same fixed failure
                // result as a non-web post error.
                Logger.GetRoot().Error("无法推送车辆出场信息", ex);
                wsResult = new WSResult("0", "无法推送车辆出场信息", "1");
            }
            return wsResult;
        }
    }
}
