/*
 * Lists users for an intercom administration rights search, one page at a time, through the user
 * web service and into a grid. LoadList builds the filter with GetCondition, limits it to the
 * current user for anyone other than a system administrator, and requests one page. Pager
 * postbacks are sent back into LoadList with the requested page number. GetUserTypeName and
 * GetIntercomRights turn row values into HTML text with one entry per area, separated by line
 * breaks.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;

namespace tordenia.CATone.Web.Intercom
{
    public class IntercomAdminRightSearch : PageBase
    {
        protected BreadcrumbNav breadcrumbNav;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected LinkButton btnSearch;
        protected HtmlGenericControl divRequestGroup;
        protected TordeniaGridView gvIntercomAdminRightList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.LoadList();
            }
            else
            {
                if (Request.Form.Count > 0)
                {
                    string eventTarget = Request.Form["__EVENTTARGET"];
                    if (this.gvIntercomAdminRightList.PageNavigator.ID.Equals(eventTarget))
                    {
                        this.LoadList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        /// <summary>
        /// Page numbers start at 1: the query skips (newPageNo - 1) * Config.MaxRowCountInPage
        /// rows, so with a page size of 20, page 3 starts at row 40.
        /// </summary>
        protected void LoadList(int newPageNo = 1)
        {
            this.gvIntercomAdminRightList.IsClearSelectedItems = true;
            try
            {
                CAToneUserWebService ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                ResResult res = null;

                UserConditionModel userRightCondition = this.GetCondition();
                DBQueryFormat dbQueryFormat = new DBQueryFormat((newPageNo - 1) * Config.MaxRowCountInPage, Config.MaxRowCountInPage);
                // For anyone who is not a system administrator, RequestUserID limits the search to
                // their own user ID.
                if (this.UserInfo.UserType != UserType.Admin_System)
                {
                    userRightCondition.RequestUserID = this.UserInfo.UserID;
                }

                res = ws.GetIntercomAdminList(userRightCondition, dbQueryFormat);
                if (res.ErrCode == 0)
                {
                    // The data key, total, current page and base URL are set only on success, so
                    // the navigator builds its page links from the latest good result.
                    this.gvIntercomAdminRightList.DataKeyNames = new string[] { "UserID" };
                    this.gvIntercomAdminRightList.PageNavigator.TotalRowCount = res.Total;
                    this.gvIntercomAdminRightList.PageNavigator.PageNo = newPageNo;
                    this.gvIntercomAdminRightList.PageNavigator.Url = AppUtil.ResolveUrl("~/Intercom/IntercomAdminRightSearch.aspx");

                    this.gvIntercomAdminRightList.DataSource = res.List;
                    this.gvIntercomAdminRightList.DataBind();
                }
                else
                {
                    // On a service error, the service's own message is both logged and shown to
                    // the user.
                    Logger.GetRoot().Error(res.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(res.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载对讲管理员列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载对讲管理员列表");
            }
        }

        protected void IntercomAdminRightList_RowCommand(object sender, GridViewRowEventArgs e)
        {
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.LoadList();
        }

        /// <summary>
        /// Accepts either a UserModel or a UserRelationModel; any other non-null object goes to the
        /// UserRelationModel branch.
        /// </summary>
        protected string GetUserTypeName(object obj)
        {
            if (obj == null)
                return "";

            string strUserTypeName = string.Empty;
            UserModel model = obj as UserModel;
            if (model != null)
            {
                // A user with no relations gets just their own type name.
                if (model.UserRelations == null || model.UserRelations.Length == 0)
                {
                    return strUserTypeName + UserUtil.GetUserTypeName(model.UserType);
                }

                try
                {
                    // Only the first relation per AreaID is shown. Relations (A, type1), (A,
                    // type2), (B, type1) give A's type1, then B's type1, joined by a comma and an
                    // HTML line break.
                    Hashtable ht = new Hashtable();
                    foreach (UserRelationModel item in model.UserRelations)
                    {
                        if (ht.Contains(item.AreaID))
                            continue;

                        ht.Add(item.AreaID, item.AreaID);
                        if (strUserTypeName != string.Empty)
                        {
                            strUserTypeName += ",<br/>";
                        }
                        // Each entry is the area name, the character 的, then the type name.
                        strUserTypeName += string.Format("{0}的{1}", item.AreaName, UserUtil.GetUserTypeName(item.UserType));
                    }
                }
                catch (Exception) { }
            }
            else
            {
                UserRelationModel relation = obj as UserRelationModel;
                strUserTypeName = string.Format("{0}的{1}", relation.AreaName, UserUtil.GetUserTypeName(relation.UserType));
            }

            return strUserTypeName;
        }

        /// <summary>
        /// Turns an int[] of area IDs into area names joined with ",&lt;br/&gt;". IDs whose name
        /// lookup is empty are skipped, and a value that is not an int[] yields an empty string.
        /// </summary>
        protected string GetIntercomRights(object obj)
        {
            if (obj == null)
                return "";

            string strRightAreaNO = string.Empty;
            int[] rightAreaIDs = obj as int[];
            if (rightAreaIDs != null)
            {
                try
                {
                    foreach (int item in rightAreaIDs)
                    {
                        string areaName = AppUtil.GetAreaName(item);
                        if (string.IsNullOrEmpty(areaName))
                            continue;

                        if (strRightAreaNO != string.Empty)
                        {
                            strRightAreaNO += ",<br/>";
                        }
                        strRightAreaNO += areaName;
                    }
                }
                catch (Exception) { }
            }

            return strRightAreaNO;
        }

        private UserConditionModel GetCondition()
        {
            UserConditionModel condition = new UserConditionModel();
            // The search always asks for NormalUser type accounts.
            condition.UserType = UserType.NormalUser;
            // A non-numeric user ID is ignored rather than rejected; a numeric one is written back
            // in normalized form, so " 042 " becomes "42".
            if (!string.IsNullOrEmpty(this.txtUserID.Text.Trim()))
            {
                int userID;
                if (int.TryParse(this.txtUserID.Text.Trim(), out userID))
                {
                    condition.UserID = userID;
                    this.txtUserID.Text = userID.ToString();
                }
            }

            if (!string.IsNullOrEmpty(this.txtUserName.Text.Trim()))
            {
                // The user name filter is applied only when it is non-blank, and it is trimmed.
                condition.UserName = this.txtUserName.Text.Trim();
            }

            return condition;
        }
    }
}
