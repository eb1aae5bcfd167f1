/*
 * Thin pass-through layer over BillDao: every public method forwards its arguments to the
 * same-named DAO method and returns that result unchanged. The DAO is created on first use, picked
 * by the _yktType value the constructor stored, and reused after that.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Bill
{
    public class BillBusiness : BillService
    {
        /// <summary>
        /// Stays null until the BillDao property is first read; after that it holds the single DAO
        /// instance for this object.
        /// </summary>
        private BillDao _BillDao;
        private BillDao BillDao
        {
            get
            {
                if (_BillDao == null)
                {
                    // _yktType has already been set by then, because the constructor body runs
                    // before any method can reach this property, so the DAO always matches the
                    // constructor argument.
                    _BillDao = ObjectFactory.GetDao<BillDao>(_yktType);
                }
                return _BillDao;
            }
        }

        /// <summary>
        /// "1" is the type the parameterless constructor uses; the other constructor overwrites it
        /// before any DAO exists.
        /// </summary>
        private string _yktType = "1";

        public BillBusiness()
        {
        }

        public BillBusiness(string yktType)
        {
            _yktType = yktType;
        }

        /// <summary>
        /// num goes straight to the DAO without checks, so any limit, including what zero or a
        /// negative value means, is applied there.
        /// </summary>
        public List<BillModel> GetUnuploadBillInList(int num)
        {
            var list = BillDao.GetUnuploadBillInList(num);
            return list;
        }

        public List<BillModel> GetUnuploadBillInOutList(int num)
        {
            var list = BillDao.GetUnuploadBillInOutList(num);
            return list;
        }

        /// <summary>
        /// Returns the DAO's integer result as is, without turning it into true or false, so
        /// callers read its meaning from the DAO.
        /// </summary>
        public int UpdateBillUploadedStatus(string billID)
        {
            var ret = BillDao.UpdateBillUploadedStatus(billID);
            return ret;
        }

        public int UpdateBillUploadedStatusExt(string billID)
        {
            var ret = BillDao.UpdateBillUploadedStatusExt(billID);
            return ret;
        }

        public BillModel GetFee(CarInfoModel model)
        {
            return BillDao.GetFee(model);
        }

        /// <summary>
        /// 获取黑名单更新完的车场（目前超市）
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public string[] GetZenrerioUIDs(DateTime dateTime)
        {
            return BillDao.GetZenrerioUIDs(dateTime);
        }

        /// <summary>
        /// 抢牌结算查找账单(目前仅超市，适用多级权限)
        /// </summary>
        /// <param name="uid">uid</param>
        /// <returns>账单</returns>
        public BillModel GetBillModel(string uid)
        {
            return BillDao.GetBillModel(uid);
        }

        /// <summary>
        /// 抢牌结算更新支付方式(目前仅超市，适用多级权限/联名卡)
        /// </summary>
        /// <param name="cardInOutId">账单id</param>
        /// <returns></returns>
        public int UpdatePayDetail(long cardInOutId)
        {
            return BillDao.UpdatePayDetail(cardInOutId);
        }

        /// <summary>
        /// 抢牌更新月租车的固定车牌
        /// </summary>
        /// <param name="cardNo">uid</param>
        /// <returns></returns>
        public int UpdateMonthCar(string cardNo)
        {
            return BillDao.UpdateMonthCar(cardNo);
        }

        /// <summary>
        /// 抢牌更新月租卡折扣范围内部车内部车
        /// </summary>
        /// <param name="tariffId">指定s折扣范围内区域设备</param>
        /// <returns></returns>
        public int UpdateMonthCard(int tariffId)
        {
            return BillDao.UpdateMonthCard(tariffId);
        }

    }
}
