using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Park.Order {
    /// <summary>
    /// WCF contract for orders. Operation names must be unique, so the area-scoped order read is
    /// exposed as GetOrderByArea rather than as a GetOrder overload. Optional parameter defaults
    /// are not carried in service metadata, so remote callers must send every argument.
    /// </summary>
    [ServiceContract]
    public interface OrderService {
        /// <summary>
        /// 根据车牌计算订单
        /// </summary>
        /// <param name="licencePlate">车牌</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel CalcOrderByLicencePlate(PayType payType, string workStationNo, string licencePlate);

        /// <summary>
        /// 根据卡号计算订单
        /// </summary>
        /// <param name="cardID">卡号</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel CalcOrderByCardID(PayType payType, string workStationNo, string cardID);

        /// <summary>
        /// 根据车牌生成订单
        /// </summary>
        /// <param name="licencePlate">车牌</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel CreateOrderByLicencePlate(PayType payType, string workStationNo, string licencePlate);

        /// <summary>
        /// 根据卡号生成订单
        /// </summary>
        /// <param name="cardID">卡号</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel CreateOrderByCardID(PayType payType, string workStationNo, string cardID);


        /// <summary>
        ///添加订单
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns></returns>
        [OperationContract]
        int InsertOrder(OrderModel order);


        /// <summary>
        /// 获取简化订单列表（用于异步订单处理）
        /// </summary>
        /// <param name="workstationNumber">工位编号</param>
        /// <returns></returns>
        [OperationContract]
        List<SimpleOrderModel> GetSimpleOrderList(PayType payType, string workStationNo);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        [OperationContract]
        List<OrderModel> GetOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 根据订单编号获得订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetOrder(string orderNo);

        /// <summary>
        /// 根据路段编号和订单编号获得订单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetOrderByArea(int areaId, string orderNo);

        /// <summary>
        /// 获取最新订单
        /// </summary>
        /// <param name="payType">付费方式</param>
        /// <param name="workStationNo">工位编号</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetLastOrder(PayType payType, string workStationNo);


        /// <summary>
        /// 根据车牌获取订单
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetCurrOrderByLicensePlate(string licensePlate);

        /// <summary>
        /// 获取一个未付款订单
        /// </summary>
        /// <param name="payType">付费方式</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="cardInId">入场ID</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetCurrDispaidOrder(int payType, string licensePlate, long cardInId, string workstationNo);

        /// <summary>
        /// 根据入场Id查询订单
        /// </summary>
        /// <param name="cardInId">入场Id</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetOrderByCardInId(long cardInId);


        /// <summary>
        /// 订单状态更新
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        [OperationContract]
        int UpdateOrderStatus(string orderNo, OrderStatus status);


        /// <summary>
        /// 根据入场Id更新停车场订单信息
        /// </summary>
        /// <param name="cardInId">入场Id</param>
        /// <param name="parkOrderNo">停车场订单编号</param>
        /// <param name="cloudOrderNo">云订单编号</param>
        /// <param name="cloudPayTime">云支付时间</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime,string tempPayName);

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        [OperationContract]
        int DeleteOrder(string orderNo);

        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="payType"></param>
        /// <param name="orderNo"></param>
        /// <param name="cardInId"></param>
        /// <param name="operNo"></param>
        /// <param name="payMode"></param>
        /// <param name="payChannel"></param>
        /// <param name="aeceivableAmount"></param>
        /// <param name="discountAmount"></param>
        /// <param name="changeAmount"></param>
        /// <param name="amount"></param>
        /// <param name="workStationNo"></param>
        /// <returns></returns>
        [OperationContract]
        int Pay(OrderModel order);

        /// <summary>
        /// 取消支付（月卡代缴后取消支付，返回预付费）
        /// </summary>
        /// <param name="payType">支付方式</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="cardID">卡编号</param>
        /// <returns></returns>
        [OperationContract]
        int CancelPay(PayType payType, string orderNo, string cardID);

        /// <summary>
        /// 订单提交完成
        /// </summary>
        /// <param name="payType">支付方式</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="aeceivable">支付金额</param>
        /// <param name="amount">实付金额</param>
        /// <param name="sign">校验值</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="tradeNo">交易流水号</param>
        /// <param name="tradeTime">交易时间</param>
        /// <returns></returns>
        [OperationContract]
        ResResult SubmitOrder(PayType payType, string orderNo, double aeceivable, double amount,
            string sign, string inTime, DateTime chargeStartTime, DateTime chargeEndTime, string tradeNo = "", DateTime? tradeTime = null);

        /// <summary>
        /// 订单撤销
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <param name="sign">校验值</param>
        /// <param name="inTime">入场时间</param>
        /// <returns></returns>
        [OperationContract]
        ResResult CancelOrder(string orderNo, string sign, string inTime);

   
        #region 杭州城市大脑
        /// <summary>
        /// 单个订单支付成功，回传杭州城市大脑
        /// </summary>
        /// <param name="payResult"></param>
        /// <returns></returns>
        [OperationContract]
        int PayResultZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// Exposed over WCF with the same signature as the DAO member.
        /// </summary>
        [OperationContract]
        int PayResultStatusUpdateZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// Exposed over WCF with the same signature as the DAO member.
        /// </summary>
        [OperationContract]
        ZenrerioWaitPost GetWaitPost(string orderNo);
        #endregion

        /// <summary>
        /// Returns only the order number. The area id and invoice id together identify the order.
        /// </summary>
        [OperationContract]
        string GetOrderNoByEinvoiceId(int areaId, long einvoiceId);
    }
}
