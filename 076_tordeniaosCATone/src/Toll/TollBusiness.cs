/*
 * Fetches ticket discount data from a car park's web service and wraps it in a ResResult. Each
 * method gets the park's SOAP client from WSProxyFactory by park ID. Each turns any exception into
 * ErrCode 1 with a fixed message, so callers always receive a result object rather than an
 * exception.
 */
using System;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Toll
{
    /// <summary>
    /// 优惠处理的业务实现
    /// 优惠管理
    /// </summary>
    public class TollBusiness : TollService
    {
        /// <summary>
        /// 获取小票优惠
        /// </summary>
        public ResResult GetTollInfo(int parkId, string userID, string orderNo, string barcode)
        {
            ResResult result = new ResResult();
            Logger.GetRoot().Info(string.Format("用户【{0}】正在从车场【{1}】获取小票【{2}】优惠......", userID, parkId, barcode));

            try
            {
                OrderHanddleSoapClient client = WSProxyFactory.GetOrderHanddleSoap(parkId);
                // The barcode is passed first and the order number second in the SOAP call.
                string jsonMessage = client.GetTollInfo(barcode, orderNo);
                Logger.GetRoot().Debug(jsonMessage); 
                GetTollInfoResult jsonResult = ObjectFactory.JsonDeserializeWithFormat<GetTollInfoResult>(jsonMessage);
                result.Data2 = jsonResult;
                // The service's own result code and message become ErrCode and ErrMsg. If
                // VoucherInfo is missing, the NullReferenceException is caught below and reported
                // as ErrCode 1.
                result.ErrCode = jsonResult.VoucherInfo.Result;
                result.ErrMsg = jsonResult.VoucherInfo.Msg;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取小票优惠", ex);
                result.ErrCode = 1;
                result.ErrMsg = "无法获取小票优惠";
            }

            return result;
        }

        /// <summary>
        /// 获取优惠信息列表
        /// </summary>
        public ResResult GetTollList(int parkId, string userID, string orderNo)
        {
            ResResult result = new ResResult();
            Logger.GetRoot().Info(string.Format("用户【{0}】正在从车场【{1}】获取优惠信息列表......", userID, parkId));

            try
            {
                OrderHanddleSoapClient client = WSProxyFactory.GetOrderHanddleSoap(parkId);
                GetTollListResult tollList = new GetTollListResult();
                result.Data2 = tollList;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取优惠信息列表", ex);
                result.ErrCode = 1;
                result.ErrMsg = "无法获取优惠信息列表";
            }

            return result;
        }
    }
}
