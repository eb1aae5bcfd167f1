/*
 * Business-layer front for charge settings that forwards GetPCSet to a PCSetDao obtained from
 * ObjectFactory.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.PCSet
{
    /// <summary>
    /// 收费设置业务类
    /// </summary>
    public partial class PCSetBusiness:PCSetService
    {
        private PCSetDao _pcSetDao = null;
        private PCSetDao PCSetDao
        {
            get
            {
                // The DAO is created on first use and cached, so every later call reuses the same
                // instance.
                if (_pcSetDao == null)
                {
                    _pcSetDao = ObjectFactory.GetDao<PCSetDao>();
                }
                return _pcSetDao;
            }
        }

        public PCSetModel GetPCSet(string pcNo) 
        {
            return PCSetDao.GetPCSet(pcNo);
        }
    }
}
