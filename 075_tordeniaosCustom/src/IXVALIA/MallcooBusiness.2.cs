namespace tordenia.os.Custom.IXVALIA
{
    using System;
    using tordenia.os.Util;
    using Newtonsoft.Json;

    /// <summary>
    /// 向商城平台上传数据类
    /// </summary>
    public class MallcooBusiness: MallcooService
    {
        /// <summary>
        /// 商城入场通知
        /// </summary>
        /// <param name="parkCode">场内编号</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <returns></returns>
        public string EnterInfoNotify(string parkCode, string plateNo, string inTime)
        {
            // Never throws: any failure while building, serializing or posting becomes a JSON
            // ResultModel with Code -1, so callers must parse both that shape and the platform's
            // own reply.
            string result = "";

            try
            {
                EnterInfoNotifyModel enterInfoNotifyModel = new EnterInfoNotifyModel();
                enterInfoNotifyModel.ParkCode = parkCode;
                enterInfoNotifyModel.PlateNo = plateNo;
                enterInfoNotifyModel.InTime = inTime;

                // Inputs are not checked here; whatever the caller passes, including null or an
                // unformatted time, is serialized as given.
                string body = JsonConvert.SerializeObject(enterInfoNotifyModel);
                
                // The body is logged before sending, so a failed call still leaves what was sent
                // in the log.
                Logger.GetRoot().Info("示例商场无感支付车辆入场通知请求JSON：" + body);
                string strUrl = @"Parking/V1/EnterInfoNotify/";
                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(strUrl, body);
                Logger.GetRoot().Info("示例商场无感支付车辆入场通知请求返回JSON：" + result);
            }
            catch (System.Exception e)
            {
                // Only park code and plate go into the error line; the exception object carries
                // the stack trace.
                Logger.GetRoot().Error(string.Format("示例商场无感支付车辆入场通知时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), e);
                // Code -1 marks a local failure; Message holds the exception text, not a message
                // from the platform.
                result = JsonConvert.SerializeObject(new ResultModel
                {
                    Code = -1,
                    Message = e.Message
                });
            }
            return result;
        }

        /// <summary>
        /// 商城出场通知
        /// </summary>
        /// <param name="parkCode">场内编号</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="outTime">出场时间</param>
        /// <returns></returns>
        public string ExitInfoNotify(string parkCode, string plateNo, string outTime)
        {
            // Same contract as EnterInfoNotify: failures return a ResultModel JSON with Code -1
            // instead of throwing.
            string result = "";

            try
            {
                ExitInfoNotifyModel exitInfoNotifyModel = new ExitInfoNotifyModel();
                exitInfoNotifyModel.ParkCode = parkCode;
                exitInfoNotifyModel.PlateNo = plateNo;
                exitInfoNotifyModel.OutTime = outTime;

                string body = JsonConvert.SerializeObject(exitInfoNotifyModel);

                Logger.GetRoot().Info("示例商场无感支付车辆出场通知请求JSON：" + body);
                string strUrl = @"Parking/V1/ExitInfoNotify/";
                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(strUrl, body);
                Logger.GetRoot().Info("示例商场无感支付车辆出场通知请求返回JSON：" + result);
            }
            catch (System.Exception e)
            {
                Logger.GetRoot().Error(string.Format("示例商场无感支付车辆出场通知时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), e);
                result = JsonConvert.SerializeObject(new ResultModel
                {
                    Code = -1,
                    Message = e.Message
                });
            }
            return result;
        }

        /// <summary>
        /// 缴费代扣
        /// </summary>
        /// <param name="parkCode">场内编号</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="outOrderNo">订单号</param>
        /// <param name="parkingMinutes">停车时长(分钟)</param>
        /// <param name="parkingTotalFee">停车总费用(元)</param>
        /// <param name="parkingFee">停车费用(元)</param>
        /// <param name="paidAmount">已支付金额(元)</param>
        /// <returns></returns>
        public string PayOrder(string parkCode, string plateNo, string outOrderNo, string parkingMinutes, string parkingTotalFee, string parkingFee, string paidAmount)
        {
            string result = "";

            try
            {
                // Amounts and minutes are strings, so formatting yuan values with the expected
                // decimals is up to the caller; nothing is converted here.
                PayOrderModel payOrderModel = new PayOrderModel();
                payOrderModel.ParkCode = parkCode;
                payOrderModel.PlateNo = plateNo;
                payOrderModel.OutOrderNo = outOrderNo;
                payOrderModel.ParkingMinutes = parkingMinutes;
                payOrderModel.ParkingTotalFee = parkingTotalFee;
                payOrderModel.ParkingFee = parkingFee;
                payOrderModel.PaidAmount = paidAmount;

                string body = JsonConvert.SerializeObject(payOrderModel);

                Logger.GetRoot().Info("示例商场无感支付缴费代扣请求JSON：" + body);
                string strUrl = @"Parking/V1/PayOrder/";
                // Whatever Post returns is passed back unread, so a rejection reported in the
                // reply body is for the caller to detect.
                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(strUrl, body);
                Logger.GetRoot().Info("示例商场无感支付缴费代扣请求返回JSON：" + result);
            }
            catch (System.Exception e)
            {
                Logger.GetRoot().Error(string.Format("示例商场无感支付缴费代扣时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), e);
                result = JsonConvert.SerializeObject(new ResultModel
                {
                    Code = -1,
                    Message = e.Message
                });
            }
            return result;
        }

        /// <summary>
        /// 缴费代扣（临停车控制器版本）
        /// </summary>
        /// <param name="parkCode">车场编号</param>
        /// <param name="controllerNo">控制器号</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="outOrderNo">订单号</param>
        /// <param name="parkingMinutes">停车时长(分钟)</param>
        /// <param name="parkingTotalFee">停车总费用(元)</param>
        /// <param name="parkingFee">停车费用(元)</param>
        /// <param name="paidAmount">已支付金额(元)</param>
        /// <returns></returns>
        public string PayOrder4Controller(string parkCode, string controllerNo, string plateNo, string outOrderNo, string parkingMinutes, string parkingTotalFee, string parkingFee, string paidAmount)
        {
            // Same as PayOrder but adds ControllerNo, and posts to the same PayOrder path.
            string result = "";

            try
            {
                PayOrder4ControllerModel payOrderModel = new PayOrder4ControllerModel();
                payOrderModel.ParkCode = parkCode;
                payOrderModel.ControllerNo = controllerNo;
                payOrderModel.PlateNo = plateNo;
                payOrderModel.OutOrderNo = outOrderNo;
                payOrderModel.ParkingMinutes = parkingMinutes;
                payOrderModel.ParkingTotalFee = parkingTotalFee;
                payOrderModel.ParkingFee = parkingFee;
                payOrderModel.PaidAmount = paidAmount;

                string body = JsonConvert.SerializeObject(payOrderModel);

                // Log text differs from PayOrder's, so search for both wordings when tracing a
                // charge.
                Logger.GetRoot().Info("无感支付缴费代扣请求JSON：" + body);
                string strUrl = @"Parking/V1/PayOrder/";
                result = APIClient.Init("https://openapi10.mallcoo.cn/").Post(strUrl, body);
                Logger.GetRoot().Info("无感支付缴费代扣请求返回JSON：" + result);
            }
            catch (System.Exception e)
            {
                Logger.GetRoot().Error(string.Format("无感支付缴费代扣时出现错误。车场编号:【{0}】,车牌号：【{1}】", parkCode, plateNo), e);
                result = JsonConvert.SerializeObject(new ResultModel
                {
                    Code = -1,
                    Message = e.Message
                });
            }
            return result;
        }
    }
}
