/*
 * Handles a paid-result message from RocketMQ. Process parses it, returns early when it names
 * another park, and checks its MD5 signature. GetResoponse then looks up the car still in the lot
 * and its unpaid order, commits the charge through CaCenterUtil and records it on the order. The
 * reply is serialized to JSON, its escaped slashes are restored, and it is published on the
 * paid-result topic keyed by the request id. Process returns 0 for success or another park's
 * message, otherwise non-zero, and logs to both the list view and the root logger.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using tordenia.os.Park.Car;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Util.RocketMQ;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// V2版本的支付结果通知处理。
    /// 邮储的eTag支付结果通知。
    /// </summary>
    public class MQPaidResultProcessor : MQBaseProcessor
    {
        public MQPaidResultProcessor(RocketMQCommunicate mqSeviceClient, LogListView logListView)
            : base(mqSeviceClient, logListView)
        {
        }

        public override int Process(string jsonText)
        {
            // Starts at 1, so every early exit before publishing reports failure.
            int res = 1;
            string alarmStr = "";

            MQRequestPaidResult paidResult = ParseMessage<MQRequestPaidResult>(jsonText);
            if (paidResult == null)
            {
                LogListView.Error(LogType.EleCash, "支付结果通知:解析数据错误.");
                return res;
            }

            // Park ids are compared as strings, so the message value must equal ParkId.ToString()
            // exactly; a mismatch returns 0, the same value as success.
            if (paidResult.car_park_id != SELSAREXConfig.ParkId.ToString())
            {
                Logger.GetRoot().Info(string.Format("支付结果通知:不是本车场的支付结果通知.jsonText={0}", jsonText));
                return 0;
            }

            // The signature is checked only after the park filter, so messages for other parks are
            // never verified.
            if (!VerifySignature(paidResult))
            {
                LogListView.Error(LogType.EleCash, string.Format("支付结果通知:签名校验失败,车牌={0}", paidResult.license_plate_number));
                Logger.GetRoot().Error(string.Format("支付结果通知:签名校验失败.jsonText={0}", jsonText));
                return res;
            }

            MQResponsePaidResult response = null;
            string jsonResponse = "";
            try
            {
                // Exceptions from the car and order lookups in GetResoponse, from serialization
                // and from Publish all land in the catch below, which returns 1.
                response = GetResoponse(paidResult);

                jsonResponse = ObjectFactory.JsonSerialize(response).Replace("http:\\/\\/", "http://")
                                                                        .Replace("https:\\/\\/", "https://")
                                                                        .Replace("\\/", "/");

                //发送应答.
                res = MQSeviceClient.Publish(SELSAREXConfig.TopicPaidResult, response.request_id, SELSAREXConfig.GetRequestId(), jsonResponse);

                alarmStr = string.Format("支付结果通知:{0},车牌={1}", response.response_msg, paidResult.license_plate_number);

                // A non-zero publish result logs the full response JSON and raises a list-view
                // error; the business outcome is checked separately below.
                if (res != 0)
                {
                    Logger.GetRoot().Info(jsonResponse);
                    LogListView.Error(LogType.EleCash, alarmStr);
                }

                // response_code "1" marks a park-side failure; the reply has already been
                // published, so the sender receives the failure, and the operator also sees it in
                // the list view.
                if (response.response_code == "1")
                {
                    LogListView.Error(LogType.EleCash, alarmStr);
                }

                Logger.GetRoot().Info(alarmStr);
            }
            catch (Exception ex)
            {
                // Forces 1 whatever Publish returned before the exception.
                res = 1;
                alarmStr = string.Format("支付结果通知:车场应答扣费结果通知失败.{0},车牌={1}", ex.Message, paidResult.license_plate_number);
                LogListView.Error(LogType.EleCash, alarmStr);

                Logger.GetRoot().Error(alarmStr);
            }

            return res;
        }

        /// <summary>
        /// Echoes the request id, park, plate, channel and toll_cost into the reply, then decides
        /// response_code. It returns "1" with a message when no car is in the lot or the charge
        /// commit fails or throws. It returns "0" when there is no unpaid order, or when both the
        /// commit and the order update succeed.
        /// </summary>
        private MQResponsePaidResult GetResoponse(MQRequestPaidResult paidResult)
        {
            MQResponsePaidResult response = new MQResponsePaidResult();
            response.request_id = paidResult.request_id;
            response.car_park_id = paidResult.car_park_id;
            response.license_plate_number = paidResult.license_plate_number;
            response.amount_total = paidResult.toll_cost;
            response.image_url = "";
            response.channel_id = paidResult.channel_id;

            //根据车牌号，查找在场信息.
            CarService carService = ObjectFactory.GetService<CarService>();
            // Only the latest entry record for the plate is used.
            CarInModel model = carService.GetLastCarInByLicensePlate(paidResult.license_plate_number);
            if (model == null)
            {
                response.response_code = "1";
                response.response_msg = "场内没有对应的车辆信息";
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                return response;
            }

            OrderService orderService = new OrderBusiness(SELSAREXConfig.yktType.ToString());
            // The 10 and the park id from the message select the unpaid order, and the same 10 is
            // passed to CommitParkChargeInfo. CardInID is parsed as a long outside the try below,
            // so a non-numeric id throws into Process's catch.
            OrderModel order = orderService.GetCurrDispaidOrder(10, model.LicensePlate, long.Parse(model.CardInID), paidResult.car_park_id);
            // No unpaid order means there is nothing to charge, so success is reported without
            // calling CaCenterUtil.
            if (order == null)
            {
                response.response_code = "0";
                response.response_msg = "成功";
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                return response;
            }

            try
            {
                DateTime payTime;
                // A pay_time that does not parse falls back to the order's OutDate, and the chosen
                // time is used both in the commit and in the order update.
                if (!DateTime.TryParse(paidResult.pay_time, out payTime))
                    payTime = order.OutDate;

                // toll_cost is divided by 100 as a decimal, so 1250 becomes 12.50, while
                // order.Amount is passed as stored; the plate number appears in two argument
                // positions.
                ResJsonPacket resp = CaCenterUtil.CommitParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey,
                                    1, paidResult.license_plate_number, order.OutDate, model.CardNo,
                                    paidResult.license_plate_number, model.InDate, order.Amount,
                                    (decimal)paidResult.toll_cost / 100, 10,
                                    paidResult.billId,
                                    0,
                                    "", payTime, 0, 0);
                // Only a true Status counts as charged, and the order update runs only then.
                if (resp.Status)
                {
                    //下费成功.
                    try
                    {
                        //修改订单临时表信息.
                        orderService.UpdateCloudOrderInfo(long.Parse(model.CardInID),
                                                          order.OrderNo,
                                                          paidResult.billId,
                                                          payTime,
                                                          "");

                        response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                        response.response_code = "0";
                        response.response_msg = "场端扣费成功";
                    }
                    catch (Exception updateError)
                    {
                        // If the update fails after a successful commit, the reply still reports
                        // "1" with the error text, although the commit has already returned
                        // success.
                        response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                        response.response_code = "1";
                        response.response_msg = "场端扣费成功后，更新订单信息异常." + updateError.Message;
                    }
                }
                else
                {
                    response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    response.response_code = "1";
                    response.response_msg = "场端扣费失败";
                }
            }
            catch (Exception callError)
            {
                // Catches exceptions thrown by CommitParkChargeInfo itself or by reading its
                // result; errors from the order update are handled by the inner catch.
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                response.response_code = "1";
                response.response_msg = string.Format("调用一卡通APP基础服务的停车缴费接口.{0}", callError.Message);
            }

            return response;
        }

        /// <summary>
        /// Joins pay_time, plate number, request_id and NoCashSecretKey with no separators, hashes
        /// the UTF-8 bytes with MD5, and compares the lowercase hex with dashes removed against
        /// sign. The comparison is case-sensitive, so a sign sent in uppercase fails.
        /// </summary>
        public bool VerifySignature(MQRequestPaidResult paidResult)
        {
            string data = string.Format("{0}{1}{2}{3}", paidResult.pay_time, paidResult.license_plate_number,
                            paidResult.request_id, SELSAREXConfig.NoCashSecretKey);
            MD5 md5 = MD5.Create();
            byte[] md5Result = md5.ComputeHash(Encoding.UTF8.GetBytes(data));
            return BitConverter.ToString(md5Result).Replace("-", "").ToLower() == paidResult.sign;
        }
    }
}
