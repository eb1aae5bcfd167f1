/*
 * Returns the gate reader records awaiting upload as a ResResult, using a GateReaderDao fetched
 * from ObjectFactory on first use and cached in _gateReaderDao.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Gate.CardReader
{
    /// <summary>
    /// 控制器-读头-业务层
    /// </summary>
    public class CardReaderBusiness : CardReaderService
    {
        #region 属性

        private GateReaderDao _gateReaderDao;
        private GateReaderDao GateReaderDao
        {
            get
            {
                if (_gateReaderDao == null)
                {
                    _gateReaderDao = ObjectFactory.GetDao<GateReaderDao>();
                }
                return _gateReaderDao;
            }
        }
        #endregion

        #region GateReader
        /// <summary>
        /// 获取需要上传的读头记录
        /// </summary>
        /// <returns></returns>
        public ResResult GetGateReaderRecord()
        {
            // ErrCode begins at 1, so a null or empty list reports 1 with no ErrMsg. Only a
            // non-empty list gives 0, and an exception gives 1 with its message and a log entry.
            ResResult rs = new ResResult();
            rs.ErrCode = 1;
            try
            {
                List<GateReaderModel> list = GateReaderDao.GetGateReaderRecord();
                if (list != null && list.Count > 0)
                {
                    rs.List = new List<Util.ResultData>(list);
                    rs.ErrCode = 0;
                }

            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的通道读头失败"), ex);
            }

            return rs;
        }
        #endregion
    }
}
