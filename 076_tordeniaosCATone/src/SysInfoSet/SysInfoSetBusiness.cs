/*
 * Serves two groups of configuration items, read with the keys "Cat" and "Mon". Each group is
 * cached in a static field shared by all instances once its first load succeeds. The Mon getters
 * call GetMonInfoSet and return one item's value in ErrMsg. The update methods write through the
 * DAO and then replace the cache. CreateIntercomRoomID issues a rolling five-digit number kept
 * under "Cat2". Failures set ErrCode 1 and a message and are logged.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Pub.SysInfoSet;

namespace tordenia.os.CATone.SysInfoSet
{
    public class SysInfoSetBusiness : SysInfoSetService
    {
        private SysInfoSetDao _sysInfoSetDao;
        /// <summary>
        /// The DAO comes from ObjectFactory on first use and is then kept per instance; the
        /// configuration caches are static.
        /// </summary>
        private SysInfoSetDao SysInfoSetDao
        {
            get
            {
                if (_sysInfoSetDao == null)
                {
                    _sysInfoSetDao = ObjectFactory.GetDao<SysInfoSetDao>();
                }
                return _sysInfoSetDao;
            }
        }

        /// <summary>
        /// 缓存车安通系统配置
        /// </summary>
        private static CatSysInfoSetModel _catSysInfoSet = null;

        /// <summary>
        /// 缓存系统监控配置
        /// </summary>
        private static CatSysInfoSetModel _catMonInfoSet = null;

        public ResResult GetSysInfoSet()
        {
            ResResult result = new ResResult();
            try
            {
                // The cache is assigned only after ConfigList is loaded, so a failed load is
                // retried on the next call.
                if (_catSysInfoSet == null)
                {
                    CatSysInfoSetModel model = new CatSysInfoSetModel();
                    model.ConfigList = SysInfoSetDao.GetItemValues("Cat");
                    _catSysInfoSet = model;
                }
                // Data2 holds the cached model object itself, so a caller that changes it changes
                // what every later caller receives.
                result.Data2 = _catSysInfoSet;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取车安通系统配置";
                Logger.GetRoot().Error(string.Format("获取车安通系统配置时出现错误"), ex);
            }
            return result;
        }

        public ResResult GetMonInfoSet()
        {
            ResResult result = new ResResult();
            try
            {
                // As with the "Cat" group, the cache is assigned only after ConfigList loads, so a
                // failed load is retried on the next call.
                if (_catMonInfoSet == null)
                {
                    CatSysInfoSetModel model = new CatSysInfoSetModel();
                    model.ConfigList = SysInfoSetDao.GetItemValues("Mon");
                    _catMonInfoSet = model;
                }
                result.Data2 = _catMonInfoSet;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取系统监控配置";
                Logger.GetRoot().Error(string.Format("获取系统监控配置时出现错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 监控系统类型
        /// </summary>
        /// <returns></returns>
        public ResResult GetMonSystemType()
        {
            ResResult result = new ResResult();
            ResResult monInfo = GetMonInfoSet();
            // When GetMonInfoSet fails, its ErrCode and message are not copied over. The returned
            // result then carries neither a value nor the error.
            if (monInfo.Data2 != null)
            {
                // The item's value is returned in ErrMsg and read from the static cache that
                // GetMonInfoSet has just filled.
                result.ErrMsg = _catMonInfoSet.GetItemValue("MonSystemType");
            }
            return result;
        }

        /// <summary>
        /// 自动重启中心站点数据采集服务的时间间隔
        /// </summary>
        /// <returns></returns>
        public ResResult GetMonRebootIntervalForSubSite()
        {
            ResResult result = new ResResult();
            ResResult monInfo = GetMonInfoSet();
            if (monInfo.Data2 != null)
            {
                result.ErrMsg = _catMonInfoSet.GetItemValue("MonRebootIntervalForSubSite");
            }
            return result;
        }

        /// <summary>
        /// 自动重启中心站点数据采集服务的时间点
        /// </summary>
        /// <returns></returns>
        public ResResult GetMonRebootTimeForSubSite()
        {
            ResResult result = new ResResult();
            ResResult monInfo = GetMonInfoSet();
            if (monInfo.Data2 != null)
            {
                result.ErrMsg = _catMonInfoSet.GetItemValue("MonRebootTimeForSubSite");
            }
            return result;
        }

        /// <summary>
        /// 是否需要启动tcp服务
        /// </summary>
        /// <returns></returns>
        public ResResult NeedMonTcpService()
        {
            ResResult result = new ResResult();
            ResResult monInfo = GetMonInfoSet();
            if (monInfo.Data2 != null)
            {
                result.ErrMsg = _catMonInfoSet.GetItemValue("MonTcpService");
            }
            return result;
        }

        public ResResult UpdateSysInfoSet(CatSysInfoSetModel catSysInfoSet)
        {
            ResResult result = new ResResult();
            try
            {
                int count = SysInfoSetDao.UpdateItemValues(catSysInfoSet.ConfigList);
                // The cache is replaced only after the DAO write returns. If the write throws, the
                // old model stays cached, and on success the caller's own object becomes the
                // cache.
                _catSysInfoSet = catSysInfoSet;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法更新车安通系统配置";
                Logger.GetRoot().Error(string.Format("更新车安通系统配置项时出现错误"), ex);
            }
            return result;
        }

        public ResResult UpdateMonInfoSet(CatSysInfoSetModel catSysInfoSet)
        {
            ResResult result = new ResResult();
            try
            {
                int count = SysInfoSetDao.UpdateItemValues(catSysInfoSet.ConfigList);
                // The cache is replaced only after the write returns, and the caller's object
                // becomes the shared cache for the "Mon" group.
                _catMonInfoSet = catSysInfoSet;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法更新系统监控配置";
                Logger.GetRoot().Error(string.Format("更新系统监控配置时出现错误"), ex);
            }
            return result;
        }

        public void UpdateMonInfoSetCacheOnly(CatSysInfoSetModel catSysInfoSet)
        {
            // Only the cache changes; storage is not written. Later Mon getters serve this model
            // until the process restarts or another update replaces it.
            _catMonInfoSet = catSysInfoSet;
        }

        /// <summary>
        /// 对讲房间号
        /// </summary>
        private static object _lockIntercomRoomID = new object();
        /// <summary>
        /// The static lock serializes the read, increment and write across all instances in this
        /// process.
        /// </summary>
        public ResResult CreateIntercomRoomID()
        {
            ResResult result = new ResResult();
            try
            {
                int iRoomID;
                lock (_lockIntercomRoomID)
                {
                    // The stored value is unpadded. A stored "41" becomes 42, is saved as "42" and
                    // is returned as "00042". At 99999 the next value, 100000, wraps to 1. With
                    // nothing stored, 1 is inserted. A stored value that is not a number makes
                    // int.Parse throw, which reaches the catch.
                    iRoomID = 1;
                    string sRoomID = SysInfoSetDao.GetItemValue("Cat2", "IntercomRoomID");
                    if (!string.IsNullOrEmpty(sRoomID))
                    {
                        iRoomID = int.Parse(sRoomID) + 1;
                        if (iRoomID > 99999)
                        {
                            iRoomID = 1;
                        }
                        SysInfoSetDao.UpdateItemValue("Cat2", "IntercomRoomID", iRoomID.ToString());
                    }
                    else
                    {
                        SysInfoSetDao.InsertItemValue("Cat2", "IntercomRoomID", iRoomID.ToString());
                    }
                }
                // PadLeft keeps every room number at five digits, so 7 becomes "00007".
                result.ErrMsg = iRoomID.ToString().PadLeft(5, '0');
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法生成对讲房间号";
                Logger.GetRoot().Error("生成对讲房间号时出现错误", ex);
            }
            return result;
        }
    }
}
