/*
 * Lists cards for the admin view. On first load it fills the park list, sets a one-year issue-date
 * range, loads page one and marks the offline statistics as viewed. Search and reset reload from
 * page one, and a pager postback is found by matching __EVENTTARGET to the pager's ID, then the
 * page number in __EVENTARGUMENT is loaded. Each load builds a condition from the search boxes and
 * asks the card web service for one page of the selected park.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.Util;

namespace tordenia.CATone.Web.Card
{
    public partial class CardList : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ClientSystem == ClientSystem.WX || ClientSystem== ClientSystem.ALIPAY)
                {
                    this.ucPageHeader.ShowBottom = true;
                }

                // The list is set up only for admins, and the order matters: the park list must be
                // bound and the search fields reset before LoadList reads the selected park and
                // dates.
                if (AppUtil.IsAdmin)
                {
                    this.ucPageHeader.Visible = false;

                    this.divPageList.Visible = false;
                    this.divPageList4Admin.Visible = true;
                    this.LoadAreaList();
                    // The readonly attribute stops typing into the date boxes, while their values
                    // still post back.
                    this.txtChargeTimeStart.Attributes.Add("readonly", "true");
                    this.txtChargeTimeEnd.Attributes.Add("readonly", "true");
                    this.ResetSearchConditions();
                    this.LoadList();

                    this.MarkViewedTotalCount();
                }
            }
            else
            {
                if (Request.Form.Count > 0)
                {
                    string __EVENTTARGET = Request.Form["__EVENTTARGET"];

                    // A pager click posts the pager's ID as the event target and the page number
                    // as the argument; a non-numeric argument makes int.Parse throw here.
                    if (this.gvPageList.PageNavigator.ID.Equals(__EVENTTARGET))
                    {
                        this.LoadList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        private void LoadList(int newPageNo = 1)
        {
            var condition = GetCardConditionModelCondition();

            try
            {
                var webService = ObjectFactory.GetWebService<CAToneCardWebService>();
                // Rows skipped are (page − 1) × MaxRowCount, so page 3 with 10 rows per page skips
                // 20 and takes 10. The park ID is parsed from the drop-down, so an empty park list
                // makes int.Parse throw into the catch.
                var result = webService.GetCardList(int.Parse(this.ddlAreaList.SelectedValue), condition, new DBQueryFormat((newPageNo - 1) * gvPageList.PageNavigator.MaxRowCount, gvPageList.PageNavigator.MaxRowCount));
                // A non-zero ErrCode is logged and shown, and the grid keeps its previous
                // contents.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(result.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(result.ErrMsg);
                    return;
                }
                // The pager is updated only after a successful call, with the page shown and the
                // total row count returned by the service.
                this.gvPageList.PageNavigator.MaxRowCount = 10;
                this.gvPageList.PageNavigator.PageNo = newPageNo;
                this.gvPageList.PageNavigator.TotalRowCount = result.Total;
                this.gvPageList.PageNavigator.Url = AppUtil.ResolveUrl("~/Card/CardList.aspx");

                this.gvPageList.DataSource = result.List;
                this.gvPageList.DataBind();

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载卡资料列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载卡资料列表");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.LoadList();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            this.LoadList();
        }

        protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        protected void List_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Del")
                {

                }
            }
            catch (Exception ex)
            {
                tordenia.Util.ClientScript.ShowMessage("操作失败");
                Logger.GetRoot().Error("操作云端场内车记录失败：", ex);
            }
        }


        /// <summary>
        /// 加载车场列表
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> areaList = null;
                // OS users see every cached park; other users see only the parks cached for their
                // user ID.
                if (this.UserInfo.UserType == UserType.OS)
                {
                    areaList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    areaList = AppUtil.GetAreaListFromCache(UserInfo.UserID);
                }
                this.ddlAreaList.DataSource = areaList;
                // Parks are shown by AreaNo and posted back as AreaID, which LoadList parses as
                // the park ID.
                this.ddlAreaList.DataTextField = "AreaNo";
                this.ddlAreaList.DataValueField = "AreaID";
                this.ddlAreaList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }

        public string GetStateName(object o)
        {
            //0：空白  
            //1：停用(冻结)
            //2：黑名单
            //3：正常 
            //4：挂失 
            //5：延期 
            //6：注销 
            //7：启用(解冻) 
            //8：解挂
            //9：删除
            string result = "";
            // The state code is matched as trimmed text, so the number 3 and the string "3" map to
            // the same name; codes outside 0 to 9 return an empty string.
            switch (o.ToString().Trim()) 
            {
                case "0":
                    result = "空白";
                    break;
                case "1":
                    result = "停用(冻结)";
                    break;
                case "2":
                    result = "黑名单";
                    break;
                case "3":
                    result = "正常";
                    break;
                case "4":
                    result = "挂失";
                    break;
                case "5":
                    result = "延期";
                    break;
                case "6":
                    result = "注销";
                    break;
                case "7":
                    result = "启用(解冻)";
                    break;
                case "8":
                    result = "解挂";
                    break;
                case "9":
                    result = "删除";
                    break;
            }
            return result;
        }

        /// <summary>
        ///标识统计信息已查看
        /// </summary>
        private void MarkViewedTotalCount()
        {
            try
            {
                CAToneTotalInfoWebService webService = ObjectFactory.GetWebService<CAToneTotalInfoWebService>();

                // OS users mark the offline statistics for all parks by passing null. BS users
                // mark the business variant for their own park IDs, and nothing is sent when they
                // have no parks.
                if (UserInfo.UserType == UserType.OS)
                {
                    webService.MarkViewedTotalInfo(null, TotalInfoType.UnknownExitInOffline);

                }
                else if (UserInfo.UserType == UserType.BS)
                {
                    List<AreaParamsModel> areaList = AppUtil.GetAreaListFromCache(UserInfo.UserID);

                    if (areaList != null && areaList.Count > 0)
                    {
                        List<int> areaIDs = new List<int>();
                        foreach (AreaParamsModel area in areaList)
                        {
                            areaIDs.Add(area.AreaID);
                        }
                        webService.MarkViewedTotalInfo(areaIDs.ToArray(), TotalInfoType.UnknownExitInOfflineForBusiness);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the list still shows.
                Logger.GetRoot().Error("标识统计信息失败", ex);
            }
        }

        protected CardConditionModel GetCardConditionModelCondition() 
        {
            CardConditionModel condition = new CardConditionModel();
            condition.CardCode = this.txtSearchNo.Text.Trim();
            // The start date is parsed as a short date; the end date gets 23:59:59 appended so
            // that cards issued at any time on the end day are included.
            if (!string.IsNullOrEmpty(this.txtChargeTimeStart.Text.Trim()))
            {
                condition.IssueDateStart = DateUtil.FromShort(this.txtChargeTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtChargeTimeEnd.Text.Trim()))
            {
                condition.IssueDateEnd = DateUtil.FromLong(this.txtChargeTimeEnd.Text.Trim() + " 23:59:59");
            }
            return condition;
        }

        private void ResetSearchConditions()
        {
            this.txtSearchNo.Text = "";
            // Resets to the first park and to a window running from one year ago to today.
            this.ddlAreaList.SelectedIndex = 0;
            this.txtChargeTimeStart.Text = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            this.txtChargeTimeEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }

        public string JointArg(object areaId, object cardInId)
        {
            try
            {
                // Joins the two values as "areaId,cardInId"; a null argument throws inside the try
                // and yields an empty string.
                return areaId.ToString() + "," + cardInId.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }


    }

}
