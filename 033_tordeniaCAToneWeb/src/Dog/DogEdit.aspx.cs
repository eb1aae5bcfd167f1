/*
 * Sets up the add/edit settings page on first load only; no save logic appears here. A query
 * string "edit=1" selects edit mode: the breadcrumb reads "修改", and the expiry-date box is made
 * read-only with its date-picker attribute removed. Without that parameter the breadcrumb reads
 * "添加". In both modes the area drop-down is filled with every cached area.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Dog
{
    /// <summary>
    /// 添加/修改设置
    /// </summary>
    public class DogEdit : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlAreaList;
        protected TextBox txtPExpiryDate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The toolbar is shown only to the admin web client.
                if (AppUtil.ClientSystem != ClientSystem.AdminWeb)
                {
                    this.ucPageHeader.Visible = false;
                }
                // A missing "edit" parameter is null, so "1".Equals returns false and the page
                // opens in add mode.
                if ("1".Equals(Request.QueryString["edit"]))
                {
                    this.breadcrumbNav.Breadcrumb2 = "修改";
                    this.txtPExpiryDate.Attributes.Add("readonly", "true");
                    // Removing the data-am-datepicker attribute keeps the picker from opening, so
                    // the expiry date cannot be changed in edit mode.
                    this.txtPExpiryDate.Attributes.Remove("data-am-datepicker");
                }
                else
                {
                    this.breadcrumbNav.Breadcrumb2 = "添加";
                }
                LoadAreaList();
            }
        }

        /// <summary>
        /// 加载场区列表
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                // The full cached area list is used here, whatever the user type.
                List<AreaParamsModel> areaParamsList = AppUtil.GetAreaListFromCache();

                this.ddlAreaList.DataSource = areaParamsList;
                this.ddlAreaList.DataTextField = "AreaNo";
                this.ddlAreaList.DataValueField = "AreaID";
                this.ddlAreaList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载场区列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载场区列表");
            }
        }
    }
}
