using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Park.Booking
{
	//BookingOrder
    [ServiceContract]
	public interface BookingOrderService
	{

        /// <summary>
        /// 判断预约信息是否存在
        /// </summary>
        /// <param name="plateNo">车牌号</param>
        /// <returns>True:预约存在;False:预约不存在</returns>
        [OperationContract]
        Boolean ExistBookingPlateNo(String plateNo);

        /// <summary>
        /// An overload with the same name as the model version. WCF needs unique operation names,
        /// so exposing both needs an explicit Name on one of them.
        /// </summary>
        [OperationContract(Name = "AddBookingOrderByFields")]
        ResResult AddBookingOrder(string OrderNo, int Type, int Status, System.DateTime CDateTime);
        
        /// <summary>
        /// 增加预约信息
        /// </summary>
        /// <param name="model">预约信息</param>
        /// <returns>True:增加成功;False:增加失败</returns>
        [OperationContract]
        bool AddBookingOrder(BookingOrderModel model);

        /// <summary>
        /// 更新预约信息
        /// </summary>
        /// <param name="model">预约信息</param>
        /// <returns>True:更新成功;False:更新失败</returns>
        [OperationContract]
        bool UpdateBookingOrder(BookingOrderModel model);
        /// <summary>
        /// 按车牌号更新预约信息
        /// </summary>
        /// <param name="model">预约信息</param>
        /// <returns>True:更新成功;False:更新失败</returns>
        [OperationContract]
        bool UpdateBookingOrderByLP(BookingOrderModel model);

        /// <summary>
        /// 释放预约信息
        /// </summary>
        /// <param name="oderNo">预约单号</param>
        /// <returns>True:释放成功;False:释放失败</returns>
        [OperationContract]
        bool ReleasePackBookingOder(string oderNo);

        /// <summary>
        /// 获取未进场的预约单
        /// </summary>
        /// <returns>所有未进场的预约单</returns>
        [OperationContract]
        List<BookingOrderModel> GetPackOderInData( string status);

        /// <summary>
        /// 判断预约单号是否存在
        /// </summary>
        /// <param name="orderNo">预约单号</param>
        /// <returns>预约单号存在</returns>
        [OperationContract]
        bool ExistBookingOrderNo(string orderNo);


        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="orderNo">预约单号</param>
        /// <returns>True：更新成功;False：更新失败</returns>
        [OperationContract]
        bool UpdateBookOrderUploadStatus(string orderNo);

        /// <summary>
        /// 超时取消
        /// </summary>
        /// <param name="orderNo">预约单号</param>
        /// <returns>True:更新成功;False:更新失败</returns>
        [OperationContract]
        bool SetBookOderTimeOutStatus(string orderNo);


        /// <summary>
        /// 获取超时订单（实施定时内存减用）
        /// </summary>
        /// <returns>超时订单列表</returns>
        [OperationContract]
        List<BookingOrderModel> GetTimeOutPackOders();

        /// <summary>
        /// Returns the first matching order; use the List variant when a plate may have several.
        /// </summary>
        [OperationContract]
        BookingOrderModel GetBookingOderByLicensePlate(string licensePlate);

        /// <summary>
        /// 获取 指定车牌的所有 预约订单
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        List<BookingOrderModel> GetBookingOderByLicensePlateList(string licensePlate);

        /// <summary>
        /// Not exposed over WCF.
        /// </summary>
        BookingOrderModel GetBookingOderByOrderNo(string no);

        /// <summary>
        /// Local only; the DAO exposes the same count over WCF.
        /// </summary>
        int GetPackResidueCount();


        int GetPackTotalCount();

        /// <summary>
        /// 获取已进场预约单的车牌
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<String> GetBookingCarNo();


    }
}
