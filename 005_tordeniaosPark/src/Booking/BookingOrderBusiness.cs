using System;
using System.Collections.Generic;
using System.Data.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Booking
{
    /// <summary>
    /// 预约业务
    /// </summary>
    public class BookingOrderBusiness:BookingOrderService
    {
        /// <summary>
        /// Both DAOs are resolved lazily from ObjectFactory on first use. The null check is not
        /// synchronized, so concurrent first calls may each resolve an instance.
        /// </summary>
        private BookingOrderDao _bookingMapDao;
        private  BookingInOutDao _bookingInOutDao;

        private BookingOrderDao BookOrderDao
        {
            get
            {
                if (_bookingMapDao == null)
                {
                    _bookingMapDao = ObjectFactory.GetDao<BookingOrderDao>();
                }
                return _bookingMapDao;
            }
        }

        private BookingInOutDao BookingInOutDao
        {
            get
            {
                if (_bookingInOutDao == null)
                {
                    _bookingInOutDao = ObjectFactory.GetDao<BookingInOutDao>();
                }
                return _bookingInOutDao;
            }
        }


        /// <summary>
        /// 判断预约车牌是否已经预约
        /// </summary>
        /// <param name="plateNo">车牌号码</param>
        /// <returns></returns>
        public bool ExistBookingPlateNo(string plateNo)
        {
            return BookOrderDao.ExistBookingPlateNo(plateNo);
        }

        /// <summary>
        /// 添加一订单
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <param name="Type"></param>
        /// <param name="Status"></param>
        /// <param name="CDateTime"></param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult AddBookingOrder(string OrderNo, int Type, int Status, DateTime CDateTime)
        {
            // The OrderNo, Type, Status and CDateTime arguments are copied into a fresh
            // BookingOrderModel, which is passed to the DAO. Errors are logged and swallowed, and the
            // returned ResResult is the freshly constructed one in every case.
            tordenia.os.Util.ResResult result = new tordenia.os.Util.ResResult();
            tordenia.os.Park.Booking.BookingOrderModel model = new tordenia.os.Park.Booking.BookingOrderModel();
            model.OrderNo = OrderNo;
            model.Type = Type;
            model.Status = Status;
            model.CDateTime = CDateTime;
            if (model != null)
            {
                try
                {
                    BookOrderDao.AddBookingOrder(model);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("预约订单保存至一卡通云平台时出错"), ex);
                }
            }
            return result;
        }


        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddBookingOrder(tordenia.os.Park.Booking.BookingOrderModel model)
        {
            // Returns true only when at least one row was inserted. A null model, or any exception
            // such as a duplicate key, yields false, and the exception is logged only as a
            // warning.
            bool added = false;
            if (model != null)
            {
                try
                {
                    int rowsAdded = BookOrderDao.AddBookingOrder(model);
                    if (rowsAdded > 0) added = true;
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Warn(string.Format("添加预约数据时出错"), exception);
                }
            }
            return added;
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateBookingOrder(BookingOrderModel model)
        {
            // Updates by OrderNo. It returns false when no row has that order number. Exceptions
            // from the DAO are not caught here.
            int result = BookOrderDao.UpdateBookingOrder(model, false);
            return result > 0;
        }

        /// <summary>
        /// 按车牌更新订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateBookingOrderByLP(BookingOrderModel model)
        {
            // Updates the newest order for the plate that has Status 0 or 1. It is true when that
            // row changed.
            int result = BookOrderDao.UpdateBookingOrder(model, true);
            return result > 0;
        }

        /// <summary>
        /// 释放过期的预约车位
        /// </summary>
        public bool ReleasePackBookingOder(string orderNo)
        {
            // Only orders in Status 0 or 1 are released, whether or not they have expired. The DAO
            // does not check EndTime.
            return BookOrderDao.ReleasePackBookingOder(orderNo);
        }

        /// <summary>
        /// 获取订单，在事务里开启订单
        /// </summary>
        public List<BookingOrderModel> GetPackOderInData(string status)
        {
            return BookOrderDao.GetPackOderInData(status);
        }


        /// <summary>
        /// 判断预约订单是否存在
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool ExistBookingOrderNo(string orderNo)
        {
            return BookOrderDao.ExistBookingOrderNo(orderNo);
        }

        /// <summary>
        /// 离场时订单为空的情况上报过的记录，更改上传状态
        /// </summary>
        /// <param name="orderNo">预约流水号</param>
        /// <returns></returns>
        public bool UpdateBookOrderUploadStatus(string orderNo)
        {
            return BookOrderDao.UpdateBookOrderUploadStatus(orderNo);
        }

        /// <summary>
        /// 将预约订单置于超时状态
        /// </summary>
        /// <param name="orderNo">预约流水号</param>
        /// <returns></returns>
        public bool SetBookOderTimeOutStatus(string orderNo)
        {
            return BookOrderDao.SetBookOderTimeOutStatus(orderNo);
        }

        /// <summary>
        /// 获取超时预约订单
        /// </summary>
        /// <returns></returns>
        public List<BookingOrderModel> GetTimeOutPackOders()
        {
            return BookOrderDao.GetTimeOutPackOders();
        }

        /// <summary>
        /// 获取未使用的预约订单
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        public BookingOrderModel GetBookingOderByLicensePlate(string licensePlate)
        {
            return BookOrderDao.GetBookingOderByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 获取未使用的预约订单
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        public List<BookingOrderModel> GetBookingOderByLicensePlateList(string licensePlate)
        {
            return BookOrderDao.GetBookingOderByLicensePlateList(licensePlate);
        }

        /// <summary>
        /// 通过订单号获取预约订单
        /// </summary>
        public BookingOrderModel GetBookingOderByOrderNo(string no)
        {
            return BookOrderDao.GetBookingOderByOrderNo(no);
        }

        /// <summary>
        /// 获取预约剩余车位数
        /// </summary>
        /// <returns></returns>
        public int GetPackResidueCount()
        {
            return BookOrderDao.GetPackResidueCount();
        }


        /// <summary>
        /// 预约总车位数
        /// </summary>
        /// <returns></returns>
        public int GetPackTotalCount()
        {
            return BookOrderDao.GetPackTotalCount();
        }

        /// <summary>
        /// 查询所有预约使用记录的车牌号
        /// </summary>
        /// <returns></returns>
        public List<string> GetBookingCarNo()
        {
            return this.BookingInOutDao.GetBookingCarNo();
        }
    }
}
