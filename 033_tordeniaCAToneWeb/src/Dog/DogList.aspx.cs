/*
 * An admin page that lists hardware-key records, open to the VRU user type through the
 * AdminAccessRights set in the constructor. First load shows the admin list, fills the area
 * dropdown with a blank first item, makes the date boxes read-only in the browser, presets the
 * filters and loads page 1. After that, pager postbacks reload the requested page, and the search
 * and reset buttons reload page 1. GetCondition turns the filter boxes into a DogInfoModel, and
 * LoadList sends it with a skip/take window to the dog info web service and binds the grid.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Dog
{
    /// <summary>
    /// 加密狗列表页面
    /// </summary>
    public class DogList : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divPageList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlAreaList;
        protected TextBox txtHardSerialNumber;
        protected TextBox txtPExpiryDateStart;
        protected TextBox txtPExpiryDateEnd;
        protected TextBox txtNoticeMobile;
        protected TextBox txtCreateDateStart;
        protected TextBox txtCreateDateEnd;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected TordeniaGridView gvPageList;
        protected NoRecord divEmpty;

        //加密狗信息查询的用户类型权限
        private UserType[] CurrentAdminAccessRights = { UserType.VRU };

        /// <summary>
        /// 构造函数
        /// </summary>
        public DogList()
        {
            // Assigned in the constructor, so the allowed types, VRU only, are in place before any
            // page event runs.
            this.AdminAccessRights = CurrentAdminAccessRights;
        }

        /// <summary>
        /// 页面加载时执行方法
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.ClientSystem == ClientSystem.IPad || this.ClientSystem == ClientSystem.Mobile)
                {
                    ucPageHeader.ShowBottom = true;
                }

                //车场管理
                ucPageHeader.Visible = false;
                divPageList4Admin.Visible = true;
                LoadAreaList();

                // These are added as HTML attributes rather than through TextBox.ReadOnly, so
                // values filled in by client script still post back and are read on the server.
                txtPExpiryDateStart.Attributes.Add("readonly", "true");
                txtPExpiryDateEnd.Attributes.Add("readonly", "true");
                txtCreateDateStart.Attributes.Add("readonly", "true");
                txtCreateDateEnd.Attributes.Add("readonly", "true");

                //重置查询条件
                ResetSearchConditions();

                LoadList();
            }
            else
            {
                if (Request.Form.Count > 0)
                {
                    string eventTarget = Request.Form["__EVENTTARGET"];
                    //点击翻页按钮后才重新加载列表
                    if (gvPageList.PageNavigator.ID.Equals(eventTarget))
                    {
                        // The pager passes the target page number in __EVENTARGUMENT. Other
                        // postbacks are handled by the button events.
                        LoadList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        /// <summary>
        /// 加载加密狗列表
        /// </summary>
        /// <param name="newPageNo">页码，默认第一页</param>
        private void LoadList(int newPageNo = 1)
        {
            DogInfoModel condition = GetCondition();

            try
            {
                var ds = ObjectFactory.GetWebService<CAToneDogInfoWebService>();
                // For page 4 with a page size of 15, the service skips (4 - 1) * 15 = 45 rows and
                // takes 15.
                DBQueryFormat query = new DBQueryFormat((newPageNo - 1) * gvPageList.PageNavigator.MaxRowCount, gvPageList.PageNavigator.MaxRowCount);
                ResResult resResult = ds.GetDogInfoList(condition, query);
                // On a service error the message is logged and shown, and the grid and pager are
                // left unchanged.
                if (resResult.ErrCode != 0)
                {
                    Logger.GetRoot().Error(resResult.ErrMsg);
                    ClientScript.ShowMessage(resResult.ErrMsg);
                    return;
                }

                gvPageList.PageNavigator.PageNo = newPageNo;
                gvPageList.PageNavigator.TotalRowCount = resResult.Total;
                // The pager URL carries the incoming om query value forward, so page links keep
                // it.
                gvPageList.PageNavigator.Url = AppUtil.ResolveUrl("~/Dog/DogList.aspx", string.Format("om={0}", Request.QueryString["om"]));
                gvPageList.DataSource = resResult.List;
                gvPageList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载加密狗列表", ex);
                ClientScript.ShowMessage("无法加载加密狗列表");
            }
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadList();
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            ResetSearchConditions();
            LoadList();
        }

        /// <summary>
        /// 加载场区列表
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                // All cached areas are listed regardless of the user, unlike the per-user lists on
                // other pages.
                List<AreaParamsModel> list = AppUtil.GetAreaListFromCache();
              
                ddlAreaList.DataSource = list;
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();
                // A blank item at index 0 means no area is preselected. Its empty value becomes
                // AreaID -1 in GetCondition.
                ddlAreaList.Items.Insert(0, "");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载场区列表", ex);
                ClientScript.ShowMessage("无法加载场区列表");
            }
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件实体对象</returns>
        protected DogInfoModel GetCondition()
        {
            DogInfoModel condition = new DogInfoModel();

            //归属场区
            if (!string.IsNullOrEmpty(ddlAreaList.SelectedValue))
            {
                // A chosen area is parsed as an integer. The blank item maps to -1, whereas the
                // approval search page uses 0 for no area.
                condition.AreaID = int.Parse(ddlAreaList.SelectedValue);
            }
            else
            {
                condition.AreaID = -1;
            }

            //硬件序列号
            condition.HardSerialNumber = txtHardSerialNumber.Text.Trim();

            //过期日期起
            if (!string.IsNullOrEmpty(txtPExpiryDateStart.Text.Trim()))
            {
                condition.PExpiryDateStart = DateUtil.FromShort(txtPExpiryDateStart.Text.Trim());
            }

            //过期日期止
            if (!string.IsNullOrEmpty(txtPExpiryDateEnd.Text.Trim()))
            {
                // An end date D becomes "D 23:59:59" and is parsed as a long date, so records from
                // the whole end day fall inside the range. Start dates are parsed as short dates,
                // and empty boxes leave the range fields unset.
                condition.PExpiryDateEnd = DateUtil.FromLong(txtPExpiryDateEnd.Text.Trim()+" 23:59:59");
            }
            
            //通知手机号
            condition.NoticeMobile = txtNoticeMobile.Text.Trim();

            //创建时间起
            if (!string.IsNullOrEmpty(txtCreateDateStart.Text.Trim()))
            {
                condition.CreateDateStart = DateUtil.FromShort(txtCreateDateStart.Text.Trim());
            }

            //创建时间止
            if (!string.IsNullOrEmpty(txtCreateDateEnd.Text.Trim()))
            {
                condition.CreateDateEnd = DateUtil.FromLong(txtCreateDateEnd.Text.Trim() + " 23:59:59");
            }

            return condition;
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        private void ResetSearchConditions()
        {
            this.txtHardSerialNumber.Text = "";
            this.txtNoticeMobile.Text = "";
            // Index 0 is the blank area item, so a reset removes the area filter.
            this.ddlAreaList.SelectedIndex = 0;
            //过期时间预选一个月后的日期
            this.txtPExpiryDateStart.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // AddMonths clamps to the month's last day, so a reset on the 31st, when the next
            // month has 30 days, sets the end to the 30th.
            this.txtPExpiryDateEnd.Text = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");
            this.txtCreateDateStart.Text = "";
            this.txtCreateDateEnd.Text = "";
        }
    }
}
