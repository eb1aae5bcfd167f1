/*
 * Sends parking events and fee deductions to a remote mall platform. Each public method fills a
 * request model from its string arguments, serializes it with Json.NET, logs it, posts it to a
 * relative path under one fixed base address through APIClient, and logs the reply. Callers always
 * get a JSON string back: either the platform's raw reply or, when anything throws, a local
 * ResultModel with Code -1 and the exception message. Times and money amounts pass through as
 * strings with no parsing or validation here.
 */
using Newtonsoft.Json;
using System;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.IXVALIA
{
    /// <summary>
    /// 商场无感支付业务
    /// 向商城平台上传数据类
    /// </summary>
    public class MallcooBusiness : MallcooService
    {
        /// <summary>
        /// 车辆入场通知
        /// </summary>
        /// <param name="parkCode">车场编码</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="inTime">车辆入场时间</param>
        /// <returns></returns>
        public string EnterInfoNotify(string parkCode, string plateNo, string inTime)
        {
            //返回值
            string result = "";
            // Model building, serialization and the post all sit inside one try, so a failure at
            // any of these steps ends in the same -1 result.
            try
            {
                EnterInfoNotifyModel enterModel = new EnterInfoNotifyModel();
                enterModel.ParkCode = parkCode;
                enterModel.PlateNo = plateNo;
                enterModel.InTime = inTime;

                String reqStr =  Newtonsoft.Json.JsonConvert.SerializeObject(enterModel);

                Logger.GetRoot().Info("示例商场无感支付车辆入场通知请求JSON：" + reqStr);
                
                // The relative path ends in a slash and is appended to the base address given to
                // APIClient.Init.
                string interfaceName = "Parking/V1/EnterInfoNotify/";

                // Init is called with the same base address on every request, and the reply string
                // is returned as received.
                result =  APIClient.Init("https://openapi10.mallcoo.cn/").Post(interfaceName, reqStr);

                Logger.GetRoot().Info("示例商场无感支付车辆入场通知请求返回JSON：" + result);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("示例商场无感支付车辆入场通知时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), ex);

                // The failure is serialized to JSON so the return type stays a string, and callers
                // detect failure by Code -1 instead of by an exception.
                result =  Newtonsoft.Json.JsonConvert.SerializeObject(new ResultModel()
                {
                    Code = -1,
                    Message = ex.Message
                });
            }

            return result;
        }

        /// <summary>
        /// 车辆出场通知
        /// </summary>
        /// <param name="parkCode">车场编码</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="outTime">车辆出场时间</param>
        /// <returns></returns>
        public string ExitInfoNotify(string parkCode, string plateNo, string outTime)
        {
            //返回值
            string result = "";
            // Same flow as EnterInfoNotify, with OutTime in place of InTime and the ExitInfoNotify
            // path.
            try
            {
                ExitInfoNotifyModel exitModel = new ExitInfoNotifyModel();
                exitModel.ParkCode = parkCode;
                exitModel.PlateNo = plateNo;
                exitModel.OutTime = outTime;

                String reqStr = Newtonsoft.Json.JsonConvert.SerializeObject(exitModel);

                Logger.GetRoot().Info("示例商场无感支付车辆出场通知请求JSON：" + reqStr);
                
                string interfaceName = "Parking/V1/ExitInfoNotify/";

                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(interfaceName, reqStr);

                Logger.GetRoot().Info("示例商场无感支付车辆出场通知请求返回JSON：" + result);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("示例商场无感支付车辆出场通知时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), ex);

                result = Newtonsoft.Json.JsonConvert.SerializeObject(new ResultModel()
                {
                    Code = -1,
                    Message = ex.Message
                });
            }

            return result;
        }

        /// <summary>
        /// 缴费代扣
        /// </summary>
        /// <param name="parkCode">车场编码</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="outOrderNo">缴费订单号</param>
        /// <param name="parkingMinutes">停车时长（分钟）</param>
        /// <param name="parkingTotalFee">应收金额（元）</param>
        /// <param name="parkingFee">停车费（元）</param>
        /// <param name="paidAmount">实收金额（元）</param>
        /// <returns></returns>
        public string PayOrder(string parkCode, string plateNo, string outOrderNo, string parkingMinutes, string parkingTotalFee, string parkingFee, string paidAmount)
        {
            //返回值
            string result = "";
            try
            {
                PayOrderModel enterModel = new PayOrderModel();
                enterModel.ParkCode = parkCode;
                enterModel.PlateNo = plateNo;
                enterModel.OutOrderNo = outOrderNo;
                enterModel.ParkingMinutes = parkingMinutes;
                enterModel.ParkingTotalFee = parkingTotalFee;
                enterModel.ParkingFee = parkingFee;
                enterModel.PaidAmount = paidAmount;

                String reqStr = Newtonsoft.Json.JsonConvert.SerializeObject(enterModel);

                Logger.GetRoot().Info("示例商场无感支付缴费代扣请求JSON：" + reqStr);

                // PayOrder4Controller posts to this same path, and the two request models differ
                // by its ControllerNo field.
                string interfaceName = "Parking/V1/PayOrder/";

                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(interfaceName, reqStr);

                Logger.GetRoot().Info("示例商场无感支付缴费代扣请求返回JSON：" + result);
            }
            catch (Exception ex)
            {
                // The logged error names the park and plate but not the order number or amounts.
                Logger.GetRoot().Error(String.Format("示例商场无感支付缴费代扣时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), ex);

                result = Newtonsoft.Json.JsonConvert.SerializeObject(new ResultModel()
                {
                    Code = -1,
                    Message = ex.Message
                });
            }

            return result;
        }

        /// <summary>
        /// 无感支付缴费代扣
        /// </summary>
        /// <param name="parkCode">车场编码</param>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="outOrderNo">缴费单号</param>
        /// <param name="parkingMinutes">停车时长（分钟）</param>
        /// <param name="parkingTotalFee">应收金额（元）</param>
        /// <param name="parkingFee">停车费（元）</param>
        /// <param name="paidAmount">实收金额（元）</param>
        /// <returns></returns>
        public string PayOrder4Controller(string parkCode, string controllerNo, string plateNo, string outOrderNo, string parkingMinutes, string parkingTotalFee, string parkingFee, string paidAmount)
        {
            //返回值
            string result = "";
            try
            {
                // Builds the same fields as PayOrder plus ControllerNo and posts them to the same
                // Parking/V1/PayOrder/ path.
                PayOrder4ControllerModel payModel = new PayOrder4ControllerModel();
                payModel.ParkCode = parkCode;
                payModel.ControllerNo = controllerNo;
                payModel.PlateNo = plateNo;
                payModel.OutOrderNo = outOrderNo;
                payModel.ParkingMinutes = parkingMinutes;
                payModel.ParkingTotalFee = parkingTotalFee;
                payModel.ParkingFee = parkingFee;
                payModel.PaidAmount = paidAmount;

                String reqStr = Newtonsoft.Json.JsonConvert.SerializeObject(payModel);

                Logger.GetRoot().Info("无感支付缴费代扣请求JSON：" + reqStr);

                string interfaceName = "Parking/V1/PayOrder/";

                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(interfaceName, reqStr);

                Logger.GetRoot().Info("无感支付缴费代扣请求返回JSON：" + result);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("无感支付缴费代扣时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), ex);

                result = Newtonsoft.Json.JsonConvert.SerializeObject(new ResultModel()
                {
                    Code = -1,
                    Message = ex.Message
                });
            }

            // As in the other three methods, a failure is returned as the -1 JSON result and is
            // not rethrown.
            return result;
        }

    }
}
