/*
 * Returns the controller list straight from a ControllerDao that is fetched from ObjectFactory on
 * first use and cached.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Gate.Controller
{
    /// <summary>
    /// 控制器-业务层
    /// </summary>
    public class ControllerBusiness : ControllerService
    {
        private ControllerDao _controllerDao;
        private ControllerDao ControllerDao
        {
            get
            {
                if (_controllerDao == null) 
                {
                    _controllerDao = ObjectFactory.GetDao<ControllerDao>(); 
                }
                return _controllerDao;
            }
        }

        /// <summary>
        /// No filtering or error handling here; DAO exceptions reach the caller.
        /// </summary>
        public List<ControllerModel> GetControllerList()
        {
            return this.ControllerDao.GetControllerList();
        }
    }
}
