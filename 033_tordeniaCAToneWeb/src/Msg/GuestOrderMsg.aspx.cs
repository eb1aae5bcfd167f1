/*
 * Admin page that lists guest and visitor registration messages. Rows can be filtered by the areas
 * chosen in an organization tree, a date range and an approval status. The constructor limits
 * access to five user types. Every request sets up the tree with the current user and a view mode
 * that depends on whether organizations are enabled. First load fills the status list, defaults
 * both dates to today, and loads page 1. Navigator postbacks load other pages, and the search and
 * reset buttons reload page 1. Public helpers turn raw row values into status text, action text, a
 * detail link and the cell value. On bad input they return an empty or default string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Msg
{
    /// <summary>
    /// 游客车辆登记
    /// </summary>
    public class GuestOrderMsg : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divOrderList;
        protected HtmlGenericControl divOrderList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlStatus;
        protected OrganizationTree organizationTree;
        protected TextBox txtChargeTimeStart;
        protected TextBox txtChargeTimeEnd;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected LinkButton btnExport;
        protected Label lblAmount;
        protected TordeniaGridView gvOrderList;
        protected NoRecord divEmpty;

        /// <summary>
        /// These are the user types allowed on this page: super admin, park manager, park staff,
        /// platform administrator and platform salesman.
        /// </summary>
        private UserType[] CurrentAdminAccessRights = new UserType[]
        {
            UserType.AdminSuper,
            UserType.ParkManager,
            UserType.ParkStaff,
            UserType.PlatformAdministrators,
            UserType.PlatformSalesman
        };

        public GuestOrderMsg()
            : base()
        {
            // Replaces the base page's AdminAccessRights with this page's list.
            this.AdminAccessRights = this.CurrentAdminAccessRights;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This setup runs on every request, postbacks included, so the tree has its user and
            // view mode before its selection is read in LoadList.
            this.organizationTree.UserInfo = this.UserInfo;
            if (AppUtil.EnableOrganization)
            {
                this.organizationTree.ViewMode = OrganizationTreeViewMode.MultSelectArea;
            }
            else
            {
                this.organizationTree.ViewMode = OrganizationTreeViewMode.OnlyAreaList;
            }
            if (!IsPostBack)
            {
                if (ClientSystem == ClientSystem.Mobile || ClientSystem == ClientSystem.Touch)
                {
                    this.ucPageHeader.ShowBottom = true;
                }
                if (AppUtil.IsAdmin)
                {
                    this.ucPageHeader.Visible = false;
                    this.divOrderList.Visible = false;
                    this.divOrderList4Admin.Visible = true;

                    // With organizations disabled, the tree is filled as a plain area list. With
                    // them enabled it relies on its multi-select view mode.
                    if (!AppUtil.EnableOrganization)
                    {
                        organizationTree.LoadAreaList();
                    }

                    LoadStatusType();
                    this.txtChargeTimeStart.Attributes.Add("readonly", "true");
                    this.txtChargeTimeEnd.Attributes.Add("readonly", "true");

                    ResetSearchConditions();
                    LoadList();
                }
            }
            else if (Request.Form.Count > 0)
            {
                string eventTarget = Request.Form["__EVENTTARGET"];
                if (this.gvOrderList.PageNavigator.ID.Equals(eventTarget))
                {
                    // The navigator's event argument is parsed as the page number. A non-numeric
                    // value throws outside any catch.
                    int newPageNo = Int32.Parse(Request.Form["__EVENTARGUMENT"]);
                    LoadList(newPageNo);
                }
            }
        }

        /// <summary>
        /// 加载游客车辆审批记录列表（分页）
        /// </summary>
        private void LoadList(int newPageNo = 1)
        {
            // Only the two dates are checked. An empty area selection is passed to the service as
            // it is.
            if (!CheckCondition())
            {
                return;

            }
            try
            {

                // The offset is (page - 1) times rows per page. For example, page 2 at 10 rows per
                // page gives offset 10, count 10.
                DBQueryFormat queryFormat = new DBQueryFormat((newPageNo - 1) * this.gvOrderList.PageNavigator.MaxRowCount, this.gvOrderList.PageNavigator.MaxRowCount);

                string chargeTimeStart = this.txtChargeTimeStart.Text.Trim() + " 00:00:00";
                string chargeTimeEnd = this.txtChargeTimeEnd.Text.Trim() + " 23:59:59";

                MsgModel MsgModel = new MsgModel();

                // Both guest and visitor messages are requested, as their enum integer values
                // joined by a comma.
                MsgModel.MsgTypes = String.Format("{0},{1}", (int)CatMsgType.GuestReport, (int)CatMsgType.VisitorReport);
                // Areas are filtered through AreaIDs, taken from the tree's selected value, with
                // AreaID fixed at -1.
                MsgModel.AreaID = -1;
                MsgModel.AreaIDs = this.organizationTree.SelectedValue;
                // Each date plus its time suffix covers whole days. A date string that does not
                // convert throws and is caught below.
                MsgModel.ChargeTimeStart = Convert.ToDateTime(chargeTimeStart);
                MsgModel.ChargeTimeEnd = Convert.ToDateTime(chargeTimeEnd);
                // The empty first status item means "no filter" (None). Any other item holds the
                // enum's integer value as text, which Enum.Parse accepts.
                if (this.ddlStatus.SelectedValue == "")
                {
                    MsgModel.SourceStatus = CatMsgSourceStatus.None;
                }
                else
                {
                    string strSourceStatus = this.ddlStatus.SelectedValue;
                    MsgModel.SourceStatus = (CatMsgSourceStatus)Enum.Parse(typeof(CatMsgSourceStatus), strSourceStatus);
                }
                CAToneMsgWebService msgService = ObjectFactory.GetWebService<CAToneMsgWebService>();
                // Unlike the other lists, ErrCode is not checked here. Only List and Total are
                // used.
                ResResult result = msgService.SearchMsgList(this.UserID, MsgModel, queryFormat);

                if (result.List != null && result.List.Length > 0)
                {
                    btnExport.Visible = true;
                }
                else {
                    btnExport.Visible = false;
                }
                this.gvOrderList.PageNavigator.PageNo = newPageNo;
                this.gvOrderList.PageNavigator.TotalRowCount = result.Total;
                // The page links keep the "om=nav-guest" query value.
                this.gvOrderList.PageNavigator.Url = AppUtil.ResolveUrl("~/Msg/GuestOrderMsg.aspx", "om=nav-guest");
                this.gvOrderList.DataSource = result.List;
                this.gvOrderList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载访客登记记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载访客登记记录列表");
            }
        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadList();
        }

        /// <summary>
        /// 重置按钮单击事件
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            ResetSearchConditions();
            LoadList();
        }

        #region 数据绑定
        protected void List_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        /// <summary>
        /// 行点击事件
        /// </summary>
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
                Logger.GetRoot().Error("操作失败：", ex);
            }
        }
        #endregion

        /// <summary>
        /// 状态名称
        /// </summary>
        public String StatusToStr(object objStatus)
        {
            string strStatus = "";
            try
            {
                // The value is converted to int first. A null object becomes 0, and text that is
                // not a number throws and yields "".
                CatMsgSourceStatus status = (CatMsgSourceStatus)Convert.ToInt32(objStatus);
                if (status == CatMsgSourceStatus.Pending)
                {
                    // Only Pending, approved and refuse get a name. Any other status gives an
                    // empty string.
                    strStatus = "未审批";
                }
                else if (status == CatMsgSourceStatus.approved)
                {
                    strStatus = "审批通过";
                }
                else if (status == CatMsgSourceStatus.refuse)
                {
                    strStatus = "审批拒绝";
                }

            }
            catch (Exception ex)
            {
                strStatus = "";
            }

            return strStatus;
        }

        #region private methods
        /// <summary>
        /// 加载状态类型
        /// </summary>
        private void LoadStatusType()
        {
            // The empty value means all statuses. Index 1 (Pending) is the default selection.
            this.ddlStatus.Items.Add(new ListItem("请选择审批状态", ""));
            this.ddlStatus.Items.Add(new ListItem("未审批", ((Int32)CatMsgSourceStatus.Pending).ToString()));
            this.ddlStatus.Items.Add(new ListItem("审批通过", ((Int32)CatMsgSourceStatus.approved).ToString()));
            this.ddlStatus.Items.Add(new ListItem("审批拒绝", ((Int32)CatMsgSourceStatus.refuse).ToString()));
            this.ddlStatus.SelectedIndex = 1;
        }

        /// <summary>
        /// 检查查询条件
        /// </summary>
        private bool CheckCondition()
        {
            // Both date checks run, so each empty date shows its own message.
            bool result = true;
            if (string.IsNullOrEmpty(this.txtChargeTimeStart.Text.Trim()))
            {
                tordenia.Util.ClientScript.ShowMessage("请选择入场时间开始范围");
                result = false;
            }
            if (string.IsNullOrEmpty(this.txtChargeTimeEnd.Text.Trim()))
            {
                tordenia.Util.ClientScript.ShowMessage("请选择入场时间结束范围");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 重置搜索条件
        /// </summary>
        private void ResetSearchConditions()
        {
            this.btnExport.Visible = false;
            this.organizationTree.ClearValue();
            // Reset clears the tree selection, selects Pending and sets both dates to today, so
            // the default search is today's pending messages.
            this.ddlStatus.SelectedIndex = 1;
            this.txtChargeTimeStart.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.txtChargeTimeEnd.Text = this.txtChargeTimeStart.Text;
        }
        /// <summary>
        /// 获取访客、游客详情地址
        /// </summary>
        public string GetInfoUrl(object msgType, object msgId, object objStatus)
        {
            string url = "";
            try
            {
                // Builds a javascript: link that passes the MsgSearch URL and the integer status
                // to onMsgInfo_Click. For type value T, id 5 and status 0 it gives
                // javascript:onMsgInfo_Click("…?om=nav-guest&msgType=T&msgid=5",0). Any conversion
                // failure returns "".
                CatMsgType type = (CatMsgType)Enum.ToObject(typeof(CatMsgType), msgType);
                string infoUrl = AppUtil.ResolveUrl("~/Msg/MsgSearch.aspx", "om=nav-guest&msgType=" + ((int)type).ToString("D") + "&msgid=" + msgId);
                int status = Convert.ToInt32(objStatus);
                url = "javascript:onMsgInfo_Click(\"" + infoUrl + "\"," + status + ")";
            }
            catch (Exception ex)
            {
                url = "";
            }
            return url;
        }

        /// <summary>
        /// 获取操作名称
        /// </summary>
        public String GetOpStr(object objStatus)
        {
            // Pending rows get the approve action; any other status, or a value that fails to
            // convert, keeps "详情".
            string strOp = "详情";
            try
            {
                CatMsgSourceStatus status = (CatMsgSourceStatus)Convert.ToInt32(objStatus);
                if (status == CatMsgSourceStatus.Pending)
                {
                    strOp = "审批";
                }
            }
            catch (Exception ex)
            {
            }
            return strOp;
        }

        /// <summary>
        /// 加载单元格value(访客车牌和游客手机)
        /// </summary>
        public String LoadValue(object msgType, object visitorValue, object guestValue)
        {
            string strValue = "";
            try
            {
                // A VisitorReport message shows visitorValue. Every other type shows guestValue. A
                // null value or a type that fails to convert gives "".
                CatMsgType type = (CatMsgType)Convert.ToInt32(msgType);
                if (type == CatMsgType.VisitorReport)
                {
                    if (visitorValue != null)
                    {
                        strValue = visitorValue.ToString();
                    }
                }
                else
                {
                    if (guestValue != null)
                    {
                        strValue = guestValue.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                strValue = "";
            }
            return strValue;
        }
        #endregion
    }
}
