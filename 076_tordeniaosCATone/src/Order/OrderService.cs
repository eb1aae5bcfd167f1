using System;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.WSProxy;
using Newtonsoft.Json.Linq;
using tordenia.os.Common;
using tordenia.os.Park;
using tordenia.os.Park.Order;
using tordenia.os.CATone.DodgingToll;

namespace tordenia.os.CATone.Order
{
    #region 接口

    [ServiceContract]
    [ServiceKnownType(typeof(OrderModel))]
    [ServiceKnownType(typeof(BillOrderModel))]
    [ServiceKnownType(typeof(RefundOrderConditionModel))]
    [ServiceKnownType(typeof(RefundOrderModel))]
    [ServiceKnownType(typeof(Booking.BookingOrderModel))]
    [ServiceKnownType(typeof(TransferOrderSearchModel))]
    [ServiceKnownType(typeof(SimpleOrderModel))]
    [ServiceKnownType(typeof(UnifiedReceivablesQrcodeInfo))]
    [ServiceKnownType(typeof(ParkChargeInfo))]
    [ServiceKnownType(typeof(ChargeModel))]
    [ServiceKnownType(typeof(DodgingTollModel))]
    public partial interface OrderService
    {
        #region 充值接口（月卡，储值卡，卡券充值)

        /// <summary>
        /// 获取停车充值信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="voucher">卡券号</param>
        /// <param name="voucherType">卡券类型</param>
        /// <param name="mobile">月卡充值需要的手机号码</param>
        /// <param name="monthlyCardNo"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetParkChargeInfo(int parkId, string userId, string voucher, ParkVoucherType voucherType, string mobile, string monthlyCardNo);

        /// <summary>
        /// 克隆订单，并初始化相关信息
        /// </summary>
        /// <param name="areaId">车场id</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="userId">用户id</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CloneOrder(int areaId, string orderNo, string userId);

        /// <summary>
        /// 获取月卡充值信息
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="voucher"></param>
        /// <param name="voucherType"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetMonthCardChargeInfo(int parkId, string voucher, ParkVoucherType voucherType);

        /// <summary>
        /// 获取储值卡充值信息
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="voucher"></param>
        /// <param name="voucherType"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetStoreCardChargeInfo(int parkId, string voucher, ParkVoucherType voucherType);

        /// <summary>
        /// 创建月卡充值订单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="order"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CreateMonthCardOrder(int areaId, OrderModel order);
        /// <summary>
        /// 创建储值卡储值订单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="order"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CreateStoreCardOrder(int areaId, OrderModel order);
        #region 添加流水信息

        /// <summary>
        /// 添加优惠券信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="orderNo">订单号码</param>
        /// <param name="barcode">优惠券条形码</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult AddCoupon(int parkId, string orderNo, string barcode);

        /// <summary>
        /// 删除订单优惠条码
        /// </summary>
        /// <param name="parkId">车场id</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="barcode">抵扣条码号</param>
        [OperationContract]
        ResResult DeleteCoupon(int parkId, string orderNo, string barcode);
        /// <summary>
        /// 添加优惠券信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="orderNo">订单号码</param>
        /// <param name="barcode">优惠券条形码</param>
        /// <param name="counter"> </param>
        /// <param name="shoppingMoney">购物金额</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult AddShoppingBill(int parkId, string orderNo, string barcode, string counter, decimal shoppingMoney);

        /// <summary>
        /// 删除订单购物信息
        /// </summary>
        /// <param name="parkId">车场id</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="barcode">抵扣条码号</param>
        /// <param name="counter"></param>
        [OperationContract]
        ResResult DeleteShoppingBill(int parkId, string orderNo, string barcode, string counter);

        #endregion 添加流水信息

        #region 支持方式相关
        /// <summary>
        /// 获取支付宝支付订单串
        /// </summary>
        /// <param name="parkId">车场id</param>
        /// <param name="userId">用户id</param>
        /// <param name="orderNo">订单号</param>
        /// <returns>订单串</returns>
        [OperationContract]
        ResResult AlipayWapPay(int parkId, string userId, string orderNo);
        /// <summary>
        /// 获取统一收款码url
        /// </summary>
        /// <param name="parkId">车场编号</param>
        /// <param name="userId">用户id</param>
        /// <param name="orderNo">订单号</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUnifiedReceivablesQrcode(int parkId, string userId, string orderNo);

