/*
 * Data-access contract for booking orders that is also marked as a WCF service contract, so only
 * members with OperationContract are published. ExistBookingPlateNo, UpdateBookingOrder, both
 * GetBookingOderByLicensePlate methods and GetBookingOderByOrderNo are not published. It covers
 * adding and updating orders, status-filtered lists, release, existence checks by order number,
 * upload and timeout flags, and remaining and total space counts.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Booking
{
	//BookingOrder
    [ServiceContract]
    public interface BookingOrderDao
    {

        /// <summary>
        /// 判断预约信息是否存在
        /// </summary>
        /// <param name="plateNo">车牌号</param>
        /// <returns>True:预约存在;False:预约不存在</returns>
        Boolean ExistBookingPlateNo(String plateNo);

        [OperationContract]
        int AddBookingOrder(BookingOrderModel model);

        /// <summary>
        /// byLicensePlate is optional and defaults to false, so a caller that omits it gets the
        /// non-plate form of the update.
        /// </summary>
        int UpdateBookingOrder(BookingOrderModel model,bool byLicensePlate = false);


        [OperationContract]
        List<BookingOrderModel> GetPackOderInData(string status);


        [OperationContract]
        Boolean ReleasePackBookingOder(string orderNo);


        [OperationContract]
        Boolean ExistBookingOrderNo(String oderNo);


        [OperationContract]
        Boolean UpdateBookOrderUploadStatus(string orderNo);


        [OperationContract]
        Boolean SetBookOderTimeOutStatus(string orderNo);


        [OperationContract]
        List<BookingOrderModel> GetTimeOutPackOders();


        /// <summary>
        /// 返回符合条件的第一个
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        BookingOrderModel GetBookingOderByLicensePlate(String licensePlate);

        /// <summary>
        /// 获取 指定车牌的所有 预约订单
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        List<BookingOrderModel> GetBookingOderByLicensePlateList(String licensePlate);


        BookingOrderModel GetBookingOderByOrderNo(string no);

        /// <summary>
        /// 返回总的车位
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int GetPackResidueCount();


        [OperationContract]
        int GetPackTotalCount();
    }
}
