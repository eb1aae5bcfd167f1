using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Park.Order {
    /// <summary>
    /// 订单DAO接口
    /// </summary>
    public interface OrderDao {
        /// <summary>
        /// 计算订单
        /// </summary>
        /// <param name="licencePlate">车牌</param>
        /// <param name="cardID">卡号</param>
        /// <returns></returns>
        OrderModel CalcOrderByCardID(PayType payType, string workStationNo, string cardID, CardMaterial cardMaterial);

        /// <summary>
        /// 获得最大的订单号
        /// </summary>
        /// <returns></returns>
        string GetMaxOrderNo();

        /// <summary>
        /// 获取指定停车场的指定用户，在给定的时间内的完成订单次数
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="userType">用户类型</param>
        /// <returns></returns>
        int GetParkPayCount(string userId, UserType userType);

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="areaId">用户所在路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        SimpleOrderModel GetSimpleOrder(int areaId, string orderNo);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="payType">付费方式</param>
        /// <param name="workStationNo">工位编号</param>
        /// <returns></returns>
        List<SimpleOrderModel> GetSimpleOrderList(string workStationNo);


        /// <summary>
        /// 获取门卡订单列表
        /// </summary>
        /// <param name="payType"></param>
        /// <param name="workStationNo"></param>
        /// <returns></returns>
        List<SimpleOrderModel> GetSimpleMCardOrderList(string workStationNo);


        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="payType">付费方式</param>
        /// <param name="workStationNo">工位编号</param>
        /// <returns></returns>
        List<SimpleOrderModel> GetSimpleOrderList(PayType payType, string workStationNo);

        /// <summary>
        /// 获取月付订单清分管理列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="areaId">路段编号（单个路段时，路段编号，否则，为0）</param>
        /// <param name="payType">付费方式</param>
        /// <param name="yearMonth">年月</param>
        /// <returns></returns>
        TransferOrderSearchModel GetTransferOrderList(string userId, int areaId, PayType payType, string yearMonth,DBQueryFormat queryFormat);

        
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        List<OrderModel> GetOrderList(int userId, OrderModel condition);


        /// <summary>
        /// 根据出场时间获取订单列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        List<OrderModel> GetStoreOrderList(int userId, OrderModel condition);


        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="dQF">附加查询条件</param>
        /// <returns></returns>
        DBQueryResult<OrderModel> GetOrderListWithFormat(int userId, OrderModel condition, DBQueryFormat queryFormat = null);

        
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        OrderModel GetOrder(string orderNo);


        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="areaId">用户所在路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        OrderModel GetOrder(int areaId, string orderNo);

        /// <summary>
        /// 获取订单和订单申请次数
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        OrderModel GetOrderAndAddPayRequestNum(int areaId, string orderNo);


        /// <summary>
        /// 获取最新订单
        /// </summary>
        /// <param name="payType">付费方式</param>
        /// <param name="workStationNo">工位编号</param>
        /// <returns></returns>
        OrderModel GetLastOrder(PayType payType, string workStationNo);

        /// <summary>
        /// 根据车牌获取订单
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        OrderModel GetCurrOrderByLicensePlate(string licensePlate);



        /// <summary>
        /// 获取一个未付款订单
        /// </summary>
        /// <param name="payType">付费方式</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="cardInId">入场ID</param>
        /// <returns></returns>
        OrderModel GetCurrDispaidOrder(int payType, string licensePlate, long cardInId, string workstationNo);

        /// <summary>
        /// 根据入场Id查询订单
        /// </summary>
        /// <param name="cardInId">入场Id</param>
        /// <returns></returns>
        OrderModel GetOrderByCardInId(long cardInId);

        /// <summary>
        /// 根据交易流水号获取订单
        /// </summary>
        /// <param name="tradeNo">交易流水号</param>
        /// <returns></returns>
        OrderModel GetOrderByTradeNo(string tradeNo);


        /// <summary>
        ///添加订单
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns></returns>
        int InsertOrder(OrderModel order);


        /// <summary>
        /// 订单状态更新
        /// </summary>
        /// <param name="areaId">路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        int UpdateOrderStatus(int parkId, string orderNo, OrderStatus status);


        /// <summary>
        /// 根据入场Id更新停车场订单信息
        /// </summary>
        /// <param name="areaId">路段编号</param>
        /// <param name="cardInId">入场Id</param>
        /// <param name="orderNo">停车场订单编号</param>
        /// <param name="cloudOrderNo">云订单编号</param>
        /// <param name="cloudPayTime">云支付时间</param>
        /// <returns></returns>
        bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime,string tempPayName);

        /// <summary>
        /// 更新交易流水号
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        int UpdateTradeNo(int parkId, string orderNo, string tradeNo);


        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="cardInId">入场记录号</param>
        /// <returns></returns>
        int DeleteOrderByCardInId(long cardInId);

        /// <summary>
        /// Deletes by order number alone, with no area id, unlike most order writes here.
        /// </summary>
        int DeleteOrder(string orderNo);

        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="areaId"></param>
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
        int Pay(OrderModel order);

        /// <summary>
        /// 取消支付（月卡代缴后取消支付，返回预付费）
        /// </summary>
        /// <param name="payType">支付方式</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="cardID">卡编号</param>
        /// <returns></returns>
        int CancelPay(PayType payType,string orderNo,string cardID);

        /// <summary>
        /// 订单提交
        /// </summary>
        /// <param name="areaId">路段编号</param>
        /// <param name="payType">支付方式</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="aeceivable">支付金额</param>
        /// <param name="amount">实付金额</param>
        /// <param name="tradeNo">交易流水号</param>
        /// <param name="tradeTime">交易时间</param>
        /// <returns></returns>
        int SubmitOrder(int areaId, PayType payType, string orderNo, double aeceivable, double amount,
            DateTime chargeStartTime, DateTime chargeEndTime, string tradeNo = "", DateTime? tradeTime = null,string workStationNo="",int noticeResult=0);

        /// <summary>
        /// 订单提交，并且插入待上传表
        /// </summary>
        /// <param name="payType"></param>
        /// <param name="orderNo"></param>
        /// <param name="aeceivable"></param>
        /// <param name="amount"></param>
        /// <param name="tradeNo"></param>
        /// <param name="tradeTime"></param>
        /// <returns></returns>
        int UpdateAndMoveOrder(int areaId,string orderNo,OrderStatus orderStatus,string tradeNo="",DateTime? tradeTime=null);


        /// <summary>
        /// 订单撤销
        /// </summary>
        /// <param name="areaId">路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        int CancelOrder(int areaId, string orderNo);


       

        /// <summary>
        /// 转移订单
        /// </summary>
        /// <param name="orderNos"></param>
        /// <param name="yearMonth"></param>
        /// <returns></returns>
        int TransferOrders(string userId, int areaId, PayType payType, string yearMonth);

        /// <summary>
        /// 用户替换
        /// </summary>
        /// <param name="replacedUserId">被替代的用户编号</param>
        /// <param name="replaceUserId">替代用户编号</param>
        /// <returns></returns>
        int UpdateUserID(int replacedUserId, int replaceUserId);

        /// <summary>
        /// 更新发票与订单关联
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="einvoiceId">发票ID</param>
        /// <returns></returns>
        int UpdateEInvoiceID(int areaId, string orderNo,long einvoiceId);

        /// <summary>
        /// 发票被删除后，将发票编号从订单中清除
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        int ClearEInvoiceID(long einvoiceId);

        #region 杭州城市大脑
        /// <summary>
        /// 单个订单支付成功，回传杭州城市大脑
        /// </summary>
        /// <param name="payResult"></param>
        /// <returns></returns>
        int PayResultZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// Updates the status of a city-brain pay-result record that PayResultZenrerio already added.
        /// </summary>
        int PayResultStatusUpdateZenrerio(ZenrerioPayResultModel payResult);

        /// <summary>
        /// Reads the record still waiting to be posted for an order number.
        /// </summary>
        ZenrerioWaitPost GetWaitPost(string orderNo);



        #endregion

        /// <summary>
        /// 检查该订单是否已申请发票
        /// </summary>
        /// <param name="areaId">路段号</param>
        /// <param name="orderNo">订单号</param>
        /// <returns></returns>
        bool ExistsEInvoiceID(int areaId, string orderNo);

        #region 发票回传
        /// <summary>
        /// 发票回传失败订单集合
        /// </summary>
        /// <returns>List(OrderModel)</returns>
        List<OrderModel> GetFailedNoticeOrderList();

        /// <summary>
        /// 需要补登记的订单集合
        /// </summary>
        /// <returns>List(OrderModel)</returns>
        List<OrderModel> GetNeedAutoRefundList();

        /// <summary>
        /// Returns the orders that still need an invoice issued automatically.
        /// </summary>
        List<OrderModel> GetNeedAutoOpenInvoiceList();
        /// <summary>
        /// 修改发票回传结果
        /// </summary>
        /// <param name="areaId">路段号</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="noticeResult">结果0未回传</param>
        /// <returns></returns>
        int UpdateNoticeResult(int areaId, string orderNo, int noticeResult);
        #endregion

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="lps"></param>
        /// <returns></returns>
        int SyncOrderByLicensePlate(string openId, List<string> lps);

        /// <summary>
        /// 根据发票Id获取订单信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="areaId"></param>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        string GetOrderNoByEinvoiceId(int areaId, long einvoiceId);
    }
}
