/*
 * Exposes workstation lookups by workstation number, PC number, device id or a query condition.
 * Each lookup is a single pass-through to a WorkStationDao obtained from ObjectFactory on first
 * use. Nothing is checked here, so null or unmatched arguments go straight to the DAO, and the DAO
 * decides the result.
 */
using System.Collections.Generic;

namespace tordenia.os.Park.WorkStation
{
    #region WorkStation_Business 类摘要说明（工作站 业务类）
	public class WorkStationBusiness : WorkStationService
	{
	    #region DAO注入

	    /// <summary>
	    /// Left null until the WorkStationDao property first reads it.
	    /// </summary>
	    private WorkStationDao _workStationDao = null;
        /// <summary>
        /// Dao注入访问属性
        /// </summary>
        private WorkStationDao WorkStationDao
	    {
	        get
	        {
	            // Created only once per business instance; later calls reuse the cached DAO.
	            if (_workStationDao == null)
	            {
                    _workStationDao = (WorkStationDao)tordenia.os.Util.ObjectFactory.GetDao<WorkStationDao>();
	            }
	            return _workStationDao;
	        }
	    }

	    #endregion	
	
		/// <summary>
        /// 获取工作站
		/// </summary>
        /// <returns>工作站</returns>
        public WorkStationModel GetWorkStation(string workStationNo)
		{
            // The number is not validated here; a missing workstation gives whatever the DAO
            // returns.
            return this.WorkStationDao.GetWorkStation(workStationNo);
		}		


        /// <summary>
        /// 根据计算机编号获取工作站
        /// </summary>
        /// <param name="pcNo">计算机编号</param>
        /// <returns>工作站</returns>
        public WorkStationModel GetWorkStationByPCNo(string pcNo)
        {
            return this.WorkStationDao.GetWorkStationByPCNo(pcNo);
        }

        /// <summary>
        /// 根据关联ID获取工作站
        /// </summary>
        /// <param name="deviceID">关联ID</param>
        /// <returns>工作站</returns>
        public WorkStationModel GetWorkStationByDeviceID(int deviceID)
        {
            return this.WorkStationDao.GetWorkStationByDeviceID(deviceID);
        }
		
		
		/// <summary>
        /// 获取工作站查询列表
		/// </summary>
        /// <returns>工作站列表</returns>
        public List<WorkStationModel> GetWorkStationList(WorkStationConditionModel condition)
		{
            // The condition reaches the DAO unchanged, including when it is null.
            return this.WorkStationDao.GetWorkStationList(condition);
		}
	}
    #endregion
}
