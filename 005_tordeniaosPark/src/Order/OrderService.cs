using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单操作相关接口
    /// </summary>
    [ServiceContract]
    public interface OrderService
    {
        /// <summary>
        /// 根据入场车牌计算订单的费用，并不写数据库
        /// </summary>
        /// <param name="licencePlate">入场的车牌</param>
        /// <param name="payType">缴费方式</param>
        /// <returns>返回生成的订单数据</returns>
        [OperationContract]
        OrderModel CalcOrderByLicencePlate(PayType payType, string workStationNo, string licencePlate);

        /// <summary>
        /// 根据已有订单ID计算订单的费用，并不写数据库
        /// </summary>
        /// <param name="cardID">入场订单ID</param>
        /// <param name="payType">缴费方式</param>
        /// <returns>返回生成的订单数据</returns>
        [OperationContract]
        OrderModel CalcOrderByCardID(PayType payType, string workStationNo, string cardID);

        /// <summary>
        /// 根据入场车牌计算订单的费用，并且保存入数据库
        /// </summary>
        /// <param name="licencePlate">入场的车牌</param>
        /// <param name="payType">缴费方式</param>
        /// <returns>返回生成的订单数据</returns>
        [OperationContract]
        OrderModel CreateOrderByLicencePlate(PayType payType, string workStationNo, string licencePlate);

        /// <summary>
        /// 根据已有订单ID计算订单的费用，并且保存入数据库
        /// </summary>
        /// <param name="cardID">入场订单ID</param>
        /// <param name="payType">缴费方式</param>
        /// <returns>返回生成的订单数据</returns>
        [OperationContract]
        OrderModel CreateOrderByCardID(PayType payType, string workStationNo, string cardID);

        /// <summary>
        /// 向数据库中插入一条新的交费记录
        /// </summary>
        /// <param name="order">待插入的数据</param>
        [OperationContract]
        int InsertOrder(OrderModel order);

        /// <summary>
        /// 获得正在缴费的订单列表(仅获取有必要显示的列，其他列赋值默认值)
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<SimpleOrderModel> GetSimpleOrderList(PayType payType, string workStationNo);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">条件</param>
        /// <returns>订单列表</returns>
        [OperationContract]
        List<OrderModel> GetOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 根据停车场订单号获得一条订单数据
        /// </summary>
        /// <param name="orderNo">停车场订单号</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetOrder(string orderNo);

        /// <summary>
        /// 根据区域ID和订单号获取订单信息
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="orderNo">停车场订单号</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetOrderByArea(int areaId, string orderNo);
        /// <summary>
        /// 根据工作站ID获得一条该工作站的最新订单数据
        /// </summary>
        /// <param name="payType">缴费方式</param>
        /// <param name="workStationNo">工作站No</param>
        [OperationContract]
        OrderModel GetLastOrder(PayType payType, string workStationNo);

        /// <summary>
        /// 根据停车车牌号，获取当前订单
        /// </summary> 
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetCurrOrderByLicensePlate(string licensePlate);

        /// <summary>
        /// 根据支付方式，车牌号，入场ID号，获取当前正在入场的停车场的订单信息
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="cardInId">入场ID</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetCurrDispaidOrder(int payType, string licensePlate, long cardInId, string workstationNo);

        /// <summary>
        /// 根据入场ID取得订单信息
        /// </summary>
        /// <param name="cardInId">入场车辆的订单ID</param>
        /// <returns></returns>
        [OperationContract]
        OrderModel GetOrderByCardInId(long cardInId);

        /// <summary>
        /// 更改订单状态
        /// </summary>
        /// <param name="orderNo">停车场订单号</param>
        /// <param name="status">新状态</param>
        /// <returns></returns>
        [OperationContract]
        int UpdateOrderStatus(string orderNo, OrderStatus status);

        /// <summary>
        /// 更改订单云版订单信息
        /// </summary>
        /// <param name="parkOrderNo">停车场订单号</param>
        /// <param name="cloudOrderNo">云版订单号</param>
        /// <param name="cloudPayTime">云版支付时间</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime,string tempPayName);

        /// <summary>
        /// 根据停车场订单号删除订单信息
        /// </summary>
        /// <param name="orderNo">停车场订单号</param>
        /// <returns></returns>
        [OperationContract]
        int DeleteOrder(string orderNo);

        /// <summary>
        /// 向订单系统发出缴费请求，更改订单表，并向订单备份表插入一条记录，清除开闸辆表中该号码的记录
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <returns></returns>
        [OperationContract]
        int Pay(OrderModel order);

        /// <summary>
        /// 用于取消缴费，更改订单信息，将订单改为未付款状态
        /// </summary>
        /// <param name="payType">缴费方式</param>
        /// <param name="orderNo">停车场订单号</param>
        /// <returns></returns>
        [OperationContract]
        int CancelPay(PayType payType, string orderNo, string cardID);

        /// <summary>
        /// 提交审核订单信息
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="payType">支付方式</param>
        /// <param name="tradeNo">交易流水号</param>
        /// <param name="tradeTime">支付时间</param>
        /// <param name="aeceivable">应缴费</param>
        /// <param name="amount">实缴费</param>
        /// <param name="chargeStartTime">计费开始时间</param>
        /// <param name="chargeEndTime">计费结束时间</param>
        [OperationContract]
        ResResult SubmitOrder(PayType payType, string orderNo, double aeceivable, double amount, string sign, string inTime,
            DateTime chargeStartTime, DateTime chargeEndTime,
            string tradeNo = "", DateTime? tradeTime = null);

        /// <summary>
        /// 用于取消缴费，更改订单信息，将订单改为未付款状态
        /// </summary>
        /// <param name="orderNo">停车场订单号</param>
        /// <returns></returns>
        [OperationContract]
        ResResult CancelOrder(string orderNo, string sign, string inTime);

        /// <summary>
        /// 帮助车主生成订单数据
        /// </summary>
        [OperationContract]
        int PayResultZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// 更新订单数据
        /// </summary>
        [OperationContract]
        int PayResultStatusUpdateZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// 获取待推送信息
        /// </summary>
        [OperationContract]
        ZenrerioWaitPost GetWaitPost(string orderNo);

        /// <summary>
        /// 获取订单号
        /// </summary>
        [OperationContract]
        string GetOrderNoByEinvoiceId(int areaId, long einvoiceId);
    }
}
