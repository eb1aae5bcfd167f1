using System;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Park.Order;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 订单服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(OrderModel))]
    [ServiceKnownType(typeof(SimpleOrderModel))]
    [ServiceKnownType(typeof(BillOrderModel))]
    [ServiceKnownType(typeof(ChargeModel))]
    [ServiceKnownType(typeof(RefundOrderModel))]
    [ServiceKnownType(typeof(tordenia.os.CATone.Booking.BookingOrderModel))]
    [ServiceKnownType(typeof(TransferOrderSearchModel))]
    [ServiceKnownType(typeof(RefundOrderConditionModel))]
    [ServiceKnownType(typeof(ParkChargeInfo))]
    [ServiceKnownType(typeof(UnifiedReceivablesQrcodeInfo))]
    [ServiceKnownType(typeof(tordenia.os.CATone.DodgingToll.DodgingTollModel))]
    public interface OrderService
    {
        /// <summary>
        /// 从区域获取待减免停车费信息
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="voucher">验证码</param>
        /// <param name="voucherType">验证码类型</param>
        /// <param name="mobile">绑定手机（为""则不绑定）</param>
        /// <param name="monthlyCardNo">关联月卡号（为""则不绑定）</param>
        [OperationContract]
        ResResult GetParkChargeInfo(int parkId, string userId, string voucher, ParkVoucherType voucherType, string mobile, string monthlyCardNo);

        /// <summary>
        /// 从区域获取订单信息
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult CloneOrder(int areaId, string orderNo, string userId);

        /// <summary>
        /// 从区域获取月卡缴费信息
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="voucher">验证码（卡号）</param>
        /// <param name="voucherType">验证码类型</param>
        [OperationContract]
        ResResult GetMonthCardChargeInfo(int parkId, string voucher, ParkVoucherType voucherType);

        /// <summary>
        /// 获取储值卡缴费信息
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="voucher">验证码（卡号）</param>
        /// <param name="voucherType">验证码类型</param>
        [OperationContract]
        ResResult GetStoreCardChargeInfo(int parkId, string voucher, ParkVoucherType voucherType);

        /// <summary>
        /// 创建月卡订单
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="order">订单信息</param>
        [OperationContract]
        ResResult CreateMonthCardOrder(int areaId, OrderModel order);

        /// <summary>
        /// 创建储值卡订单
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="order">订单信息</param>
        [OperationContract]
        ResResult CreateStoreCardOrder(int areaId, OrderModel order);

        /// <summary>
        /// 添加优惠券
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="barcode">停车券条码</param>
        [OperationContract]
        ResResult AddCoupon(int parkId, string orderNo, string barcode);

        /// <summary>
        /// 删除优惠券
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="barcode">停车券条码</param>
        [OperationContract]
        ResResult DeleteCoupon(int parkId, string orderNo, string barcode);

        /// <summary>
        /// Adds a shopping bill to a parking order as an offset against the parking fee. The bill
        /// is keyed by the same park, order number and barcode as a coupon in AddCoupon, plus a
        /// counter value. The amount is a decimal, so values such as 12.30 stay exact and gain no
        /// binary rounding error. Every operation in this contract returns a ResResult rather than
        /// throwing, so callers must read the result to learn whether the bill was accepted.
        /// Different counter values give separate keys for the same barcode on the same order.
        /// </summary>
        [OperationContract]
        ResResult AddShoppingBill(int parkId, string orderNo, string barcode, string counter, decimal shoppingMoney);
        /// <summary>
        /// Removes a shopping bill by park, order number, barcode and counter, with no amount. To
        /// remove the bill, pass exactly the four values that were given to AddShoppingBill. The
        /// amount recorded when the bill was added plays no part in the match.
        /// </summary>
        [OperationContract]
        ResResult DeleteShoppingBill(int parkId, string orderNo, string barcode, string counter);

        /// <summary>
        /// 通过支付宝WAP支付
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult AlipayWapPay(int parkId, string userId, string orderNo);

        /// <summary>
        /// 获取统一收费平台支付二维码
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult GetUnifiedReceivablesQrcode(int parkId, string userId, string orderNo);

        /// <summary>
        /// 支付订单
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult PayOrder(int parkId, string userId, string orderNo);

        /// <summary>
        /// 支付订单
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="order">订单编号</param>
        [OperationContract]
        ResResult PayOrder2(int parkId, OrderModel order);

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult CancelOrder(int parkId, string userId, string orderNo);

        /// <summary>
        /// 从区域同步订单信息
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="userId"></param>
        /// <param name="orderNo"></param>
        [OperationContract]
        ResResult UpdateOrderFromArea(int parkId, string userId, string orderNo);

        /// <summary>
        /// 修改订单信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateOrder(OrderModel order);

        /// <summary>
        /// 修改订单交易号
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="tradeNo">交易号</param>
        [OperationContract]
        ResResult UpdateTradeNo(int parkId, string orderNo, string tradeNo);

        /// <summary>
        /// 修改订单信息
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="noticeResult">通知结果（0没通知成功，1通知长沙成功，2通知长沙失败）</param>
        [OperationContract]
        ResResult UpdateNoticeResult(int areaId, string orderNo, int noticeResult);

        /// <summary>
        /// 提交停车缴费信息
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="credentialType">验证凭证类型</param>
        /// <param name="credential">验证凭证（扫码-->二维码ID，手动--->扫码）</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="calcId">计算ID</param>
        /// <param name="aeceivable">应收金额</param>
        /// <param name="amount">支付金额</param>
        /// <param name="payType">支付方式</param>
        [OperationContract]
        ResResult SubmitParkChargeInfo(int parkId, string userId, int credentialType, string credential, string orderNo, int calcId, decimal aeceivable, decimal amount, PayType payType);

        /// <summary>
        /// 提交停车缴费信息
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="order">订单信息</param>
        [OperationContract]
        ResResult SubmitParkChargeInfo2(int parkId, OrderModel order);

        /// <summary>
        /// 支付预约费
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="bookingOrderNo">订单编号</param>
        /// <param name="payType">支付方式</param>
        [OperationContract]
        ResResult PayBookingFee(int areaId, string bookingOrderNo, PayType payType);


        /// <summary>
        /// 提交预约费缴费信息
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="orderStatus">订单状态</param>
        /// <param name="aeceivable">应收金额</param>
        /// <param name="amount">支付金额</param>
        /// <param name="tradeNo">交易号</param>
        /// <param name="tradeTime">交易时间</param>
        [OperationContract]
        ResResult SubmitBookingFeePayResult(int areaId, string orderNo, OrderStatus orderStatus, double aeceivable, double amount, string tradeNo = "", DateTime? tradeTime = null);

        /// <summary>
        /// 转移园区订单到订单中心
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="areaId">区域ID</param>
        /// <param name="payType">支付方式</param>
        /// <param name="yearMonth">年月</param>
        [OperationContract]
        ResResult TransferOrders(string userId, int areaId, PayType payType, string yearMonth);

        /// <summary>
        /// 获取入场笔数
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="userType">用户类型</param>
        [OperationContract]
        ResResult GetParkPayCount(string userId, UserType userType);

        /// <summary>
        /// 获取简化的订单
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult GetSimpleOrder(int areaId, string orderNo);

        /// <summary>
        /// 获取简化的订单列表
        /// </summary>
        /// <param name="workStationNo">出口工作站编号</param>
        [OperationContract]
        ResResult GetSimpleOrderList(string workStationNo);

        /// <summary>
        /// 获取简化的月卡订单列表
        /// </summary>
        /// <param name="workStationNo">出口工作站编号</param>
        [OperationContract]
        ResResult GetSimpleMCardOrderList(string workStationNo);

        /// <summary>
        /// 获取订单列表（CAT订单）
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">查询条件</param>
        [OperationContract]
        ResResult GetOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 获取商户订单列表（CAT订单）
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">查询条件</param>
        [OperationContract]
        ResResult GetStoreOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 获取订单列表（CAT订单）
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        [OperationContract]
        ResResult GetOrderListWithFormat(int userId, OrderModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取园区订单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="areaId">区域ID</param>
        /// <param name="payType">支付方式</param>
        /// <param name="yearMonth">年月</param>
        /// <param name="queryFormat">查询格式</param>
        [OperationContract]
        ResResult GetTransferOrderList(string userId, int areaId, PayType payType, string yearMonth, DBQueryFormat queryFormat);

        /// <summary>
        /// 获取订单（Park区域发送）（与下面一个方法区别：不增加支付通知失败请求次数）
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult GetOrder(int areaId, string orderNo);

        /// <summary>
        /// 获取订单并增加通知支付结果失败请求次数
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult GetOrderAndAddPayRequestNum(int areaId, string orderNo);

        /// <summary>
        /// 获取订单，并按时间+序号的排序方式获取此订单之后的订单
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        /// Park下载数据调用
        [OperationContract]
        ResResult GetOrderAndAd(int areaId, string orderNo);

        /// <summary>
        /// 获取订单（通过支付宝返回的交易号）
        /// </summary>
        /// <param name="tradeNo">支付宝返回的交易号</param>
        [OperationContract]
        ResResult GetOrderByTradeNo(string tradeNo);

        /// <summary>
        /// 获取账单
        /// </summary>
        /// <param name="areaID">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult GetBillOrderList(int areaID, string orderNo);

        /// <summary>
        /// 通过订单编号获获取退款单
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult GetRefundOrderByOrderNo(string orderNo);

        /// <summary>
        /// 添加退款单
        /// </summary>
        /// <param name="model">退款信息</param>
        [OperationContract]
        ResResult AddRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 更新退款单
        /// </summary>
        /// <param name="model">退款信息</param>
        [OperationContract]
        ResResult UpdateRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 获取退款单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">查询条件</param>
        [OperationContract]
        ResResult GetRefundOrderList(int userId, RefundOrderConditionModel condition);

        /// <summary>
        /// 通过退款编号获获取退款单
        /// </summary>
        /// <param name="refundNo">退款编号</param>
        [OperationContract]
        ResResult GetRefundOrderByRefundNo(string refundNo);

        /// <summary>
        /// 获取园区的支付情况报表
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="date">日期</param>
        [OperationContract]
        ResResult GetParkChargeReport(int areaId, DateTime date);

        /// <summary>
        /// 获取红包信息
        /// </summary>
        /// <param name="areaId">园区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="billNo">账单编号</param>
        [OperationContract]
        ResResult GetRedEnvelopeInfo(int areaId, string orderNo, string billNo);

        /// <summary>
        /// 修改红包状态
        /// </summary>
        /// <param name="areaId">园区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="status">红包状态</param>
        /// <param name="openId">对应openId</param>
        /// <param name="createDate">加入时间</param>
        /// <param name="receiveDate">领取时间</param>
        [OperationContract]
        ResResult UpdateRedEnvelopeStatus(int areaId, string orderNo, int status, string openId, DateTime createDate, DateTime receiveDate);

        /// <summary>
        /// 获取各区域未领取红包列表
        /// </summary>
        [OperationContract]
        ResResult GetRedEnvelopeUnreceive(int areaId);

        /// <summary>
        /// 获取尚未通知的订单列表
        /// </summary>
        [OperationContract]
        ResResult GetFailedNoticeOrderList();

        /// <summary>
        /// 测试园区缴费
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">订单编号</param>
        [OperationContract]
        ResResult TestParkPay(int areaId, string orderNo);

        /// <summary>
        /// 获取支付二维码
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="plateNo">车牌号码</param>
        [OperationContract]
        ResResult ReshowQrcode(int areaId, string plateNo);

        /// <summary>
        /// 快速支付临停
        /// </summary>
        [OperationContract]
        ResResult SyncWithoutCatOrder(string openId);

        /// <summary>
        /// 创建逃费补缴订单
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="order">订单信息</param>
        [OperationContract]
        ResResult CreateParkDodgingTollPayOrder(int areaId, OrderModel order);

        /// <summary>
        /// 获取逃费信息
        /// </summary>
        /// <param name="parkId">园区ID</param>
        /// <param name="payOrder">支付订单</param>
        /// <param name="plate">车牌</param>
        [OperationContract]
        ResResult GetParkDodgingTollInfo(int parkId, string payOrder, string plate);

        /// <summary>
        /// 支付锁定
        /// </summary>
        /// <param name="lockInfo">支付锁信息</param>
        [OperationContract]
        ResResult LockPay(PayLockModel lockInfo);
    }
}
