/*
 * Searches access-control entry and exit records. Admin users get a filter panel (area, card
 * number, user name, mobile, direction, date range) and a paged grid. GetCondition turns the
 * filter controls into an AcssInOutCondition, and LoadOrderList sends it to the access in/out web
 * service and binds the returned page. Non-admin users get a different panel and no server-side
 * list. Search, reset and pager postbacks all reload through LoadOrderList, while requests
 * carrying an orderNo query value skip all of this and only adjust the header for WeChat or Alipay
 * clients.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using System.Web;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Web.Park
{

    /// <summary>
    /// 门禁进出数据查询
    /// </summary>
    public partial class AcssIODataSearch : PageBase
    {
        /// <summary>
        /// CurrentUserId
        /// </summary>
        public int CurrentUserId
        {
            get
            {
                return UserID;
            }
        }


        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // An orderNo query value takes priority on every request, including postbacks, so such
            // requests never load filters or handle pager navigation.
            if (!string.IsNullOrEmpty(Request.QueryString["orderNo"]))//从微信应用窗口参数进入    
            {
                if (ClientSystem == ClientSystem.WeChat || ClientSystem == ClientSystem.Alipay)
                {
                    ucPageHeader.Visible = false;
                }
            }
            else if (!IsPostBack)
            {
                if (ClientSystem == ClientSystem.WeChat || ClientSystem == ClientSystem.Alipay)
                {
                    ucPageHeader.ShowBottom = true;
                }
                // The admin setup order matters: both drop-downs are filled before
                // ResetSearchConditions selects their first item, and the first list load reads
                // the conditions only after they are reset.
                if (AppUtil.IsAdmin)
                {
                    ucPageHeader.Visible = false;
                    divAcssIOList.Visible = false;
                    divAcssIOList4Admin.Visible = true;
                    this.LoadAreaList();
                    this.LoadIOFlagList();
                    txtBeginDate.Attributes.Add("readonly", "true");
                    txtEndDate.Attributes.Add("readonly", "true");
                    this.ResetSearchConditions();
                    this.LoadOrderList(1);
                }
                else
                {
                    divAcssIOList.Visible = true;
                    divAcssIOList4Admin.Visible = false;
                }
            }
            else
            {
                // Pager navigation arrives as a raw postback: __EVENTTARGET holds the pager's ID
                // and __EVENTARGUMENT the requested page number, which int.Parse rejects if it is
                // not numeric.
                if (Request.Form.Count > 0)
                {
                    // 取得设置提交目标，webresource和回发事件参数的值
                    string eventTarget = Request.Form["__EVENTTARGET"];

                    if (gvOrderList.PageNavigator.ID.Equals(eventTarget))
                    {
                        LoadOrderList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.LoadOrderList(1);
        }

        /// <summary>
        /// btnReset_Click
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            this.LoadOrderList(1);
        }

        /// <summary>
        /// 订单列表绑定数据后事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow)
            {
                return;
            }

            HiddenField autoId = (HiddenField)e.Row.FindControl("hidAutoId");
            LinkButton lbA = (LinkButton)e.Row.FindControl("lblDetail");
            // Clicking the detail link calls showDetailInfo in the browser with the row's hidden
            // auto id; return false keeps the link from posting back.
            lbA.OnClientClick = "showDetailInfo('" + autoId.Value + "');return false;";

        }

        /// <summary>
        /// 加载大区集合
        /// </summary>
        protected void LoadAreaList()
        {
            try
            {
                System.Collections.Generic.List<AreaParamsModel> list = null;
                // System managers get every area from the cache; other users get only the areas
                // for their own user id.
                if (UserInfo.UserType == UserType.SystemManager)
                {
                    list = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    list = AppUtil.GetAreaListFromCache(UserInfo.UserID);
                }
                ddlAreaList.DataSource = list;
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();
                // The placeholder is inserted after DataBind, because binding replaces the items.
                // Its value "-1" is not the empty string, so GetCondition still sends AreaId -1
                // when it is selected.
                ddlAreaList.Items.Insert(0, new ListItem("请选择场区", "-1"));
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法加载车场列表", err);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }

        /// <summary>
        /// 加载进出类型集合
        /// </summary>
        protected void LoadIOFlagList()
        {
            try
            {
                // Items are appended, not replaced, so calling this again would duplicate them; it
                // is called only on the first admin load. The empty placeholder value leaves
                // IOFlag unset, "1" is entry and "0" is exit.
                ddlIOFlag.Items.Add(new ListItem("请选择进出类型", ""));
                ddlIOFlag.Items.Add(new ListItem("进场", "1"));
                ddlIOFlag.Items.Add(new ListItem("出场", "0"));
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法加载进出类型列表", err);
                tordenia.Util.ClientScript.ShowMessage("无法加载进出类型列表");
            }
        }

        /// <summary>
        /// 重置搜索条件
        /// </summary>
        protected void ResetSearchConditions()
        {
            ddlAreaList.SelectedIndex = 0;
            // Both dates default to today, so a search right after a reset covers a single day.
            txtBeginDate.Text = (DateTime.Now).ToString("yyyy-MM-dd");
            txtEndDate.Text = txtBeginDate.Text;
            txtMobile.Text = "";
            txtUserName.Text = "";
            txtCardNo.Text = "";
            ddlIOFlag.SelectedIndex = 0;
        }

        /// <summary>
        /// 加载门禁进出记录列表
        /// </summary>

        protected void LoadOrderList(int newPageNo = 1)
        {

            // GetCondition runs before the try block, so exceptions it throws are not logged or
            // shown by the handler below.
            AcssInOutCondition conditionModel = GetCondition();

            try
            {
                CAToneAcssInOutWebService service = ObjectFactory.GetWebService<CAToneAcssInOutWebService>();
                // Requests page newPageNo with a fixed size of 10 rows. The returned Total goes to
                // the pager and List goes to the grid.
                ResResult res = service.GetList(conditionModel, 10, newPageNo);
                gvOrderList.PageNavigator.TotalRowCount = res.Total;
                gvOrderList.PageNavigator.PageNo = newPageNo;
                gvOrderList.PageNavigator.Url = "~/Park/AcssIODataSearch.aspx".ResolveUrl();
                gvOrderList.DataSource = res.List;
                gvOrderList.DataBind();
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法加载门禁进出记录列表", err);
                tordenia.Util.ClientScript.ShowMessage("无法加载门禁进出记录列表");
            }
        }

        /// <summary>
        /// 组装查询条件
        /// </summary>
        /// <returns></returns>
        protected AcssInOutCondition GetCondition()
        {
            AcssInOutCondition model = new AcssInOutCondition();
            // Only an empty selected value is skipped; the -1 placeholder is parsed and sent as
            // AreaId -1. With an unfilled list, as for non-admins, SelectedValue is empty and
            // AreaId keeps its default.
            if (ddlAreaList.SelectedValue != "")
            {
                model.AreaId = int.Parse(ddlAreaList.SelectedValue);
            }
            if (!string.IsNullOrEmpty(txtBeginDate.Text.Trim()))
            {
                // Both dates go through DateUtil.FromShort, which reads the same yyyy-MM-dd text
                // that ResetSearchConditions writes.
                model.BeginIODate = DateUtil.FromShort(txtBeginDate.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtEndDate.Text.Trim()))
            {
                model.EndIODate = DateUtil.FromShort(txtEndDate.Text.Trim());
            }
            // The text filters are always set after trimming, even when empty.
            model.UserName = txtUserName.Text.Trim();
            model.CardNo = txtCardNo.Text.Trim();
            model.Mobile = txtMobile.Text.Trim();

            if (ddlIOFlag.SelectedValue != "")
            {
                model.IOFlag = int.Parse(ddlIOFlag.SelectedValue);
            }
            return model;
        }
    }
}
