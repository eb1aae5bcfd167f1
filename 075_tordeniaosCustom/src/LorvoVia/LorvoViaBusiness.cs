/*
 * Sends parking-lot, lane, entry and exit data as JSON POSTs to endpoints built from
 * LorvoViaConfig.Url. It uploads a pass image as multipart form data to LorvoViaConfig.FileUrl,
 * and answers fee queries from local car-out records. Each upload method runs in two stages. The
 * first try sends the request and turns a transport failure into a built response: code 900500 for
 * a WebException, 999998 for anything else. The second try reads and deserializes the server body
 * only when the first stage left the result null. ChargeFee makes no HTTP call; it reads local
 * records through LorvoViaUtil and returns its error cases as response objects.
 */
using tordenia.os.Park.Car;
using tordenia.os.Util;
using ikvm.extensions;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;

namespace tordenia.os.Custom.LorvoVia
{
    public class LorvoViaBusiness : LorvoViaService
    {
        /// <summary>
        /// 停车场信息上报
        /// </summary>
        /// <param name="parkLot"></param>
        /// <returns></returns>
        public LorvoViaResponse UpLoadParkLot(LorvoViaParkLotRequest parkLot)
        {
            // Stays null unless a failure branch fills it in; the null check in the second stage
            // is the only signal that the POST succeeded.
            LorvoViaResponse result = null;
            HttpWebResponse response = null;
            // The path is appended directly to the configured base URL with no separator added, so
            // Url must end with one for the endpoint to resolve.
            var params_str = LorvoViaConfig.Url + "parklot";
            Logger.GetRoot().Debug("params:\r\n" + params_str);
            string post_data = ObjectFactory.JsonSerializeWithFormat(parkLot);
            Logger.GetRoot().Info(string.Format("postdata:{0}", post_data));
            try
            {
                // Each upload kind has its own configured timeout; this one uses
                // UploadParkLotTimeout.
                response = HttpHelper.CreatePostHttpResponse(params_str, post_data, LorvoViaConfig.UploadParkLotTimeout, "application/json");
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报停车场信息", webex);
                // A WebException gives code 900500 with the exception's message, and the third
                // argument is fixed at 404 whatever status the server actually sent.
                result = new LorvoViaResponse(900500, webex.Message, 404);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报停车场信息", ex);
                // Any other exception gives 999998 with a fixed message and 500.
                result = new LorvoViaResponse(999998, "车场服务器无法上报停车场信息", 500);
            }

            try
            {
                // Parsing runs only after a successful send; after a send failure the built error
                // response is returned as it is.
                if (result == null)
                {
                    string responseData = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);
                    // On success, the code and status come from the server's own JSON and not from
                    // this class.
                    result = ObjectFactory.JsonDeserialize<LorvoViaResponse>(responseData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报停车场信息的结果", ex);
                // A parse failure also uses 999998 and 500, so only the message separates it from
                // a send failure.
                result = new LorvoViaResponse(999998, "无法解析车场服务器上报停车场信息的结果", 500);
            }
            return result;
        }
        /// <summary>
        /// 车道信息上报
        /// </summary>
        /// <param name="parkLotLane"></param>
        /// <returns></returns>
        public LorvoViaResponse UpLoadParkLotLane(List<LorvoViaParkLotLaneRequest> parkLotLane)
        {
            LorvoViaResponse result = null;
            HttpWebResponse response = null;
            // The whole lane list is serialized as one JSON array and posted in a single request.
            var params_str = LorvoViaConfig.Url + "parklotlane";
            Logger.GetRoot().Debug("params:\r\n" + params_str);
            string post_data = ObjectFactory.JsonSerializeWithFormat(parkLotLane);
            Logger.GetRoot().Info(string.Format("postdata:{0}", post_data));
            try
            {
                response = HttpHelper.CreatePostHttpResponse(params_str, post_data, LorvoViaConfig.UploadParkLotLaneTimeout, "application/json");
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车道信息", webex);
                result = new LorvoViaResponse(900500, webex.Message, 404);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车道信息", ex);
                result = new LorvoViaResponse(999998, "车场服务器无法上报车道信息", 500);
            }

            try
            {
                if (result == null)
                {
                    string responseData = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);
                    result = ObjectFactory.JsonDeserialize<LorvoViaResponse>(responseData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车道信息的结果", ex);
                result = new LorvoViaResponse(999998, "无法解析车场服务器上报车道信息的结果", 500);
            }
            return result;
        }
        /// <summary>
        /// 入场通行数据上报
        /// </summary>
        /// <param name="passRecordIn"></param>
        /// <returns></returns>
        public LorvoViaResponse UpLoadPassRecordIn(List<LorvoViaPassRecordInRequest> passRecordIn)
        {
            //调用实时上报车辆入场信息
            LorvoViaResponse result = null;
            HttpWebResponse response = null;
            // Entry records are posted in batches to passrecord/in/list under UploadCarInTimeout.
            var params_str = LorvoViaConfig.Url + "passrecord/in/list";
            Logger.GetRoot().Debug("params:\r\n" + params_str);
            string post_data = ObjectFactory.JsonSerializeWithFormat(passRecordIn);
            Logger.GetRoot().Info(string.Format("postdata:{0}", post_data));
            try
            {
                response = HttpHelper.CreatePostHttpResponse(params_str, post_data, LorvoViaConfig.UploadCarInTimeout, "application/json");
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报多辆车辆入场数据", webex);
                result = new LorvoViaResponse(900500, webex.Message, 404);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报多辆车辆入场数据", ex);
                result = new LorvoViaResponse(999998, "车场服务器无法上报多辆车辆入场数据", 500);
            }

            try
            {
                if (result == null)
                {
                    string responseData = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);
                    result = ObjectFactory.JsonDeserialize<LorvoViaResponse>(responseData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报多辆车辆入场数据的结果", ex);
                result = new LorvoViaResponse(999998, "无法解析车场服务器上报多辆车辆入场数据的结果", 500);
            }
            return result;
        }
        /// <summary>
        /// 出场通行数据上报
        /// </summary>
        /// <param name="passRecordOut"></param>
        /// <returns></returns>
        public LorvoViaResponse UpLoadPassRecordOut(List<LorvoViaPassRecordOutRequest> passRecordOut)
        {
            //调用实时上报车辆出场信息
            LorvoViaResponse result = null;
            HttpWebResponse response = null;
            // Exit records go in batches to passrecord/out/list under UploadCarOutTimeout.
            var params_str = LorvoViaConfig.Url + "passrecord/out/list";
            Logger.GetRoot().Debug("params:\r\n" + params_str);
            string post_data = ObjectFactory.JsonSerializeWithFormat(passRecordOut);
            // The format indexes are swapped, so the URL is printed first and the body second.
            Logger.GetRoot().Info(string.Format("url:{1}, postdata:{0}", post_data, params_str));
            try
            {
                response = HttpHelper.CreatePostHttpResponse(params_str, post_data, LorvoViaConfig.UploadCarOutTimeout, "application/json");
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报多辆车辆出场数据", webex);
                result = new LorvoViaResponse(900500, webex.Message, 404);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报多辆车辆出场数据", ex);
                result = new LorvoViaResponse(999998, "车场服务器无法上报多辆车辆出场数据", 500);
            }

            try
            {
                if (result == null)
                {
                    string responseData = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);
                    result = ObjectFactory.JsonDeserialize<LorvoViaResponse>(responseData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报多辆车辆出场数据的结果", ex);
                result = new LorvoViaResponse(999998, "无法解析车场服务器上报多辆车辆出场数据的结果", 500);
            }
            return result;
        }
        /// <summary>
        /// 图片文件上传
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="passTime"></param>
        /// <param name="parkLaneCode"></param>
        /// <returns></returns>
        public LorvoViaUploadFileResponse UploadFile(string imagePath, DateTime passTime, string parkLaneCode)
        {
            LorvoViaUploadFileResponse result = null;
            String response = "";
            string params_directory = LorvoViaConfig.FileUrl;
            // The name is "05", the pass day as yyMMdd, the lane code, the full pass time as
            // yyyyMMddHHmmss, then ".jpg". For lane "L1" that is "05", six digits, "L1", fourteen
            // digits and ".jpg".
            string fileName = "05" + string.Format("{0:yyMMdd}", passTime) + parkLaneCode + string.Format("{0:yyyyMMddHHmmss}", passTime) + ".jpg";
            Logger.GetRoot().Debug("params:\r\n" + params_directory);
            NameValueCollection param = new NameValueCollection();
            // The same name is sent both as the file part's filename and as a separate form field
            // keyed "file".
            param.Add("file", fileName);
            
            Logger.GetRoot().Info(string.Format("上传图片的名称：{0}，上传图片的路径：{1}", fileName, imagePath));
            try
            {
                // The timeout here is a fixed 1000 milliseconds and does not come from config.
                // Error HTTP statuses surface as WebException from HttpPostData and are caught
                // below.
                response = LorvoViaUtil.HttpPostData(params_directory, 1000, fileName, imagePath, param);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上传停车场过车图片、pda取证图片", webex);
                // The file response carries its codes as strings and has no HTTP status argument.
                result = new LorvoViaUploadFileResponse("900500", webex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车场过车图片、pda取证图片异常", ex);
                result = new LorvoViaUploadFileResponse("999998", "上传停车场过车图片、pda取证图片异常");
            }

            try
            {
                if (result == null)
                {
                    Logger.GetRoot().Debug("返回数据：\r\n" + response);
                    // A successful upload's code and message come entirely from the server's JSON.
                    result = ObjectFactory.JsonDeserialize<LorvoViaUploadFileResponse>(response);
                }
                
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传停车场过车图片、pda取证图片的结果", ex);
                result = new LorvoViaUploadFileResponse("999998", "无法解析上传停车场过车图片、pda取证图片的结果");
            }
            return result;
        }
        /// <summary>
        /// 费用查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LorvoViaChargeFeeResponse ChargeFee(LorvoViaChargeFeeRequest request)
        {
            // Filled in only on the success path; every failure returns a new response instead.
            LorvoViaChargeFeeResponse response = new LorvoViaChargeFeeResponse();
            try
            {
                // Uses the plate's car-out detail record. When none is found, the result is code
                // 900000 but HttpStatus 200.
                CarOutDetailModel detail = LorvoViaUtil.GetCarInDetailModel(request.PlateNo);
                if (detail == null)
                {
                    return new LorvoViaChargeFeeResponse(900000, "根据车牌获取车辆最近的出场纪录失败", 200);
                }
                // A new GUID is made for each call, so repeated queries for the same plate get
                // different PreBillUuid values.
                string guid = Guid.NewGuid().toString();
                response.Code = LorvoViaConfig.STATUS_SUCCESS;
                response.HttpStatus = 200;
                response.Data = new UcChargeBillDto()
                {
                    ParklotCode = request.ParklotCode,
                    PlateNo = request.PlateNo,
                    PreBillUuid = guid,
                    Cost = Convert.ToInt32(detail.Charge * 100),
                    BillingStartTimeost = detail.InDateTime.toString(),
                    BillingEndTime = detail.OutDateTime.toString(),
                    ParkingTime = detail.ChargeTime,
                };
                return response;
            }
            catch (Exception ex)
            {
                // The full exception text goes into the message, with code 900000 and HttpStatus
                // 400.
                return new LorvoViaChargeFeeResponse(900000, string.Format("查询停车场车辆费用信息失败:{0}", ex), 400);
            }
        }
    }
}
