using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单相关操作接口
    /// 订单DAO接口
    /// </summary>
    public interface OrderDao
    {
        /// <summary>
        /// 根据已有订单ID计算订单的费用，并不写数据库
        /// </summary>
        /// <param name="cardID">入场订单ID</param>
        /// <param name="payType">缴费方式</param>
        OrderModel CalcOrderByCardID(PayType payType, string workStationNo, string cardID, CardMaterial cardMaterial);

        /// <summary>
        /// 获取订单中的最大编号（用于根据编号获取已经计算过的订单信息或生成入场订单信息）
        /// </summary>
        string GetMaxOrderNo();

        /// <summary>
        /// 获取已经完成缴费以及购买次数限制内的缴费记录个数
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="userType">固定用户类型</param>
        int GetParkPayCount(string userId, UserType userType);

        /// <summary>
        /// 根据辖区ID和停车场订单号，获取简要订单信息
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">停车场订单编号</param>
        SimpleOrderModel GetSimpleOrder(int areaId, string orderNo);

        /// <summary>
        /// 获取指定工作站的简要订单列表
        /// </summary>
        /// <param name="workStationNo">工作站No</param>
        List<SimpleOrderModel> GetSimpleOrderList(string workStationNo);

        /// <summary>
        /// 获取指定工作站的M卡简要订单列表
        /// </summary>
        /// <param name="workStationNo">工作站No</param>
        List<SimpleOrderModel> GetSimpleMCardOrderList(string workStationNo);

        /// <summary>
        /// 获取指定工作站的S卡简要订单列表
        /// </summary>
        /// <param name="workStationNo">工作站No</param>
        List<SimpleOrderModel> GetSimpleSCardOrderList(string workStationNo);

        /// <summary>
        /// 获取指定缴费方式和工作站的简要订单列表
        /// </summary>
        /// <param name="payType">缴费方式</param>
        /// <param name="workStationNo">工作站No</param>
        List<SimpleOrderModel> GetSimpleOrderList(PayType payType, string workStationNo);

        /// <summary>
        /// 获取可转移的订单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="areaId">辖区ID</param>
        /// <param name="payType">缴费方式</param>
        /// <param name="yearMonth">年月</param>
        /// <param name="queryFormat">查询格式</param>
        TransferOrderSearchModel GetTransferOrderList(string userId, int areaId, PayType payType, string yearMonth, DBQueryFormat queryFormat);

        #region 临停缴费时的订单操作

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">条件</param>
        List<OrderModel> GetOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">条件</param>
        List<OrderModel> GetStoreOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat">限制条件</param>
        DBQueryResult<OrderModel> GetOrderListWithFormat(int userId, OrderModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 根据停车场订单号，查询订单
        /// </summary>
        /// <param name="orderNo">停车场订单编号</param>
        OrderModel GetOrder(string orderNo);

        /// <summary>
        /// 根据辖区ID和停车场订单号，查询订单
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">停车场订单编号</param>
        OrderModel GetOrder(int areaId, string orderNo);

        /// <summary>
        /// 根据辖区ID和停车场订单号，查询订单,并添加缴费请求次数
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">停车场订单编号</param>
        OrderModel GetOrderAndAddPayRequestNum(int areaId, string orderNo);

        /// <summary>
        /// 根据工作站ID获得一条该工作站的最新订单数据
        /// </summary>
        /// <param name="payType">缴费方式</param>
        /// <param name="workStationNo">工作站No</param>
        OrderModel GetLastOrder(PayType payType, string workStationNo);

        /// <summary>
        /// 根据车牌，查询订单
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        OrderModel GetCurrOrderByLicensePlate(string licensePlate);

        /// <summary>
        /// 根据辖区ID和停车场订单号，查询当前订单
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">停车场订单编号</param>
        OrderModel GetCurrOrder(int areaId, string orderNo);

        /// <summary>
        /// 根据辖区ID和停车场订单号，查询历史订单
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">停车场订单编号</param>
        OrderModel GetHistoryOrder(int areaId, string orderNo);

        /// <summary>
        /// 根据支付方式，车牌号，入场ID号，获取当前正在入场的停车场的订单信息
        /// </summary>
        OrderModel GetCurrDispaidOrder(int payType, string licensePlate, long cardInId, string workstationNo);
        /// <summary>
        /// 根据入场ID取得订单信息
        /// </summary>
        /// <param name="cardInId">入场ID</param>
        OrderModel GetOrderByCardInId(long cardInId);

        /// <summary>
        /// 根据交易流水号取得订单信息
        /// </summary>
        /// <param name="tradeNo">交易流水号ID</param>
        OrderModel GetOrderByTradeNo(string tradeNo);

        /// <summary>
        /// 判断交易流水号是否存在
        /// </summary>
        /// <param name="tradeNo">交易流水号</param>
        bool ExistsTradeNo(string tradeNo);

        /// <summary>
        /// 向临停的订单表中插入一条数据
        /// </summary>
        /// <param name="order">需要插入的订单信息</param>
        int InsertOrder(OrderModel order);

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="status">订单状态</param>
        int UpdateOrderStatus(int parkId, string orderNo, OrderStatus status);

        /// <summary>
        /// 更改订单云版订单信息
        /// </summary>
        /// <param name="parkOrderNo">停车场订单号</param>
        /// <param name="cloudOrderNo">云版订单号</param>
        /// <param name="cloudPayTime">云版支付时间</param>
        /// <returns></returns>
        bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime, string tempPayName);

        /// <summary>
        /// 更新交易流水号
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="tradeNo">交易流水号</param>
        int UpdateTradeNo(int parkId, string orderNo, string tradeNo);

        /// <summary>
        /// 根据车辆开闸入场记录ID删除订单表中的订单信息
        /// </summary>
        /// <param name="cardInId">车辆开闸入场记录ID</param>
        int DeleteOrderByCardInId(long cardInId);

        /// <summary>
        /// 根据停车场订单号删除订单表中的订单信息
        /// </summary>
        /// <param name="orderNo">停车场订单号</param>
        int DeleteOrder(string orderNo);

        /// <summary>
        /// 向订单系统发出缴费请求
        /// </summary>
        /// <param name="order">订单信息</param>
        int Pay(OrderModel order);

        /// <summary>
        /// Cancels a payment for the given pay type and parking-lot order number, with cardID as
        /// the entry card ID. OrderService.CancelPay has the same signature and describes this as
        /// returning the order to unpaid status. CancelOrder is keyed by area ID and order number,
        /// but this method takes no area ID. The order number alone has to identify the order here.
        /// </summary>
        int CancelPay(PayType payType, string orderNo, string cardID);

        /// <summary>
        /// 提交审核订单信息
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="payType">支付方式</param>
        /// <param name="tradeNo">交易流水号</param>
        /// <param name="tradeTime">支付时间</param>
        /// <param name="aeceivable">应缴费</param>
        /// <param name="amount">实缴费</param>
        /// <param name="chargeStartTime">计费开始时间</param>
        /// <param name="chargeEndTime">计费结束时间</param>
        /// <param name="workStationNo">工作站号</param>
        int SubmitOrder(int areaId, PayType payType, string orderNo, double aeceivable, double amount,
            DateTime chargeStartTime, DateTime chargeEndTime,
            string tradeNo = "", DateTime? tradeTime = null, string workStationNo = "",int noticeResult = 0);

        /// <summary>
        /// 将已完成的订单移动到历史订单
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="tradeNo">交易流水号</param>
        /// <param name="orderStatus">订单状态</param>
        /// <param name="tradeTime">支付时间</param>
        int UpdateAndMoveOrder(int areaId, string orderNo, OrderStatus orderStatus, string tradeNo = "", DateTime? tradeTime = null);

        /// <summary>
        /// 用于取消缴费，更改订单信息
        /// </summary>
        /// <param name="areaId">辖区ID</param>
        /// <param name="orderNo">订单号</param>
        int CancelOrder(int areaId, string orderNo);
        
        /// <summary>
        /// 根据停车场配置的订单转移日期，转移历史订单数据
        /// </summary>
        /// <returns>成功与否</returns>
        int TransferOrders(string userId, int areaId, PayType payType, string yearMonth);

        /// <summary>
        /// 更新关联订单信息
        /// </summary>
        int UpdateUserID(int replacedUserId, int replaceUserId);

        /// <summary>
        /// 更新电子发票流水及核发状态
        /// </summary>
        int UpdateEInvoiceID(int areaId, string orderNo, long einvoiceId);
        /// <summary>
        /// 更新通知失败原因
        /// </summary>
        int UpdateNoticeResult(int areaId, string orderNo, int noticeResult);

        /// <summary>
        /// 清除电子发票核发流水及状态
        /// </summary>
        int ClearEInvoiceID(long einvoiceId);

        /// <summary>
        /// Checks whether an e-invoice ID is already recorded for the order given by area ID and
        /// order number. The key is the same as for UpdateEInvoiceID and UpdateNoticeResult, so a
        /// caller can test before writing an invoice ID. ClearEInvoiceID is keyed by e-invoice ID
        /// only, not by area and order.
        /// </summary>
        bool ExistsEInvoiceID(int areaId, string orderNo);
        #endregion

        #region 第三方支付
        /// <summary>
        /// 生成订单数据
        /// </summary>
        int PayResultZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// 更新订单信息，目前仅更新了订单状态
        /// </summary>
        int PayResultStatusUpdateZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// 获取待推送信息
        /// </summary>
        ZenrerioWaitPost GetWaitPost(string orderNo);
        #endregion

        /// <summary>
        /// 获取通知失败的订单列表
        /// </summary>
        List<OrderModel> GetFailedNoticeOrderList();

        /// <summary>
        /// 获取自动退款的订单列表
        /// </summary>
        List<OrderModel> GetNeedAutoRefundList();

        /// <summary>
        /// 获取自动开票的订单列表
        /// </summary>
        List<OrderModel> GetNeedAutoOpenInvoiceList();

        /// <summary>
        /// 同步订单的关联订单
        /// </summary>
        int SyncOrderByLicensePlate(string openId, List<string> lps);

        /// <summary>
        /// 获取指定发票流水的订单
        /// </summary>
        string GetOrderNoByEinvoiceId(int areaId, long einvoiceId);
    }
}