        /// <summary>
        /// 支付订单
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单号码</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult PayOrder(int parkId, string userId, string orderNo);

        /// <summary>
        /// 支付订单
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="order">订单实体</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult PayOrder2(int parkId, OrderModel order);
        #endregion 支持方式相关

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单号码</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CancelOrder(int parkId, string userId, string orderNo);
      
      /// <summary>
        /// 查询车场订单状态，如更新会订单
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单号码</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult UpdateOrderFromArea(int parkId, string userId, string orderNo);

      /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateOrder(OrderModel order);

        /// <summary>
        /// 更新订单业务流水卡流水号
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="orderNo">订单号码</param>
        /// <param name="tradeNo"> </param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult UpdateTradeNo(int parkId, string orderNo, string tradeNo);
        /// <summary>
        /// 更新通知方式
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <param name="noticeResult"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateNoticeResult(int areaId, string orderNo, int noticeResult);
        #endregion 充值接口（月卡，储值卡，卡券充值)

        #region 停车缴费
        /// <summary>
        /// 缴纳停车费
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="credentialType">证件类型</param>
        /// <param name="credential">证件号码</param>
        /// <param name="orderNo">订单号码</param>
        /// <param name="calcId">计算ID</param>
        /// <param name="aeceivable">应收金额</param>
        /// <param name="amount">实收金额</param>
        /// <param name="payType">支付类型</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult SubmitParkChargeInfo(int parkId, string userId, int credentialType, string credential, string orderNo,
                                   int calcId, decimal aeceivable, decimal amount, PayType payType);

        /// <summary>
        /// 缴纳停车费
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="order"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult SubmitParkChargeInfo2(int parkId, OrderModel order);
        
        #endregion
        #region 预约停车
        /// <summary>
        /// 向停车场提交预约费支付结果。
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="bookingOrderNo"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult PayBookingFee(int areaId, string bookingOrderNo, PayType payType);

        /// <summary>
        /// 向停车场提交预约费支付结果。
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <param name="orderStatus"></param>
        /// <param name="aeceivable"></param>
        /// <param name="amount"></param>
        /// <param name="tradeNo"></param>
        /// <param name="tradeTime"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SubmitBookingFeePayResult(int areaId, string orderNo, OrderStatus orderStatus, double aeceivable, double amount, string tradeNo = "", DateTime? tradeTime = null);

        #endregion
        #region 订单转明细

        /// <summary>
        /// 订单转明细 原来的存储过程预计分表的相应改造，先用C#代码方式实现
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="areaId"></param>
        /// <param name="payType"></param>
        /// <param name="yearMonth"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult TransferOrders(string userId, int areaId, PayType payType, string yearMonth);

        #endregion

        #region 订单查询

        /// <summary>
        /// 获取订单缴费记录总数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetParkPayCount(string userId, UserType userType);

        /// <summary>
        /// 查询一条订单简单信息（订单编号，车场名称，收费标准，用户姓名,计费时间）
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetSimpleOrder(int areaId, string orderNo);

        /// <summary>
        /// 获取订单的简单信息列表（通过取最近两天的临时订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetSimpleOrderList(string workStationNo);

        /// <summary>
        /// 获取月卡订单的简单信息的列表（总共三个月，当月和上前两个月，通过createDate,reportDate进行查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetSimpleMCardOrderList(string workStationNo);

        /// <summary>
        /// 获取储值卡订单的简单信息的列表（总共三个月，当月和上前两个月，通过createDate,reportDate进行查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetSimpleSCardOrderList(string workStationNo);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="condition"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 获取储值卡订单列表 包括预约停车
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="condition"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetStoreOrderList(int userId, OrderModel condition);

