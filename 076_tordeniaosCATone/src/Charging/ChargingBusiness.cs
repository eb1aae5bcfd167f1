/*
 * Wraps each charging-record data call in a ResResult envelope so that callers get an error code
 * instead of an exception. Every public method creates a fresh result and delegates to the
 * data-access object, which is created on first use. On any exception it sets ErrCode to 1, copies
 * the exception message into ErrMsg and logs the inputs. The read methods put their data into
 * Data2. The write methods fill in nothing on success, so success shows only as the error fields
 * the catch block would have set being left alone.
 */
using System;
using tordenia.os.Park;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging
{
    public class ChargingBusiness : ChargingService
    {
        /// <summary>
        /// Cached data-access object; it stays null until the ChargingDao property first asks the
        /// factory for one.
        /// </summary>
        private ChargingDao _couponDao;

        private ChargingDao ChargingDao
        {
            get
            {
                // Created only on first access; every later call reuses the same instance.
                if (_couponDao == null)
                {
                    _couponDao = tordenia.os.Util.ObjectFactory.GetDao<ChargingDao>();
                }
                return _couponDao;
            }
        }

         /// <summary>
        /// 获取充电记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResResult GetCharging(int areaId, string orderNo)
        {
            ResResult result = new ResResult();
            try
            {
                // Nothing checks what the data layer returns, so a null or empty lookup still
                // counts as success; only an exception sets ErrCode.
                result.Data2 = ChargingDao.GetCharging(areaId, orderNo);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("获取充电记录时出现错误。【areaId={0}, orderNo={1}】", areaId, orderNo), e);
            }

            return result;
        }

        /// <summary>
        /// 根据车牌获取充电记录
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult GetChargingByLicensePlate(string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                // Same lookup, but routed through the single-argument overload keyed by licence
                // plate instead of area and order number.
                result.Data2 = ChargingDao.GetCharging(licensePlate);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("获取充电记录时出现错误。【licensePlate={0}】", licensePlate), e);
            }

            return result;
        }

        /// <summary>
        ///  添加充电记录
        /// </summary>
        /// <param name="charging"></param>
        /// <returns></returns>
        public ResResult AddCharging(ChargingModel charging)
        {
            ResResult result = new ResResult();
            try
            {
                ChargingDao.AddCharging(charging);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error("添加充电记录时出现错误", e);
            }

            return result;
        }

        /// <summary>
        /// 移动充电记录到历史表中
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public ResResult MoveToHistory(long autoId)
        {
            ResResult result = new ResResult();
            try
            {
                // The autoId is the only key passed on, and the error log includes it so that a
                // failed move can be traced to its record.
                ChargingDao.MoveToHistory(autoId);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("移动充电记录到历史表中时出现错误: {0}", autoId), e);
            }

            return result;
        }

    }
}
