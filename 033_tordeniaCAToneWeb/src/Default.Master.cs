/*
 * Builds the shared page frame's menu for the signed-in user and shows that user's unread message
 * count. On every load it fetches the user. When the client system is the YuePiaoTerminal, it
 * hides menu items by user type: non-Super users lose the system administration items, and
 * Holdman, Agent and Concierge users are cut down further to the guest and intercom items. Only on
 * the first, non-postback load does it call the message web service to fill the count label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Web
{
    public partial class Default : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Filled at the start of Page_Load and read again by InitNewMsgCount, so that method must
        /// run after the assignment.
        /// </summary>
        protected UserModel UserInfo = null;

        /// <summary>
        /// 获取系统名称
        /// </summary>
        public ClientSystem ClientSystem
        {
            get { return AppUtil.ClientSystem; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            UserInfo = UserUtil.GetUserInfo();
            //对月票终端权限处理
            if (this.ClientSystem == ClientSystem.YuePiaoTerminal)
            {
                // Super users keep every menu; every other user type loses the administration
                // items below.
                if (UserInfo.UserType != UserType.Super)
                {
                    SettlementRateManage.Visible = false;
                    MenuSysUserManage.Visible = false;
                    MenuMenuManager.Visible = false;
                    MenuCacheManage.Visible = false;
                    MenuSysConfig.Visible = false;
                    MenuSmsManager.Visible = false;
                    MenuFaceDevice.Visible = false;
                    MenuDogManager.Visible = false;
                    MenuSysMonitorConfig.Visible = false;

                    //以下角色只能访问访客管理相关功能
                    if (UserInfo.UserType == UserType.Holdman || UserInfo.UserType == UserType.Agent
                        || UserInfo.UserType == UserType.Concierge)
                    {
                        // These three user types also lose every operational menu, which leaves
                        // only the guest and intercom groups visible.
                        MenuUserConfig.Visible = false;
                        MenuCardManage.Visible = false;
                        MenuParkBookManage.Visible = false;
                        MenuParkInOutManage.Visible = false;
                        MenuAcssInOutManage.Visible = false;
                        MenuGateInOutManage.Visible = false;
                        MenuChargeManage.Visible = false;
                        MenuRefundManage.Visible = false;
                        MenuTollManage.Visible = false;
                        MenuEInvoiceSearch.Visible = false;
                        MenuRedEInvoiceSearch.Visible = false;
                        MenuSysManage.Visible = false;

                        // Holdman falls through to the Agent case, so both keep guest management
                        // but lose intercom admin; Concierge loses both.
                        switch (UserInfo.UserType)
                        {
                            case UserType.Concierge:
                                MenuGuestManage.Visible = false;
                                MenuIntercomAdmin.Visible = false;
                                break;

                            case UserType.Holdman:

                            case UserType.Agent:
                                MenuIntercomAdmin.Visible = false;
                                break;
                        }
                    }
                }
            }

            // The menu hiding above runs on every request, but the message count is fetched only
            // on the first load.
            if (!IsPostBack)
            {
                InitNewMsgCount();
            }
        }

        /// <summary>
        /// 获取最新消息数量.
        /// </summary>
        private void InitNewMsgCount()
        {
            Logger.GetRoot().Debug(string.Format("正在获取用户【{0}】最新消息数量...", UserInfo.UserID));

            try
            {
                WSProxy.CAToneMsgWebService msgWs = ObjectFactory.GetWebService<WSProxy.CAToneMsgWebService>();
                ResResult res = msgWs.GetNewMsgCount(UserInfo.UserID);
                if (res.ErrCode == ErrorCode.Succeeded)
                {
                    // A zero count leaves the label empty instead of showing 0; for example, Total
                    // 3 shows "3".
                    lbNewMsgCount.InnerText = (res.Total == 0 ? "" : res.Total.ToString());
                }
                else
                {
                    // A non-success error code and an exception show the same failure text; only
                    // the log tells them apart.
                    lbNewMsgCount.InnerText = "加载失败";
                    Logger.GetRoot().Error("获取用户最新消息数量时出现错误：" + res.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                lbNewMsgCount.InnerText = "加载失败";
                Logger.GetRoot().Error("获取用户最新消息数量时出现错误", ex);
            }
        }
    }
}