        /// <summary>
        /// 获取订单列表，返回格能看的类型
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetOrderListWithFormat(int userId, OrderModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取运营订单列表
        /// </summary>
        /// <param name="userId">当前操作用户ID</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="payType">付款方式</param>
        /// <param name="yearMonth">查询年月</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>传回订单列表</returns>
        [OperationContract]
        ResResult GetTransferOrderList(string userId, int areaId, PayType payType, string yearMonth, DBQueryFormat queryFormat);

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetOrder(int areaId, string orderNo);
        /// <summary>
        /// 获取订单,且每次递增付费申请次数
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetOrderAndAddPayRequestNum(int areaId, string orderNo);

        /// <summary>
        /// 获取订单 关联广告
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetOrderAndAd(int areaId, string orderNo);

        /// <summary>
        /// 获取订单,通过外围流水号
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetOrderByTradeNo(string tradeNo);

        /// <summary>
        /// 获取订单明细列表
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="orderNo"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetBillOrderList(int areaID, string orderNo);

        #endregion


        #region 订单退款记录

        /// <summary>
        /// 获取退款单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetRefundOrderByOrderNo(string orderNo);

        /// <summary>
        /// 创建退款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult AddRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 更新退款单记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult UpdateRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 查询退款记录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="condition"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetRefundOrderList(int userId, RefundOrderConditionModel condition);

        /// <summary>
        /// 获取退款单
        /// </summary>
        /// <param name="refundNo"></param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetRefundOrderByRefundNo(string refundNo);

        #endregion
        #region 统计报表

        /// <summary>
        /// 缴费统计：查询当月有缴费记录的所有车场信息以及当月、当年的总缴费金额
        /// </summary>
        /// <param name="areaId">车场编号</param>
        /// <param name="date">时间</param>
        /// <returns></returns>
        /// <remarks>车场编号为0时，不作为条件</remarks>
        [OperationContract]
        ResResult GetParkChargeReport(int areaId, DateTime date);

        /// <summary>
        /// 获取最近若干天的未缴费停车缴费记录（周、月简报表）
        /// </summary>
        /// <param name="days">天数</param>
        [OperationContract]
        ResResult GetParkNoChargeOrderRecord(int days);
        #endregion
        #region 缴费红打包


        /// <summary>
        /// 获取红包信息
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetRedEnvelopeInfo(int areaId, string orderNo, string billNo);

        /// <summary>
        /// 更新红包信息
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <param name="status"></param>
        /// <param name="openId"></param>
        /// <param name="createDate"></param>
        /// <param name="receiveDate"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateRedEnvelopeStatus(int areaId, string orderNo, int status, string openId, DateTime createDate,
                                          DateTime receiveDate);
        #endregion
        #region 停车场黑白名单测试
        /// <summary>
        /// 获取未领取或领取不成功的的红包
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetRedEnvelopeUnreceive(int areaId);


        /// <summary>
        /// 获取缴费失败的订单通知
        /// </summary>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetFailedNoticeOrderList();

        #endregion
        #region 停车场黑白名单测试
        /// <summary>
        /// 通过停车场中央服务器测试该停车场支付功能是否正常
        /// </summary>
        /// <param name="areaId">车场编号</param>
        /// <param name="orderNo">测试订单号</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult TestParkPay(int areaId, string orderNo);
        #endregion


        #region 无感支付订单
        /// <summary>
        ///  无感支付增量同步订单，订单没有同步过同步
        /// </summary>
        /// <param name="openId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SyncWithoutCatOrder(string openId);


        /// <summary>
        /// 创建车场过路费收费订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult CreateParkDodgingTollPayOrder(int areaId, OrderModel order);

        /// <summary>
        /// 获取找场过路费支付信息
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="payOrder"></param>
        /// <param name="plate"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetParkDodgingTollInfo(int parkId, string payOrder, string plate);
        #endregion

        #region 支付流水控制
        /// <summary>
        /// 申请支付锁
        /// </summary>
        /// <param name="lockInfo"></param>
        /// <returns>锁id</returns>
        [OperationContract]
        ResResult LockPay(PayLockModel lockInfo);

        #endregion

        #region 手机端重新选择支付方式逻辑重新生成付费二维码
        /// <summary>
        /// 重新生成付费二维码 只支持现金支付和微信支付 支付宝支付
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ReshowQrcode(int areaId, string plateNo);
        #endregion
    }

    #endregion
}
