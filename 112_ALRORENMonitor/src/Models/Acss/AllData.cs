/*
 * In-memory cache of access-control data: card info, grants, time sections, controllers with
 * nodes, area parameters, door settings, system parameters and system info items. Fields are
 * public and mutable, and the door notify worker reads SysInfoSet through
 * DefaultBootstrapper.CacheAllData.
 */
using MELTERIA.Entity;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;
using System.Collections.Generic;
using System.ServiceModel;
using ALROREN.Monitor;
using Acss_SysParam = MELTERIA.Entity.Acss_SysParam;
using Acss_DoorSet = ALROREN.AM.Entity.Acss_DoorSet;
using Acss_AreaParams = ALROREN.AM.Entity.Acss_AreaParams;
using VW_Acss_ControllerAndNode = ALROREN.AM.Entity.VW_Acss_ControllerAndNode;
using Acss_TimeSectD = ALROREN.AM.Entity.Acss_TimeSectD;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 缓存门禁数据
    /// </summary>
    public class AllData
    {
        public IList<VW_AcssCardInfo> ListVW_AcssCardInfo = new List<VW_AcssCardInfo>();
        public IList<Acss_GrantD> ListAcss_GrantD = new List<Acss_GrantD>();
        public IList<Acss_CounsGrantD> ListAcss_CounsGrantD = new List<Acss_CounsGrantD>();
        public IList<Acss_TimeSectD> ListAcss_TimeSectD = new List<Acss_TimeSectD>();
        public IList<VW_Acss_ControllerAndNode> ListControllerAndNode = new List<VW_Acss_ControllerAndNode>();
        public IList<Acss_AreaParams> ListAcss_AreaParams = new List<Acss_AreaParams>();
        public IList<Acss_DoorSet> ListAcss_DoorSet = new List<Acss_DoorSet>();
        /// <summary>
        /// Null until loaded, so readers must check it before use.
        /// </summary>
        public Acss_SysParam AcssSysParam = null;//门禁系统参数
        /// <summary>
        /// Searched by ItemName with the first match winning, for example BaseServerIpPort,
        /// PrivateKey and CATAreaId; later duplicates are ignored.
        /// </summary>
        public List<Sys_InfoSet> SysInfoSet = new List<Sys_InfoSet>();
    }
}
