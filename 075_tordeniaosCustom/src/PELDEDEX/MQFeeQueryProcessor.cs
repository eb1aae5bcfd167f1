/*
 * Answers parking-fee queries arriving over MQ: Process parses the request, drops queries for
 * other parks, builds a reply with GetResponse and publishes it to the fee-data topic. GetResponse
 * finds the car's current entry record, asks CaCenterUtil.CalcParkChargeInfo for the amount, and
 * fills the reply with the fee, free-leave minutes, entry time and an image URL. Failures during
 * lookup or pricing are reported inside the reply with response_code "1" rather than thrown, so
 * Process still publishes an answer.
 */
using System;
using System.Linq;
using System.IO;
using tordenia.os.Util;
using tordenia.os.Util.RocketMQ;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Car;
using tordenia.os.Communicator.Packages;
using tordenia.os.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELDEDEX
{
    public class MQFeeQueryProcessor : MQBaseProcessor
    {
        public MQFeeQueryProcessor(RocketMQCommunicate mqSeviceClient, LogListView logListView)
            : base(mqSeviceClient, logListView)
        {

        }

        /// <summary>
        /// 处理停车费用查询
        /// </summary>
        /// <param name="jsonText">业务内容json</param>
        /// <returns>0:成功;1:失败</returns>
        public override int Process(string jsonText)
        {
            int result = 0;
            string logText = "";
            MQRequestFeeQuery model = ParseMessage<MQRequestFeeQuery>(jsonText);
            // A parse failure returns 0, so the message is committed and never retried.
            if (model == null)
            {
                LogListView.Error(LogType.机房设备, "查询停车费用:解析数据错误.");
                return result;
            }
            //判断车场
            if (model.car_park_id != SELSAREXConfig.ParkId.ToString())
            {
                Logger.GetRoot().Info(string.Format("查询停车费用:不是本车场的停车费用查询.jsonText={0}", jsonText));
                return 0;
            }

            MQResponseFeeQuery response = null;
            string responseText = "";
            try
            {
                response = GetResponse(model);
                responseText = ObjectFactory.JsonSerialize(response).Replace("http:\\/\\/", "http://").Replace("https:\\/\\/", "https://").Replace("\\/", "/");

                // The publish result becomes the return value, so a failed publish makes consume
                // ask for redelivery. The reply's request_id and a fresh id from
                // SELSAREXConfig.GetRequestId are passed to Publish.
                result = MQSeviceClient.Publish(SELSAREXConfig.TopicFeeData, response.request_id, SELSAREXConfig.GetRequestId(), responseText);
                logText = string.Format("查询停车费用:{0}.车牌={1}", response.response_msg, model.license_plate_number);
                if (result != 0)
                {
                    Logger.GetRoot().Info(responseText);
                    LogListView.Error(LogType.机房设备, logText);
                }

                // A reply with code "1" is still published, and it is also shown as an error in
                // the on-screen log.
                if (response.response_code == "1")
                {
                    LogListView.Error(LogType.机房设备, logText);
                }
                Logger.GetRoot().Info(logText);
            }
            catch (Exception exp)
            {
                result = 1;
                logText = string.Format("查询停车费用:车场发送停车费用失败.{0},jsonText={1}", exp.Message, jsonText);
                LogListView.Error(LogType.机房设备, logText);
                Logger.GetRoot().Error(logText);
            }
            return result;
        }

        /// <summary>
        /// Starts with zero amounts and copies the request identifiers, so every early return still
        /// echoes the request and the channel.
        /// </summary>
        private MQResponseFeeQuery GetResponse(MQRequestFeeQuery request)
        {
            MQResponseFeeQuery response = new MQResponseFeeQuery();
            response.request_id = request.request_id;
            response.car_park_id = request.car_park_id;
            response.license_plate_number = request.license_plate_number;
            response.amount_received_history = 0;//已收到的押金/应补缴的金额
            response.amount_total = 0;
            response.channel_id = request.channel_id;

            CarInModel currModel = null;
            CarInDetailModel detailModel = null;

            CarService service = ObjectFactory.GetService<CarService>();
            try
            {
                // Without a plate, the car is looked up by the user's open id; if that finds
                // nothing, the latest car waiting to pay at the requested channel is used. Either
                // way the plate that is found is written back into the request, because the charge
                // call below takes the plate from there.
                if (string.IsNullOrEmpty(request.license_plate_number))
                {
                    //当车牌为空时，根据用户获取车辆
                    CarInConditionModel currCondition = new CarInConditionModel();
                    currCondition.OpenId = request.user_open_id;//根据用户查询
                    currModel = service.GetCurrCarInList(currCondition).FirstOrDefault();
                    if (currModel == null)
                    {
                        var wait = service.GetParkLastWaitPay(request.channel_id).FirstOrDefault();
                        if (wait != null)
                        {
                            currModel = service.GetCurrCarInByLicensePlate(wait.LicensePlate);
                            request.license_plate_number = wait.LicensePlate;
                        }
                    }
                    else
                        request.license_plate_number = currModel.LicensePlate;
                }
                else
                    currModel = service.GetCurrCarInByLicensePlate(request.license_plate_number);

                // If no entry record is found, by plate or through the fallbacks, the reply gets
                // code "1" and no fee call is made.
                if (currModel == null)
                {
                    response.response_code = "1";
                    response.response_msg = "无入场信息";
                    response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    return response;
                }
            }
            catch (Exception exp)
            {
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                response.response_code = "1";
                response.response_msg = string.Format("查询车辆入场信息异常.{0}", exp.Message);
                return response;
            }

            try
            {
                // CardInID is converted to long; detailModel is used only for the entry photo.
                detailModel = service.GetCarInDetail(Convert.ToInt64(currModel.CardInID), 0);

                int freeLeaveMinue = service.GetFreeLeaveMinute(Convert.ToInt32(Config.Get("config.server.yktType")));

                // Pricing is done remotely using the plate resolved above. A false Status yields
                // code "1" while amount_total stays 0.
                var result = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, request.license_plate_number, request.car_park_id, 0, 0, 0);

                if (result.Status == false)
                {
                    response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    response.response_code = "1";
                    response.response_msg = "App接口查费失败";
                }
                else
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(result.Data.ToString());


                    // The amount is scaled by 100 and floored to an integer: "12.345" gives
                    // 1234.5, which is stored as 1234. A missing amount key throws into the catch
                    // below.
                    int fee = (int)Math.Floor(Convert.ToDecimal(json["amount"].ToString()) * 100);

                    response.billId = json["orderNo"] != null ? json["orderNo"].ToString() : "";
                    response.license_plate_number = request.license_plate_number;
                    response.amount_received_history = 0;
                    response.amount_total = fee;
                    // due_datetime holds the free-leave minutes from CarService, not a timestamp.
                    response.due_datetime = freeLeaveMinue;

                    // An image URL is built only when the entry photo exists on local disk. It
                    // joins the configured bucket domain, the system park id, the entry date
                    // formatted as yyyyMMdd and the photo's file name.
                    if (detailModel != null && File.Exists(detailModel.InPhoto))
                    {
                        string localFile = detailModel.InPhoto;
                        response.image_url = string.Format("{0}/{1}/{2}/{3}", Config.Get("config.server.OSS-BucketDomainName"), Config.Get("system.parkID"), currModel.InDate.ToString("yyyyMMdd"), Path.GetFileName(localFile));
                    }

                    response.in_time = currModel.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                    response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    response.response_code = "0";
                    response.response_msg = "成功";
                }
            }
            catch (Exception exp)
            {
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                response.response_code = "1";
                response.response_msg = string.Format("调用一卡通APP基础服务的停车查询接口.{0}", exp.Message);
            }
            return response;
        }
    }
}
