/*
 * Serves the list of toll-evasion records by asking a lazily created DAO and packing its answer
 * into a ResResult. Any exception is logged and then turned into an error code and message on the
 * result.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Web;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.DodgingToll
{
    public class DodgingTollBusiness : DodgingTollService
    {
        private DodgingTollDao _dodgingTollDao;
        private DodgingTollDao DodgingTollDao
        {
            get
            {
                // The DAO is fetched from ObjectFactory on first access and reused afterwards.
                if (_dodgingTollDao == null)
                {
                    _dodgingTollDao = ObjectFactory.GetDao<DodgingTollDao>();
                }
                return _dodgingTollDao;
            }
        }

        /// <summary>
        /// 获取逃费记录列表
        /// </summary>
        /// <returns></returns>
        public ResResult GetDodgingTolls(DodgingTollModel condition)
        {
            ResResult result = new ResResult();
            try
            {
                List<DodgingTollModel> dodgingTolls = DodgingTollDao.GetDodgingTolls(condition);
                // A null or empty list leaves result.List unset rather than empty.
                if (dodgingTolls != null && dodgingTolls.Count > 0)
                {
                    result.List = new List<ResultData>(dodgingTolls);
                }
            }
            catch (Exception ex)
            {
                // A failure is reported through the returned result with ErrCode 1 and the
                // exception message, instead of being thrown to the caller.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取逃费记录列表时出现错误。"), ex);
            }
            return result;
        }
    }
}
