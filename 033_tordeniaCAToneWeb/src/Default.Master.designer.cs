namespace tordenia.CATone.Web
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton lnkGetPostBack;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbNewMsgCount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuUserConfig;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuCardManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuParkBookManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuParkInOutManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuAcssInOutManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuGateInOutManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuChargeManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuRefundManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuTollManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuGuestManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuGuestRequest;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuGuestRequestBatch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuGuestApproval;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuGurestOrder;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuEInvoiceSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuRedEInvoiceSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuIntercomManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuIntercomAdmin;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuIntercomMain;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuIntercomRecord;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuFaceDevice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSysManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuBarCodeManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SettlementRateManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSysUserManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuMenuManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuCacheManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSysConfig;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuTempMsgConfigList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSmsManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuDogManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSysMon;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSysMonitorConfig;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuSubSystemStateList;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
