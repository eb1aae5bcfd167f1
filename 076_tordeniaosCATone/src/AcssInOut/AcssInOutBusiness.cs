/*
 * Serves access in/out records through a DAO that ObjectFactory creates on first use, and wraps
 * reads in a ResResult. On success the rows land in List and Total, or the single record in Data2.
 * On any exception ErrCode becomes 1, ErrMsg takes the exception message and the error is logged.
 * Add has no try/catch, so DAO exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.AcssInOut
{
    public class AcssInOutBusiness : AcssInOutService
    {
        private AcssInOutDao _acssInOutDao;
        private AcssInOutDao AcssInOutDao
        {
            get
            {
                if (_acssInOutDao == null)
                {
                    _acssInOutDao = ObjectFactory.GetDao<AcssInOutDao>();
                }
                return _acssInOutDao;
            }
        }

        public int Add(AcssInOutModel model)
        {
            return AcssInOutDao.Add(model);
        }

        public ResResult GetList(AcssInOutCondition condition, int rowCount, int pageNo)
        {
            ResResult result = new ResResult();
            try
            {
                List<AcssInOutModel> list = AcssInOutDao.GetList(condition, rowCount, pageNo);
                if (list.Count > 0)
                {
                    // Runs only for a non-empty page, so an empty result leaves List as ResResult
                    // sets it. The copy compiles because AcssInOutModel converts to ResultData.
                    result.List = new List<ResultData>(list);
                }
                // This is a separate count query; if fetching the page throws, Total is never set.
                result.Total = AcssInOutDao.GetListCount(condition);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                        string.Format("根据指定的条件获取当前入场记录列表"),
                        ex);
            }

            return result;
        }

        public ResResult Get(int autoId)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = AcssInOutDao.Get(autoId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                        string.Format("获取详细门禁进出场记录"),
                        ex);
            }

            return result;
        }
    }
}
