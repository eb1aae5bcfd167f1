/*
 * Page inheriting BasePage with an empty load handler, so its behaviour comes from BasePage and
 * the markup.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;

namespace PELVOTO.WebUI.Business.ParkVideoGroup
{
    /// <summary>
    /// 视频组监控
    /// </summary>
    public partial class VideoGroupMonitorList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
