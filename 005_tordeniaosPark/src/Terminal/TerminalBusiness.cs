/*
 * Looks up parking terminals from two sources, work stations and access controllers, each read
 * through its own DAO that is created on first use and then reused. GetTerminal checks work
 * stations first and tries controllers only when no work station matches, so if a work station and
 * a controller share an ID the work station is returned. GetTerminalList puts controllers first
 * and then work stations into one list of TerminalModel. The controller methods forward their
 * arguments to ControllerDao unchanged.
 */
using tordenia.os.Park.Controller;
using System;
using System.Collections.Generic;
using tordenia.os.Park.WorkStation;
using tordenia.os.Util;

namespace tordenia.os.Park.Terminal
{
    public class TerminalBusiness : TerminalService
    {
        /// <summary>
        /// Both DAO fields start null and are filled by the properties below through ObjectFactory,
        /// which unlike BillBusiness passes no type argument.
        /// </summary>
        private WorkStationDao _workStationDao;
        private ControllerDao _controllerDao;
        private WorkStationDao WorkStationDao
        {
            get
            {
                if (_workStationDao == null)
                {
                    _workStationDao = ObjectFactory.GetDao<WorkStationDao>();
                }
                return _workStationDao;
            }
        }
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
        #region controller

        /// <summary>
        /// 获得通行控制器
        /// </summary>
        public ControllerModel GetController(int deviceID)
        {
            return ControllerDao.GetController(deviceID);
        }
        /// <summary>
        /// 获得通行控制器
        /// </summary>
        public ControllerModel GetControllerByNo(String controllerNo)
        {
            return ControllerDao.GetControllerByNo(controllerNo);
        }

        /// <summary>
        /// 根据父id查询子通行控制器
        /// </summary>
        public List<ControllerModel> GetControllerListByParentID(int pDeviceID)
        {
            return ControllerDao.GetControllerListByParentID(pDeviceID);
        }
        /// <summary>
        /// 获得通行控制器列表
        /// </summary>
        public List<ControllerModel> GetControllerList(ControllerConditionModel condition)
        {
            return ControllerDao.GetControllerList(condition);
        }
        #endregion controller

        /// <summary>
        /// 获得设备信息
        /// </summary>
        public TerminalModel GetTerminal(int terminalID)
        {
            TerminalModel terminal = null;
            //工作站
            WorkStationModel work = WorkStationDao.GetWorkStationByDeviceID(terminalID);
            if (work != null)
            {
                terminal = work.ToTerminalModel();
            }
            //控制器
            if (terminal == null)
            {
                // Goes through GetController rather than the DAO directly, so any later change to
                // controller lookup also applies here. Returns null when neither source knows the
                // ID.
                ControllerModel controller = GetController(terminalID);
                if (controller != null)
                {
                    terminal = controller.ToTerminalModel();
                }
            }
            return terminal;
        }

        /// <summary>
        /// 获取区域下设备记录
        /// </summary>
        public List<TerminalModel> GetTerminalList(TerminalConditionModel condition)
        {
            List<TerminalModel> ret = new List<TerminalModel>();

            //控制器
            List<ControllerModel> list = null;
            // A null condition gives a null controller condition, which is passed on to the DAO
            // unchanged as "no filter".
            ControllerConditionModel conditionController = condition == null ? null : condition.ToControllerConditionModel();
            // Short-circuit order matters: with a null condition, or with a TerminalType of zero
            // or less, InOutFlag is never read. Example: TerminalType 2 with InOutFlag 0 skips
            // controllers, and only work stations are returned.
            if (condition == null || condition.TerminalType <= 0 || conditionController.InOutFlag > 0)
            {
                list = ControllerDao.GetControllerList(conditionController);
            }
            // list is still null when the controller query was skipped, so this guard covers both
            // a skipped query and a null DAO result.
            if (list != null)
            {
                foreach (ControllerModel controller in list)
                {
                    ret.Add(controller.ToTerminalModel());
                }
            }

            //工作站
            WorkStationConditionModel conditionWork = condition == null ? null : condition.ToWorkStationConditionModel();
            // Work stations are always queried, whatever TerminalType is, and a null condition
            // passes null as the work station filter.
            List<WorkStationModel> wlist = WorkStationDao.GetWorkStationList(conditionWork);
            if (wlist != null)
            {
                foreach (WorkStationModel work in wlist)
                {
                    ret.Add(work.ToTerminalModel());
                }
            }

            return ret;
        }
    }
}
