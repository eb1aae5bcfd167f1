/*
 * Admin page that refreshes the chosen caches when the update button is clicked. At least one of
 * the three checkboxes must be ticked, or only a prompt is shown. Each chosen refresh runs in its
 * own try block, so one failure is logged and reported without stopping the rest. Afterwards the
 * upload managers' record totals are zeroed and the WXMsgUtil cache is cleared on every run,
 * whatever was chosen or failed. A completion message is then shown, even after an earlier error
 * message.
 */
namespace tordenia.CATone.Web.Sys
{
    using tordenia.AlipayServices.User;
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.os.CATone.AcssInOut;
    using tordenia.os.CATone.Car;
    using tordenia.os.CATone.GateInOut;
    using tordenia.Util;
    using tordenia.WXServices.Msg;
    using tordenia.WXServices.User;
    using System;
    using System.Web.UI.WebControls;

    public class CacheManage : AdminPageBase
    {
        protected Controls.BreadcrumbNav breadcrumbNav;
        protected LinkButton btnUpdateCache;
        protected CheckBox chkArea;
        protected CheckBox chkBerthMap;
        protected CheckBox chkPropertyManager;

        protected void btnUpdateCache_Click(object sender, EventArgs e)
        {
            if (!this.chkArea.Checked && !this.chkBerthMap.Checked && !this.chkPropertyManager.Checked)
            {
                tordenia.Util.ClientScript.ShowMessage("请选择需要更新的项目。");
            }
            else
            {
                Logger.GetRoot().Info("开始更新缓存...");
                if (this.chkArea.Checked)
                {
                    try
                    {
                        Logger.GetRoot().Info("正在更新分区信息的缓存...");
                        AppUtil.UpdateAreaListToCache();
                    }
                    catch (Exception exception)
                    {
                        tordenia.Util.ClientScript.ShowMessage("更新分区信息的缓存时出现错误。");
                        Logger.GetRoot().Error("更新分区信息的缓存时出现错误。", exception);
                    }
                }
                // Ticking the berth map reloads it from the area. Ticking only the area list also
                // rebuilds berth map files through UpdateBerthMapFiles(false), which runs after
                // the area list update above.
                if (this.chkBerthMap.Checked)
                {
                    try
                    {
                        Logger.GetRoot().Info("正在从车场更新车位地图的缓存...");
                        AppUtil.UpdateBerthMapFilesFromArea();
                    }
                    catch (Exception exception2)
                    {
                        tordenia.Util.ClientScript.ShowMessage("从车场更新车位地图的缓存时出现错误。");
                        Logger.GetRoot().Error("从车场更新车位地图的缓存时出现错误。", exception2);
                    }
                }
                else if (this.chkArea.Checked)
                {
                    try
                    {
                        Logger.GetRoot().Info("正在更新车位地图的缓存...");
                        AppUtil.UpdateBerthMapFiles(false);
                    }
                    catch (Exception exception3)
                    {
                        tordenia.Util.ClientScript.ShowMessage("更新车位地图的缓存时出现错误。");
                        Logger.GetRoot().Error("更新车位地图的缓存时出现错误。", exception3);
                    }
                }
                if (this.chkPropertyManager.Checked)
                {
                    try
                    {
                        Logger.GetRoot().Info("正在更新物业管理员的缓存...");
                        UserUtil.ResetPropertyManagers();
                    }
                    catch (Exception exception4)
                    {
                        tordenia.Util.ClientScript.ShowMessage("更新物业管理员的缓存时出现错误。");
                        Logger.GetRoot().Error("更新物业管理员的缓存时出现错误。", exception4);
                    }
                }
                // The six in/out upload counters are reset on every run, not only when a
                // particular checkbox is ticked.
                ParkInDataUploadManager.RecordTotal = 0L;
                ParkOutDataUploadManager.RecordTotal = 0L;
                AcssInDataUploadManager.RecordTotal = 0L;
                AcssOutDataUploadManager.RecordTotal = 0L;
                GateInDataUploadManager.RecordTotal = 0L;
                GateOutDataUploadManager.RecordTotal = 0L;
                WXMsgUtil.ClearCache();
                Logger.GetRoot().Info("更新完成。");
                tordenia.Util.ClientScript.ShowMessage("更新完成");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
