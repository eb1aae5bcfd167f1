/*
 * Loads device rows from the database once and turns them into the controller list that
 * CreateControllers returns. EnsureInit runs the query, builds the controllers from the rows, then
 * rewrites each row's address and builds a peripheral and a unit from it. Two static settings are
 * read on first use and cached for the process, with any read error giving false. The constructor
 * reads the Enable16CtrlCrossWeb setting as lowercase text.
 */
using ALROREN.AM.Business;
using MELTERIA.BLL;
using MELTERIA.Entity;
using ALROREN.AM.Entity;
using ALROREN.Monitor.Models;
using ALROREN.Monitor.Models.Acss;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Timers;
using VW_Acss_ControllerAndNode = ALROREN.AM.Entity.VW_Acss_ControllerAndNode;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService : DataServiceBase
    {
        #region 数据
        private List<AcssController> _cs;
        private List<AcssDoorUnit> _us;
        /// <summary>
        /// Set only after every row has been processed; if the query or a build step throws, it
        /// stays false and the next call repeats the whole load.
        /// </summary>
        private bool _init = false;
        private object _args;
        private IDictionary<int, string> _doorTypes;
        public static bool SaveTwoRecordsOnOpenSameDoor
        {
            get
            {
                // The nullable field caches the result. False is stored before parsing, so a
                // missing key fails: AppSettings gives null, null != "" holds, Boolean.Parse(null)
                // throws, the catch swallows it, and false is returned.
                if (!_saveTwoRecordsOnOpenSameDoor.HasValue)
                {
                    _saveTwoRecordsOnOpenSameDoor = false;
                    try
                    {
                        if (ConfigurationManager.AppSettings["SaveTwoRecordsOnOpenSameDoor"] != "")
                        {
                            _saveTwoRecordsOnOpenSameDoor = Boolean.Parse(ConfigurationManager.AppSettings["SaveTwoRecordsOnOpenSameDoor"]);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return _saveTwoRecordsOnOpenSameDoor.Value;
            }
        }
        public static bool EnableNoRightWarn
        {
            get
            {
                if (!_enableNoRightWarn.HasValue)
                {
                    _enableNoRightWarn = false;

                    try
                    {
                        MELTERIA.Entity.Sys_InfoSet subItem = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "EnableNoRightWarn");
                        // Only the exact text "1" turns the warning on; "true", "01" or a missing
                        // item leave it false.
                        if (subItem != null && "1".Equals(subItem.ItemValue))//无权限时提示
                        {
                            _enableNoRightWarn = true;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return _enableNoRightWarn.Value;
            }
        }
        #endregion

        #region Properties
        public string Enable16CtrlCrossWeb
        {
            get
            {
                return _enable16CtrlCrossWeb;
            }
        }
        IAcssControllerService _acssControllerService = null;
        IList<VW_Acss_ControllerAndNode> fireList = new List<VW_Acss_ControllerAndNode>();//存储火警的list

        System.Timers.Timer tReload = null;
        #endregion

        #region Constructors

        public AcssDataService()
        {
            this._cs = new List<AcssController>();
            this._us = new List<AcssDoorUnit>();

            _acssControllerService = new AcssControllerService();
            // Lowercased once here, so a stored "True" is exposed as "true".
            _enable16CtrlCrossWeb = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "Enable16CtrlCrossWeb").ItemValue.ToLower();

        }

        #endregion

        #region Methods
        public override IEnumerable<Models.Controller> CreateControllers()
        {
            EnsureInit();
            // Returns the same list instance, not a copy.
            return this._cs;
        }

        #region 主动初始化加载大量数据
        private void EnsureInit()
        {
            if (this._init) return;

            IEnumerable<object> queryResult;

            using (DbContext ctx = new DbContext(Conn))
            {
                queryResult = ctx.Query(SQL_QUERY_DEVICES);
            }

            // Controllers are built from the rows before the loop below rewrites their Addr
            // values.
            BuildControllers(queryResult);

            foreach (dynamic q in queryResult)
            {
                //读取目标地址
                q.Addr = GetDestAddr((ushort)q.Addr, q.Channel);

                //构建
                var u = BuildPeripheral(q);
                BuildUnit(q, u);
            }
            this._init = true;
        }
        #endregion
        #endregion
    }

}
