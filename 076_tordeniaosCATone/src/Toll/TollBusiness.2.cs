using tordenia.os.Util;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Toll
{
    /// <summary>
    /// 优惠管理
    /// </summary>
    public class TollBusiness : TollService
    {
        #region 实现TollService接口

        /// <summary>
        /// 获取小票优惠
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userID">请求用户</param>
        /// <param name="orderNo">入场记录编号</param>
        /// <param name="barcode">小票条码</param>
        /// <returns></returns>
        public ResResult GetTollInfo(int parkId, string userID, string orderNo, string barcode)
        {
            ResResult result = new ResResult();

            Logger.GetRoot().Info(string.Format("用户【{0}】正在从车场【{1}】获取小票【{2}】优惠......", userID, parkId, barcode));
            //发送请求到WebService
            try
            {
                // Each park has its own SOAP proxy, and any failure in the call or in parsing is
                // turned into ErrCode 1 by the catch below.
                var ws = WSProxyFactory.GetOrderHanddleSoap(parkId);
                var json = ws.GetTollInfo(barcode, orderNo);
                
                // The raw JSON reply is logged at debug level before parsing, so a reply that
                // fails to parse can still be seen.
                Logger.GetRoot().Debug(json);
                var detail = ObjectFactory.JsonDeserializeWithFormat<GetTollInfoResult>(json);
                result.Data2 = detail;
                
                // The error code and message come from the park's voucher result. If VoucherInfo
                // is missing, this throws and falls into the catch.
                result.ErrCode = detail.VoucherInfo.Result;
                result.ErrMsg = detail.VoucherInfo.Msg;
            }
            catch (System.Exception ex)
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
        /// <param name="parkId">车场ID</param>
        /// <param name="userID">请求用户</param>
        /// <param name="orderNo">入场记录编号</param>
        /// <returns></returns>
        public ResResult GetTollList(int parkId, string userID, string orderNo)
        {
            ResResult result = new ResResult();

            Logger.GetRoot().Info(string.Format("用户【{0}】正在从车场【{1}】获取优惠信息列表......", userID, parkId));
            //发送请求到WebService
            try
            {
                // The proxy is fetched, but the list that is returned is always a new, empty
                // GetTollListResult.
                var ws = WSProxyFactory.GetOrderHanddleSoap(parkId);

                GetTollListResult detail = new GetTollListResult();
                result.Data2 = detail;
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("无法获取优惠信息列表", ex);

                result.ErrCode = 1;
                result.ErrMsg = "无法获取优惠信息列表";
            }

            return result;
        }

        #endregion
    }
}
