/*
 * Handles the payment result notice for the CmbMchorders pay type. The order id's leading prefix,
 * up to the first character IsExistsLetter flags, picks the parking area, and the rest of the id
 * identifies the order to mark as paid. GetPublicKey and DoRequest both parse that prefix and call
 * GetAreaParams, which fills the shared _areaParams and _paymentConfig fields. DoRequest returns
 * null when required fields are missing. It returns the area's private RSA key when the order is
 * confirmed or is not waiting for payment, and an empty string when confirming fails or throws.
 */
using System;
using tordenia.CATone.Common;
using tordenia.UmsService.CmbMchorders;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using System.Globalization;

namespace tordenia.CATone.Web.Ums
{
    public class CmbMchordersPayNotify : CmbMchordersNotifyPage
    {
        private OrderModel _order = null;
        private PaymentConfigModel _paymentConfig = null;
        /// <summary>
        /// Once set, this is reused by later GetAreaParams calls on the same instance, even if a
        /// different areaId is passed.
        /// </summary>
        private AreaParamsModel _areaParams = null;


        /// <summary>
        /// Throws when the area or its CmbMchorders payment config cannot be found; the payment
        /// config is reloaded on every call.
        /// </summary>
        protected void GetAreaParams(int areaId)
        {
            if (_areaParams == null)
            {
                _areaParams = AppUtil.GetAreaFromCache(areaId);
            }


            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            }

