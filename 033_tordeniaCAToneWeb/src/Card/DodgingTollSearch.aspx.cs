/*
 * Code-behind for a search page that queries a dodging-toll web service and shows the matching
 * records in a paged grid. On a first admin request with no orderNo, Page_Load fills the area,
 * status and pay-type drop-downs, sets the criteria to today, and loads the list. A search, a
 * reset or a pager postback all end in LoadDodgingTollList. That method reads the form controls
 * through GetDodgingTollCondition into a DodgingTollModel, calls the service and binds result.List
 * to gvDodgingList.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using tordenia.Util;
using tordenia.CATone.Web;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Web.Card {
    public partial class DodgingTollSearch : PageBase {
        /// <summary>
        /// There are three branches. An orderNo query value only adjusts the header, on any
        /// request, and loads nothing. A first non-postback request does the setup. A later
        /// postback only handles the pager.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(Request.QueryString["orderNo"])) {
                if (ClientSystem == ClientSystem.Mobile || ClientSystem == ClientSystem.Carcard) {
                    ucPageHeader.Visible = false;
                }
            } else if (!IsPostBack) {
                if (ClientSystem == ClientSystem.Mobile || ClientSystem == ClientSystem.Carcard) {
                    ucPageHeader.ShowBottom = true;
                }
                // Only admins get the search panel and grid filled here; other users get no list
                // bound by this method.
                if (AppUtil.IsAdmin) {
                    ucPageHeader.Visible = false;

                    divOrderList.Visible = false;
                    divOrderList4Admin.Visible = true;

                    LoadAreaList();
                    LoadPayStatusList();
                    LoadPayTypeList();

                    // Set through Attributes rather than the ReadOnly property, so the browser
                    // blocks typing but the server still accepts the posted values that
                    // GetDodgingTollCondition parses.
                    txtInTimeStart.Attributes.Add("readonly", "true");
                    txtInTimeEnd.Attributes.Add("readonly", "true");
                    txtOutTimeStart.Attributes.Add("readonly", "true");
                    txtOutTimeEnd.Attributes.Add("readonly", "true");

                    // Must run after the three Load calls, because it selects by index 0 and by
                    // value "-2", which need the items to exist already.
                    ResetSearchConditions();
                    LoadDodgingTollList();
                }
            } else {
                //分页控件
                if (Request.Form.Count > 0) {
                    // A pager postback is recognised by __EVENTTARGET matching the navigator's ID.
                    // __EVENTARGUMENT carries the page number. A non-numeric argument throws here,
                    // outside any try.
                    string eventTargetStr = Request.Form["__EVENTTARGET"];
                    if (AppUtil.IsAdmin && gvDodgingList.PageNavigator.ID.Equals(eventTargetStr)) {
                        LoadDodgingTollList(Int32.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        /// <summary>
        /// 支付方式绑定
        /// </summary>
        protected void LoadPayTypeList() {
            try {
                // The empty-valued first item is mapped to PayType 0 by GetDodgingTollCondition.
                ddlPayType.Items.Add(new ListItem("请选择支付方式", ""));

                // Each value is the enum's numeric string from ToString("D"), which
                // GetDodgingTollCondition parses with Int32.Parse and casts back to PayType.
                ddlPayType.Items.Add(new ListItem("微信支付", PayType.微信支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("支付宝支付", PayType.支付宝支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("微信支付P", PayType.微信支付WxPayPublic.ToString("D")));
                ddlPayType.Items.Add(new ListItem("支付宝支付P", PayType.支付宝支付AliPayPublic.ToString("D")));
                ddlPayType.Items.Add(new ListItem("主扫支付P", PayType.微信主动扫描支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行龙支付", PayType.建设银行支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行微信支付", PayType.建行微信支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行支付宝支付", PayType.建行支付宝支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行银联支付", PayType.建行银联支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("银联在线支付", PayType.银联在线.ToString("D")));
                ddlPayType.Items.Add(new ListItem("银联全民付", PayType.银联全民付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("农业银行主扫支付", PayType.农业银行.ToString("D")));
                ddlPayType.Items.Add(new ListItem("杭州银行主扫支付", PayType.杭州银行.ToString("D")));
                ddlPayType.Items.Add(new ListItem("交通银行主扫支付", PayType.交通银行.ToString("D")));
                ddlPayType.Items.Add(new ListItem("招商银行支付", PayType.交通银行.ToString("D")));
                ddlPayType.Items.Add(new ListItem("威富通支付", PayType.威富通.ToString("D")));
                ddlPayType.Items.Add(new ListItem("通联支付", PayType.通联支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("招商银行聚合支付", PayType.招商银行聚合支付.ToString("D")));
                ddlPayType.Items.Add(new ListItem("工商银行聚合支付", PayType.工商银行聚合支付.ToString("D")));

            } catch (Exception ex) {
                // On failure the error is logged and shown to the client, and any items added
                // before the exception stay in the list.
                Logger.GetRoot().Error("无法加载支付方式", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载支付方式");
            }
        }

        #region 搜索
        /// <summary>
        /// 搜索
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e) {
            // Uses the default page 1, so every new search starts from the first page.
            LoadDodgingTollList();
        }
        /// <summary>
        /// 重置搜索
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e) {
            // Clears the criteria back to today's defaults, then re-queries from page 1.
            ResetSearchConditions();
            LoadDodgingTollList();
        }
        #endregion

        protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e) {
            if (e.Row.RowType == DataControlRowType.DataRow) {
            }
        }

        #region 加载各种列表
        /// <summary>
        /// 车场列表绑定
        /// </summary>
        protected void LoadAreaList() {
            try {
                List<AreaParamsModel> list = null;
                // Users of the owner type get the whole cached area list. Every other user gets
                // the list for their own UserID. A failed cast to UserBase lands in the catch
                // below.
                if (((UserBase)UserInfo).UserType == UserType.车主) {
                    list = AppUtil.GetAreaListFromCache();
                } else {
                    list = AppUtil.GetAreaListFromCache(((UserBase)UserInfo).UserID);
                }

                ddlAreaList.DataSource = list;
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();

                // The placeholder is added only when there is not exactly one area. With one area,
                // ResetSearchConditions' SelectedIndex 0 selects that area, so its AreaID is sent.
                // With three areas, index 0 is the placeholder and -1 is sent. A null list binds
                // no items and still gets the placeholder.
                if (list == null || list.Count != 1) {
                    ddlAreaList.Items.Insert(0, new ListItem("请选择车场", ""));
                }

            } catch (Exception ex) {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }
        /// <summary>
        /// 追缴状态绑定
        /// </summary>
        protected void LoadPayStatusList() {
            try {
                // The empty placeholder and the "-2" item produce the same PayStatus of -2 in
                // GetDodgingTollCondition.
                ddlPayStatusList.Items.Add(new ListItem("请选择状态", ""));

                ddlPayStatusList.Items.Add(new ListItem("全部", "-2"));
                ddlPayStatusList.Items.Add(new ListItem("关闭,不再追缴", "-1"));
                ddlPayStatusList.Items.Add(new ListItem("未支付", "0"));
                ddlPayStatusList.Items.Add(new ListItem("已支付", "1"));

                ddlPayStatusList.SelectedValue = "-2";
            } catch (Exception ex) {
                Logger.GetRoot().Error("无法加载追缴状态列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载追缴状态列表");
            }
        }
        #endregion

        /// <summary>
        /// 重置搜索条件
        /// </summary>
        protected void ResetSearchConditions() {
            txtLicensePlate.Text = "";
            ddlAreaList.SelectedIndex = 0;
            // Both the in-time and out-time ranges default to a single day, today. Each end box
            // copies its start box.
            txtInTimeStart.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtInTimeEnd.Text = txtInTimeStart.Text;
            txtOutTimeStart.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtOutTimeEnd.Text = txtOutTimeStart.Text;
            ddlPayStatusList.SelectedValue = "-2";
            ddlPayType.SelectedIndex = 0;
        }
        /// <summary>
        /// 绑定追缴列表
        /// </summary>
        /// <param name="newPageNo">新的页码数，默认为1</param>
        protected void LoadDodgingTollList(int newPageNo = 1) {
            // Built outside the try, so a parse error in a date or drop-down value is not caught
            // here.
            DodgingTollModel dodgingTollCondition = GetDodgingTollCondition();

            try {
                CAToneDodgingTollWebService dodgingTollService = ObjectFactory.GetWebService<CAToneDodgingTollWebService>();
                ResResult result = dodgingTollService.GetDodgingTolls(dodgingTollCondition);

                // The service receives only the filter. The requested page number and the
                // navigator's link URL are set on the grid before result.List is bound.
                gvDodgingList.PageNavigator.PageNo = newPageNo;
                gvDodgingList.PageNavigator.Url = AppUtil.ResolveUrl("~/Card/DodgingTollSearch.aspx");

                gvDodgingList.DataSource = result.List;
                gvDodgingList.DataBind();

            } catch (Exception ex) {
                // Failures are only logged, with no message shown, and the grid keeps whatever it
                // last displayed.
                Logger.GetRoot().Error("无法加载缴费记录列表", ex);
            }
        }
        /// <summary>
        /// 获取追缴列表搜索条件
        /// </summary>
        protected DodgingTollModel GetDodgingTollCondition() {
            DodgingTollModel dodgingTollCondition = new DodgingTollModel();
            dodgingTollCondition.LicensePlate = txtLicensePlate.Text.Trim();
            // Start dates are parsed as short dates. End dates get " 23:59:59" appended and are
            // parsed as long dates, so the end day is covered up to its last second.
            if (!string.IsNullOrEmpty(txtInTimeStart.Text.Trim())) {
                dodgingTollCondition.InTimeStart = Util.DateUtil.FromShort(txtInTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtInTimeEnd.Text.Trim())) {
                dodgingTollCondition.InTimeEnd = Util.DateUtil.FromLong(txtInTimeEnd.Text.Trim() + " 23:59:59");
            }
            if (!string.IsNullOrEmpty(txtOutTimeStart.Text.Trim())) {
                dodgingTollCondition.OutTimeStart = Util.DateUtil.FromShort(txtOutTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtOutTimeEnd.Text.Trim())) {
                dodgingTollCondition.OutTimeEnd = Util.DateUtil.FromLong(txtOutTimeEnd.Text.Trim() + " 23:59:59");
            }
            // No area selected sends AreaID -1.
            if (ddlAreaList.SelectedValue != "") {
                dodgingTollCondition.AreaID = Int32.Parse(ddlAreaList.SelectedValue);
            }else{
                dodgingTollCondition.AreaID = -1;
            }

            // No status selected sends -2, the same value as the "全部" item.
            if (ddlPayStatusList.SelectedValue != "")
            {
                dodgingTollCondition.PayStatus = Int32.Parse(ddlPayStatusList.SelectedValue);
            }else{
                dodgingTollCondition.PayStatus = -2;
            }
            // No pay type selected sends PayType 0.
            if (ddlPayType.SelectedValue != "")
            {
                dodgingTollCondition.PayType = (PayType)Int32.Parse(ddlPayType.SelectedValue);
            }else{
                dodgingTollCondition.PayType = 0;
            }

            return dodgingTollCondition;
        }
    }
}
