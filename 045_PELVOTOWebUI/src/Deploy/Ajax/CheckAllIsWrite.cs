/*
 * Holds three boolean flags, Park, Acss and Gate, each false until a caller sets it.
 */
using TordeNia.Web.Result;
using TordeNia.Common;
using PELVOTO.BLL;
using TordeNia.Common.Localization;
using PELVOTO.DeviceDeploy.Models;
using System.Data.SqlTypes;

namespace PELVOTO.WebUI.Deploy.Ajax
{
    /// <summary>
    /// 工作站绑定权限类
    /// </summary>
    public class CheckAllIsWrite
    {
        public bool Park = false;
        public bool Acss = false;
        public bool Gate = false;
    }
}
