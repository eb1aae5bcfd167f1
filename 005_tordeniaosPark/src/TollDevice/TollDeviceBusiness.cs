/*
 * Service layer for toll devices. It wraps the DAO lookup in a ResResult, so a failure reaches the
 * caller as an error code and message instead of an exception.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Park.TollDevice
{
    /// <summary>
    /// TollDevice业务处理类。
    /// </summary>
    public class TollDeviceBusiness : TollDeviceService
    {
        private TollDeviceDao _tollDeviceDao;

        private TollDeviceDao TollDeviceDao
        {
            get
            {
                // The DAO is created by ObjectFactory on first use and reused for later calls.
                if (this._tollDeviceDao == null)
                {
                    this._tollDeviceDao = ObjectFactory.GetDao<TollDeviceDao>();
                }
                return this._tollDeviceDao;
            }
        }

        /// <summary>
        /// 根据设备编号、站点取得消费机设备对象。
        /// </summary>
        /// <param name="address">设备编号</param>
        /// <returns>ResResult</returns>
        public ResResult GetTollDeviceByAddress(int address)
        {
            ResResult res = new ResResult();
            try
            {
                // Data2 is null when no device matches the address.
                res.Data2 = this.TollDeviceDao.GetTollDeviceByAddress(address);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("根据条码【{0}】获取消费机设备时出现错误。", address), ex);
                // On any exception the error is logged, ErrCode is set to 1 and ErrMsg to the
                // exception message. The result is returned in both cases, so callers must check
                // ErrCode.
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
            }
            return res;
        }
    }
}
