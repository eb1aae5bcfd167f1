/*
 * Gives the partial BrirafenBusiness class a BrirafenDao that is created by ObjectFactory on first
 * access and then kept in _brirafenDao, so every later call reuses the same instance.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.Brirafen
{
    public partial class BrirafenBusiness : BrirafenService
    {
        private BrirafenDao _brirafenDao;
        //基于私有成员_brirafenDao属性封装，只能在内部进行访问
        private BrirafenDao BrirafenDao
        {
            get
            {
                if(_brirafenDao == null)
                {
                    //使用工厂模式产生一个
                    _brirafenDao = ObjectFactory.GetDao<BrirafenDao>();
                }
                return _brirafenDao;
            }
        }
    }
}
