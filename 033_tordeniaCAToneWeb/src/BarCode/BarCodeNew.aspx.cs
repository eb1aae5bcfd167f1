/*
 * Fills the area drop-down on the first request only, not on postbacks. A system user gets every
 * area, and any other user gets only the areas linked to their user ID. If the service returns an
 * error or throws, the button container is hidden and a message is shown instead of the list.
 */
namespace tordenia.CATone.Web.BarCode
{
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.CATone.Web.Controls;
    using tordenia.os.Util;
    using tordenia.Util;
    using ObjectFactory = tordenia.Util.ObjectFactory;
    using ResResult = tordenia.CATone.WSModel.ResResult;
    using Logger = tordenia.Util.Logger;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class BarCodeNew : PageBase
    {
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlAreaList;
        protected HtmlGenericControl divButtons;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.LoadAreaList();
            }
        }

        protected void LoadAreaList()
        {
            try
            {
                CAToneAreaWebService svc = ObjectFactory.GetWebService<CAToneAreaWebService>();
                ResResult result = null;
                // GetAllArea is called with an empty string for system users; every other user
                // type goes through the per-user lookup.
                if (this.UserInfo.UserType == UserType.SYSTEM)
                {
                    result = svc.GetAllArea(string.Empty);
                }
                else
                {
                    result = svc.GetAreaListByUserId(this.UserInfo.UserID);
                }
                // Anything other than ErrorCode.OK counts as a failure, and the service's ErrMsg
                // is passed on to the message.
                if (result.ErrCode == ErrorCode.OK)
                {
                    // Each item shows AreaNo as its text and carries AreaID as its value; the data
                    // source and field names must be set before DataBind.
                    this.ddlAreaList.DataSource = result.List;
                    this.ddlAreaList.DataTextField = "AreaNo";
                    this.ddlAreaList.DataValueField = "AreaID";
                    this.ddlAreaList.DataBind();
                }
                else
                {
                    // Hiding divButtons keeps the page's actions out of reach when no area list
                    // could be loaded; the catch below does the same for exceptions.
                    this.divButtons.Visible = false;
                    tordenia.Util.ClientScript.ShowMessage(string.Format("无法加载分区列表: {0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                this.divButtons.Visible = false;
                Logger.GetRoot().Error("无法加载分区列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载分区列表");
            }
        }       
    }
}
