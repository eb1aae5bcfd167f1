/*
 * Prepares the add/edit form for an advertiser record on its first request. It sets the page title
 * from the edit flag and fills the platform drop-down. When an area id is given, it also puts that
 * area's number and the title into the breadcrumb. Postbacks skip all of this.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System;

namespace tordenia.CATone.Web.Ad
{
    public class AdVendorEdit : PageBase
    {
        protected BreadcrumbNav breadcrumbNav;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only the exact value "1" selects the edit title; a missing or different value
                // gives the add title.
                if (Request.QueryString["edit"] == "1")
                    Title = "编辑广告商";
                else
                    Title = "添加广告商";

                LoadPlatformList();

                string areaIdStr = Request.QueryString["areaid"];
                // A non-numeric id makes int.Parse throw, and an id with no cached area fails on
                // spm; the empty catch takes both, so the breadcrumb stays unchanged and the page
                // still loads.
                if (!string.IsNullOrEmpty(areaIdStr))
                {
                    try
                    {
                        AreaParamsModel spm = AppUtil.GetAreaFromCache(int.Parse(areaIdStr));

                        breadcrumbNav.Breadcrumb2 = spm.AreaNo;
                        breadcrumbNav.Breadcrumb3 = Title;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Adds five fixed entries whose values are the strings "1" to "5". It runs only on the
        /// first request, so on postbacks the items survive only through view state, and calling it
        /// again would append duplicates.
        /// </summary>
        protected void LoadPlatformList()
        {
            ddlPlatformNo.Items.Add(new System.Web.UI.WebControls.ListItem("安泊", "1"));
            ddlPlatformNo.Items.Add(new System.Web.UI.WebControls.ListItem("指趣互娱", "2"));
            ddlPlatformNo.Items.Add(new System.Web.UI.WebControls.ListItem("中移", "3"));
            ddlPlatformNo.Items.Add(new System.Web.UI.WebControls.ListItem("万城数字", "4"));
            ddlPlatformNo.Items.Add(new System.Web.UI.WebControls.ListItem("巨量智联", "5"));
        }

        protected System.Web.UI.WebControls.DropDownList ddlPlatformNo;
    }
}
