/*
 * Lists the signed-in user's comment records as server-built HTML. Page_Load branches first on the
 * "id" query value. Without one, on first load and for non-admin users, it calls
 * LoadSimpleCommentList. That method fetches records from the comment web service and maps each
 * record's type and status codes to labels and badge classes through the three lookup helpers. It
 * concatenates one list block per record into divCommentList, or shows divEmpty when nothing comes
 * back.
 */
namespace tordenia.CATone.Web.Comments
{
    using tordenia.CATone.Common;
    using tordenia.CATone.Web.Controls;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.Util;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI.HtmlControls;

    public class CommentSearch : PageBase
    {
        protected HtmlGenericControl divCommentList;
        protected NoRecord divEmpty;
        protected TordeniaToolbar ucPageHeader;

        /// <summary>
        /// Maps type codes to Chinese labels: 1 is complaint, 2 is repair request and 3 is
        /// suggestion; any other code yields an empty string.
        /// </summary>
        private string GetCommentTypeName(int typeId)
        {
            string str = "";
            if (typeId == 1)
            {
                return "投诉";
            }
            if (typeId == 2)
            {
                return "报修";
            }
            if (typeId == 3)
            {
                str = "建议";
            }
            return str;
        }

        /// <summary>
        /// Maps status codes to labels: 1 is not replied, 2 is replied and 3 is closed; any other
        /// code yields an empty string.
        /// </summary>
        private string GetStatusName(int status)
        {
            string str = "";
            if (status == 1)
            {
                return "未回复";
            }
            if (status == 2)
            {
                return "已回复";
            }
            if (status == 3)
            {
                str = "已关闭";
            }
            return str;
        }

        /// <summary>
        /// Returns the badge classes that match GetStatusName's codes, danger for 1 and success for
        /// 2, with a plain badge for 3; other codes get no class.
        /// </summary>
        private string GetStatusStyle(int status)
        {
            string str = "";
            if (status == 1)
            {
                return "am-badge am-badge-danger";
            }
            if (status == 2)
            {
                return "am-badge am-badge-success";
            }
            if (status == 3)
            {
                str = "am-badge";
            }
            return str;
        }

        private void LoadSimpleCommentList()
        {
            // Stays null when the service call throws, which sends the method to the empty-state
            // branch below.
            ResultData[] data = null;
            try
            {
                CommentService webService = ObjectFactory.GetWebService<CommentService>();
                ResResult commentListByUserId = webService.GetCommentListByUserId(base.UserID, 2);
                data = commentListByUserId.List;
            }
            catch (Exception exception)
            {
                // A failure is logged and reported to the client, but rendering continues and
                // shows the empty panel.
                Logger.GetRoot().Error("无法获取投诉维修记录列表", exception);
                tordenia.Util.ClientScript.ShowMessage("无法获取投诉维修记录列表");
            }
            string str = "";
            if ((data != null) && (data.Length > 0))
            {
                string loadingScript = string.Empty;
                string statusName = string.Empty;
                string commentTypeName = "";
                string statusStyle = "";
                foreach (ResultData item in data)
                {
                    // Every entry in the returned list is cast to CommentModel.
                    CommentModel model = (CommentModel) item;
                    statusName = this.GetStatusName(model.Status);
                    statusStyle = this.GetStatusStyle(model.Status);
                    commentTypeName = this.GetCommentTypeName(model.CommentType);
                    loadingScript = string.Format("processLoading.open(\"加载中...\");setTimeout(\"{0}\",200);", string.Format("showCommentInfo_click(\\\"{0}\\\")", model.AutoID));
                    DateTime time = Convert.ToDateTime(model.CDateTime);
                    str = str + string.Format("<div class='am-list am-list-flat am-list-flat-chip' onclick=\"showCommentInfo_click('{0}')\">", model.AutoID);
                    str = str + string.Format("<a href='javascript:void(0);' onclick=\"showCommentInfo_click('{0}')\" class='am-list-item' >", model.AutoID);
                    // The title is HTML-encoded before it goes into the markup.
                    str = str + string.Format("<div class='am-list-content'><div class='am-list-label am-text-truncate'>{0}</div></div></a>", HttpUtility.HtmlEncode(model.Title));
                    str = str + string.Format("<a href='javascript:void(0);' onclick=\"showCommentInfo_click('{0}')\" class='am-list-item' >", model.AutoID);
                    // Shows creation time as, for example, "yyyy-MM-dd HH:mm" with a 24-hour clock
                    // and no seconds.
                    str = str + string.Format("<div class='am-list-content'><span class='am-badge-extra'>{0}</span></div>", time.ToString("yyyy-MM-dd HH:mm"));
                    // Gives each badge the id commentId_<AutoID> and repeats the status label in a
                    // status attribute, so each row's badge can be addressed individually.
                    str = str + string.Format("<span id='commentId_{2}' status='{1}' class=\"{0}\">{1}</span></a>", new object[] { statusStyle, statusName, model.AutoID });
                    str = str + "</div>";
                }
                // The markup is assigned once after the loop, replacing any previous content.
                this.divCommentList.InnerHtml = str;
                this.divCommentList.Visible = true;
            }
            else
            {
                this.divEmpty.Visible = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-empty "id" skips list loading entirely, even on first load. Only the header is
            // hidden for WX or Ali clients, and this check also runs on postbacks.
            if (!string.IsNullOrEmpty(base.Request.QueryString["id"]))
            {
                if ((base.ClientSystem == ClientSystem.WX) || (base.ClientSystem == ClientSystem.Ali))
                {
                    this.ucPageHeader.Visible = false;
                }
            }
            else if (!base.IsPostBack)
            {
                if ((base.ClientSystem == ClientSystem.WX) || (base.ClientSystem == ClientSystem.Ali))
                {
                    this.ucPageHeader.ShowBottom = true;
                }
                // Admins get no list and no empty panel. For others the list container is made
                // visible before loading, so it remains visible, empty, even when divEmpty is also
                // shown.
                if (!AppUtil.IsAdmin)
                {
                    this.divCommentList.Visible = true;
                    this.LoadSimpleCommentList();
                }
            }
        }
    }
}
