/*
 * Looks up a map object by its number. On success the DAO result goes into ResResult.Data2. On any
 * exception, ErrCode is set to 1, ErrMsg gets the exception message and the error is logged, so
 * DAO failures reach callers as an error result rather than a thrown exception.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Park.NetMapObject
{
    public class NetMapObjectBusiness : NetMapObjectService
    {
        private NetMapObjectDao _netMapObjectDao;
        private NetMapObjectDao NetMapObjectDao
        {
            get
            {
                if (_netMapObjectDao == null)
                {
                    _netMapObjectDao = ObjectFactory.GetDao<NetMapObjectDao>();
                }
                return _netMapObjectDao;
            }
        }

        public ResResult GetNetMapObject(String no)
        {
            ResResult resResult = new ResResult();
            try
            {
                resResult.Data2 = NetMapObjectDao.GetNetMapObject(no);
            }
            catch (Exception ex)
            {
                // An ErrCode of 1 together with a null Data2 tells the caller that the lookup
                // failed.
                resResult.ErrCode = 1;
                resResult.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取车位引导的地图对象【{0}】时出现错误",no),ex);
            }
            return resResult;
        }
    }
}
