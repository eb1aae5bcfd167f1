/*
 * Handles a no-plate vehicle entry request that arrives as a JSON message. It notifies the card
 * center that the vehicle has entered, confirms the entry against the local current car-in records
 * and publishes the result back on the no-plate topic. Process parses and filters the message,
 * then calls GetResponse, which always returns a filled response and records failures in
 * response_code "1" rather than throwing. Process then serializes that response, publishes it and
 * logs it. The return value tells the processor chain whether this message is consumed (0) or
 * should be offered to the next processor (1).
 */
using System;
using System.Linq;
using log4net;
using tordenia.os.Util;
using tordenia.os.Park.Controller;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Car;

namespace tordenia.os.Custom.PELDEDEX
{
    public class MQNoPlateEnterProcessor : MQBaseProcessor
    {
        public MQNoPlateEnterProcessor(tordenia.os.Util.RocketMQ.RocketMQCommunicate mqSeviceClient, LogListView logListView)
                : base(mqSeviceClient, logListView)
        {
        }

        /// <summary>
        /// 处理无牌车入场请求
        /// </summary>
        /// <param name="jsonText"></param>
        /// <returns>
        /// 0:表示处理完成
        /// 1:表示不能处理，需要下一个继续处理
        /// </returns>
        public override int Process(string jsonText)
        {
            // Starts at 1 so that only a parse failure, which returns before any reassignment,
            // hands the message on to the next processor; every later path ends with 0.
            int ret = 1;
            string resultMsg = "";

            MQRequestNoPlateEnter request =
                this.ParseMessage<MQRequestNoPlateEnter>(jsonText);

            if (request == null)
            {
                this.LogListView.Error(LogType.MQ,
                    string.Format("无牌车入场:解析数据错误."));
                return ret;
            }

            // Messages for another park are consumed with 0 instead of being passed on, so no
            // later processor sees them; the match is plain string equality against ParkId
            // rendered with ToString.
            if (request.car_park_id != SELSAREXConfig.ParkId.ToString())
            {
                Logger.GetRoot().Info(
                    string.Format("无牌车入场:不是本车场的无牌车入场.jsonText={0}", jsonText));
                return 0;
            }

            MQResponseNoPlateEnter response = null;

            try
            {
                response = this.GetResponse(request);

                string responseBodyData = ObjectFactory.JsonSerialize(response)
                    .Replace(@"http:\/\/", @"http://").Replace(@"https:\/\/", @"https://")
                    .Replace(@"\/", "/");
                // The reply is keyed by response.request_id, which GetResponse copies from the
                // incoming request so the caller can pair reply and request.
                ret = MQSeviceClient.Publish(SELSAREXConfig.TopicNoPlateCarInfo, response.request_id, SELSAREXConfig.GetRequestId(), responseBodyData);
                resultMsg = string.Format("无牌车入场MQ消息请求:{0}.用户ID={1},车道={2}",
             response.response_msg, request.user_open_id, request.channel_id);
                // A non-zero publish result is only logged, with the full body for tracing; ret is
                // still forced to 0 below, so a failed publish does not pass the message to
                // another processor.
                if (ret != 0)
                {
                    Logger.GetRoot().Info(responseBodyData);
                    LogListView.Error(LogType.MQ, resultMsg);
                }

                // Code "1" means GetResponse could not complete the entry, so it is shown as an
                // error even when publishing succeeded.
                if (response.response_code == "1")
                {
                    LogListView.Error(LogType.MQ, resultMsg);
                }
                Logger.GetRoot().Info(resultMsg);
                ret = 0;
            }
            catch (Exception ex)
            {
                // Reached by failures outside GetResponse's own try, such as the controller
                // lookup, serialization or publishing; the message is still treated as consumed.
                ret = 0;
                resultMsg = string.Format("无牌车入场MQ消息请求:通知车辆入场异常.{0},jsonText={1}",
                      ex.Message, jsonText);
                LogListView.Error(LogType.MQ, resultMsg);
                Logger.GetRoot().Error(resultMsg);
            }

            return ret;
        }


        /// <summary>
        /// 获取响应数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private MQResponseNoPlateEnter GetResponse(MQRequestNoPlateEnter request)
        {
            // The identifiers are echoed first so that every reply, including the early failure
            // returns, carries them.
            MQResponseNoPlateEnter response = new MQResponseNoPlateEnter();
            response.request_id = request.request_id;
            response.car_park_id = request.car_park_id;
            response.channel_id = request.channel_id;

            ControllerService svrController = ObjectFactory.GetService<ControllerService>();
            // The request's channel_id is used as the controller number; an unknown lane fails
            // with code "1" before the card center is contacted.
            ControllerModel controller = svrController.GetControllerByNo(request.channel_id);
            if (controller == null)
            {
                response.response_code = "1";
                response.response_msg = "通知车辆入场失败，无效的通道号";
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                return response;
            }

            try
            {

                // The card center is told about an entry through the lane's DeviceID as a
                // temporary car, with the user's open id passed in both identity arguments.
                ResJsonPacket resultPack = CaCenterUtil.NoticeInPark(
                    CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey,
                    controller.DeviceID, EnumInOutType.InType.ToInt(),
                    request.user_open_id, request.user_open_id,
                    EnumCarType.Temp.ToInt(), 0, 0);

                // A true Status is not taken as proof on its own; the local current car-in list is
                // then searched by open id and entry lane to find the record that backs the reply.
                if (resultPack.Status)
                {
                    CarService svrCar = ObjectFactory.GetService<CarService>();
                    CarInConditionModel conditionIn = new CarInConditionModel();
                    conditionIn.OpenId = request.user_open_id;
                    conditionIn.InControllerNo = request.channel_id;

                    // When several records match, the first one the service returns is used; when
                    // none do, the reply reports that no entry record exists.
                    CarInModel carIn = svrCar.GetCurrCarInList(conditionIn).FirstOrDefault();
                    if (carIn == null)
                    {
                        response.response_code = "1";
                        response.response_msg = "通知车辆入场失败，无入场信息";
                        response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    }
                    else
                    {
                        response.response_code = "0";
                        response.response_msg = "车辆入场成功";
                        response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                        response.billId = carIn.CardInID;
                        // channel_id is replaced with the record's entry lane, which is the lane
                        // used as the filter above, so normally the value does not change.
                        response.channel_id = carIn.InControllerNo;
                        response.in_time = SELSAREXConfig.GetDateTimeFormat(carIn.InDate);
                        response.user_open_id = request.user_open_id;
                    }
                }
                else
                {
                    response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    response.response_code = "1";
                    response.response_msg = "通知车辆入场失败";
                }


            }
            catch (Exception ex)
            {
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                response.response_code = "1";
                response.response_msg = string.Format("调用一卡通APP基础服务的停车缴费接口.{0}", ex.Message);
            }

            return response;
        }

    }
}