            //获取招商银行聚合支付配置
            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.CmbMchorders);
            if (_paymentConfig == null)
            {
                throw new Exception(string.Format("停车场【{0}】招商银行聚合支付配置不存在", areaId));
            }
        }

        /// <summary>
        /// 订单号前的分区id，读法同DoRequest（退款通知页也用它）
        /// </summary>
        internal static int GetAreaId(string orderId)
        {
            int orderIndex = 0;
            // The loop keeps the last i whose prefix IsExistsLetter rejects, and never the whole
            // string, since i stops at Length - 1. For 12A34, if only A counts as a letter,
            // prefixes 1 and 12 pass and 12A fails, so orderIndex is 2 and the area id is 12.
            for (int i = 1; i < orderId.Length; i++)
            {
                if (!CmbMchordersUtil.IsExistsLetter(orderId.Substring(0, i)))
                {
                    orderIndex = i;
                }
            }
            return Convert.ToInt32(orderId.Substring(0, orderIndex));
        }

        /// <summary>
        /// As a side effect this loads _areaParams and _paymentConfig, so later code on the same
        /// instance sees that area's config.
        /// </summary>
        protected override string GetPublicKey(CmbMchordersPayNotifyRequest request)
        {
            GetAreaParams(GetAreaId(request.OrderId));
            return _paymentConfig.PaySysPublicKey;
        }

        protected override string DoRequest()
        {
            string outKey = "";

            int orderNo = 0;

            int orderIndex = 0;

            // OrderId is needed for the area and order lookup, and EndDate and EndTime for the
            // trade time parsed below.
            if (!String.IsNullOrEmpty(CmbMchordersPayNotifyRequest.OrderId) && !String.IsNullOrEmpty(CmbMchordersPayNotifyRequest.EndDate) && !String.IsNullOrEmpty(CmbMchordersPayNotifyRequest.EndTime))
            {
                //sdk解析后的订单组成：adddlllllll
                //a（不为字母）：分区id;d：订单类型；l：缴费id
                int strLength = CmbMchordersPayNotifyRequest.OrderId.Length;
                // This is the same prefix scan as GetAreaId; orderIndex also marks where the order
                // part of the id starts for GetOrder.
                for (int i = 1; i < strLength; i++)
                {
                    if (!CmbMchordersUtil.IsExistsLetter(CmbMchordersPayNotifyRequest.OrderId.Substring(0, i)))
                    {
                        orderIndex = i;
                    }
                }

                string areaIdStr = CmbMchordersPayNotifyRequest.OrderId.Substring(0, orderIndex);

                // orderNo holds the area id here. Failures from this conversion or GetAreaParams
                // are not caught, since they sit outside the try.
                orderNo = Convert.ToInt32(areaIdStr);


                GetAreaParams(orderNo);

                // This writes into a static on CmbMchordersUtil, so it holds the key of whichever
                // area was handled last.
                CmbMchordersUtil.KEY = _paymentConfig.PrivateRsaKey;

                Logger.GetRoot().Info(string.Format("招商银行聚合支付结果通知:\r\n 订单号={0} \r\n 支付金额(分)={1} \r\n 平台交易流水号={2} \r\n 平台受理时间 ={3}", CmbMchordersPayNotifyRequest.OrderId, CmbMchordersPayNotifyRequest.TxnAmt, CmbMchordersPayNotifyRequest.CmbOrderId, CmbMchordersPayNotifyRequest.EndDate + CmbMchordersPayNotifyRequest.EndTime));


            }
            else
            {
                Logger.GetRoot().Error(string.Format("招商银行聚合支付支付结果通知:支付失败 \r\n 订单号={0} \r\n 支付金额(分)={1} \r\n 平台交易流水号={2} \r\n 平台受理时间 ={3}", CmbMchordersPayNotifyRequest.OrderId, CmbMchordersPayNotifyRequest.TxnAmt, CmbMchordersPayNotifyRequest.CmbOrderId, CmbMchordersPayNotifyRequest.EndDate + CmbMchordersPayNotifyRequest.EndTime));

                return null;
            }


            //通过查询订单号，修改停车场订单的状态
            CAToneOrderWebService orderWs = ObjectFactory.GetWebService<CAToneOrderWebService>();
            // The order is looked up by area id plus the id's remainder after the prefix, e.g. A34
            // for 12A34.
            ResResult orderResult = orderWs.GetOrder(orderNo, CmbMchordersPayNotifyRequest.OrderId.Substring(orderIndex, CmbMchordersPayNotifyRequest.OrderId.Length - orderIndex));
            if (orderResult.Data != null)
            {
                _order = orderResult.Data as OrderModel;
            }


            try
            {
                // Only a WaitingPay order is confirmed. A missing order or any other status goes
                // to the else branch, so a repeated notice for a paid order skips PayOrder2.
                if (_order != null && _order.Status == OrderStatus.WaitingPay)
                {
                    // This is overwritten below by the platform's acceptance time.
                    _order.TradeTime = DateTime.Now; //收费时间

                    _order.Status = OrderStatus.SuccessPay; //设置已经交费 状态

                    _order.PayType = PayType.CmbMchorders; //收费类型

                    _order.TradeNo = CmbMchordersPayNotifyRequest.CmbOrderId; //平台交易流水号

                    // EndDate and EndTime must join to exactly yyyyMMddHHmmss. A mismatch throws
                    // FormatException, which is caught below, and outKey stays empty.
                    _order.TradeTime = DateTime.ParseExact(CmbMchordersPayNotifyRequest.EndDate + CmbMchordersPayNotifyRequest.EndTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture, DateTimeStyles.None);


                    Logger.GetRoot().Info(string.Format("招商银行聚合支付支付结果通知，正在向系统确认缴费【{0}】......", _order.OrderNo));
                    CAToneOrderWebService ws = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    ResResult result = ws.PayOrder2(_order.AreaID, _order);
                    // Only ErrCode 0 sets outKey; any other code returns the empty string.
                    if (result.ErrCode == 0)
                    {
                        outKey = _paymentConfig.PrivateRsaKey;

                        Logger.GetRoot().Info(string.Format("招商银行聚合支付支付结果通知，完成了订单【{0}】的确认缴费。", _order.OrderNo));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("招商银行聚合支付支付结果通知，确认缴费【{0}】时出现错误：{1}。", _order.OrderNo, result.ErrMsg));
                    }
                }
                else
                {
                    // The key is returned here too, so an unknown or already-handled order gets
                    // the same answer as a confirmed one.
                    outKey = _paymentConfig.PrivateRsaKey;
                    Logger.GetRoot().Warn(string.Format("招商银行聚合支付支付结果通知，已经处理:订单号={0}，状态={1}", _order != null ? (object)_order.OrderNo : CmbMchordersPayNotifyRequest.OrderId, _order != null ? (object)_order.Status : ""));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, and outKey keeps the value it held when the
                // throw happened.
                Logger.GetRoot().Error(string.Format("招商银行聚合支付支付结果通知，更新订单[{0}]时出现错误。", _order != null ? (object)_order.OrderNo : CmbMchordersPayNotifyRequest.OrderId), ex);
            }

            return outKey;
        }
    }
}
