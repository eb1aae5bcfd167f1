/*
 * Prepares the search form for fetching parking lot logs. On first load it fills the area list for
 * the current user and sets default search values, and the reset button restores those defaults.
 * No handler here runs a search.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.UmsParking;

namespace tordenia.CATone.Web.Sys
{
    /// <summary>
    /// 停车场日志获取
    /// </summary>
    public class ParkLogGet : AdminPageBase
    { 
        protected Controls.BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlAreaList;
        protected DropDownList ddlWorkStationList;
        protected TextBox txtLogDir;
        protected TextBox txtLogDate;
        protected TextBox txtMaxSize;
        protected TextBox txtTimeout;
        protected LinkButton btnReset;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region

            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                // The list must be bound before ResetSearchConditions selects its first entry.
                LoadAreaList();
                // The attribute is set through Attributes rather than the ReadOnly property, so
                // only the browser blocks typing, and the posted text is still read.
                txtLogDate.Attributes.Add("readonly", "true");
                ResetSearchConditions();
            }

            #endregion
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            #region

            ResetSearchConditions();
            #endregion
        }

        private void LoadAreaList()
        {
            #region

            try
            {
                List<AreaParamsModel> modelList = null;
                // Admins get every cached area; other users get only the areas returned for their
                // UserID.
                if (UserInfo.UserType == UserType.Admin)
                {
                    modelList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    modelList = AppUtil.GetAreaListFromCache(UserInfo.UserID);
                }
                ddlAreaList.DataSource = modelList;
                // Each entry shows AreaNo and posts AreaID as its value.
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();
            }
            catch (Exception ex)
            {
                // A load failure is logged and reported with a client message instead of
                // propagating.
                Logger.GetRoot().Error("无法加载车场列表", ex);
                Util.ClientScript.ShowMessage("无法加载车场列表");
            }

            #endregion
        }

        private void ResetSearchConditions()
        {
            #region

            ddlAreaList.SelectedIndex = 0;
            txtLogDir.Text = "";
            // The default date is today's server date as yyyy-MM-dd, and txtMaxSize and txtTimeout
            // start at 10000 and 20.
            txtLogDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtMaxSize.Text = "10000";
            txtTimeout.Text = "20";
            #endregion
        }
    }
}
