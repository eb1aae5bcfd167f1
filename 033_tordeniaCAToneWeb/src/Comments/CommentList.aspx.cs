/*
 * A feedback list page for the signed-in user. A request with an id query value only hides the
 * toolbar on iPad and mobile clients; otherwise, on first load for non-admin users,
 * LoadCommentList fetches the user's comments from the comment web service and builds the list
 * markup as an HTML string. Each entry shows the encoded title, the creation time and a status
 * badge, whose text and CSS class come from GetStatusName and GetStatusStyle. An empty or failed
 * fetch shows the no-record control instead.
 */
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;

namespace tordenia.CATone.Web.Comments
{
    /// <summary>
    /// 意见反馈记录页面
    /// </summary>
    public class CommentList : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divCommentList;
        protected NoRecord divEmpty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // With an id in the query the list is never loaded on any request, postbacks included;
            // only header visibility is adjusted.
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                if (this.ClientSystem == ClientSystem.IPad || this.ClientSystem == ClientSystem.Mobile)
                {
                    ucPageHeader.Visible = false;
                }
            }
            else
            {
                if (!IsPostBack)
                {
                    if (this.ClientSystem == ClientSystem.IPad || this.ClientSystem == ClientSystem.Mobile)
                    {
                        ucPageHeader.ShowBottom = true;
                    }

                    if (AppUtil.IsAdmin)
                    {
                        //管理员看不到该菜单按钮
                    }
                    else
                    {
                        divCommentList.Visible = true;
                        LoadCommentList();
                    }
                }
            }

        }

        /// <summary>
        /// 加载意见反馈列表
        /// </summary>
        private void LoadCommentList()
        {
            ResultData[] list = null;
            try
            {
                CommentService ds = ObjectFactory.GetWebService<CommentService>();
                // Only the List of the result is used, and ErrCode is not read. A result without a
                // list therefore falls through to the empty view.
                ResResult resResult = ds.GetCommentListByUserId(this.UserID, 1);
                list = resResult.List;
            }
            catch (Exception ex)
            {
                // After a logged failure, list stays null, so the code below shows the empty view.
                Logger.GetRoot().Error("无法获取投诉维修记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法获取投诉维修记录列表");
            }
            string html = "";
            if (list != null && list.Length > 0)
            {
                string strClick = string.Empty;
                string statusName = string.Empty;
                string typeName = "";
                string bgColor = "";
                // The foreach casts each ResultData entry to CommentModel.
                foreach (CommentModel pItem in list)
                {
                    statusName = GetStatusName(pItem.Status);
                    bgColor = GetStatusStyle(pItem.Status);
                    typeName = GetCommentTypeName(pItem.CommentType);
                    strClick =string.Format("processLoading.open(\"加载中...\");setTimeout(\"{0}\",200);", string.Format("showCommentInfo_click(\\\"{0}\\\")", pItem.AutoID));
                    // CDateTime is converted with Convert.ToDateTime and later shown as yyyy-MM-dd
                    // HH:mm, a 24-hour clock without seconds.
                    DateTime _date = Convert.ToDateTime(pItem.CDateTime);
                    // The wrapper and both anchors all call showCommentInfo_click with the same
                    // AutoID, so a tap anywhere in the entry opens that comment.
                    html += string.Format("<div class='am-list am-list-flat am-list-flat-chip' onclick=\"showCommentInfo_click('{0}')\">", pItem.AutoID);
                    html += string.Format("<a href='javascript:void(0);' onclick=\"showCommentInfo_click('{0}')\" class='am-list-item' >", pItem.AutoID);
                    // The title is HTML-encoded before insertion, so any markup characters in it
                    // render as text.
                    html += string.Format("<div class='am-list-content'><div class='am-list-label am-text-truncate'>{0}</div></div></a>", Server.HtmlEncode(pItem.Title));
                    html += string.Format("<a href='javascript:void(0);' onclick=\"showCommentInfo_click('{0}')\" class='am-list-item' >", pItem.AutoID);
                    html += string.Format("<div class='am-list-content'><span class='am-badge-extra'>{0}</span></div>",
                        _date.ToString("yyyy-MM-dd HH:mm"));
                    // The badge carries an id of commentId_ plus the AutoID (for example
                    // commentId_42 for AutoID 42) and a status attribute equal to its label.
                    html += string.Format("<span id='commentId_{2}' status='{1}' class=\"{0}\">{1}</span></a>", bgColor, statusName, pItem.AutoID);
                    html += "</div>";
                }
                divCommentList.InnerHtml = html;
                divCommentList.Visible = true;
            }
            else
            {
                divEmpty.Visible = true;
            }
        }

        /// <summary>
        /// 获取状态名称
        /// </summary>
        private string GetStatusName(int status)
        {
            // Maps 1, 2 and 3 to not replied, replied and closed. Any other value gives an empty
            // label.
            string strStatusName = "";
            if (status == 1)
            {
                strStatusName = "未回复";
            }
            else if (status == 2)
            {
                strStatusName = "已回复";
            }
            else if (status ==3)
            {
                strStatusName = "已关闭";
            }
            return strStatusName;
        }

        private string GetStatusStyle(int status)
        {
            // Kept in step with GetStatusName: the danger style for not replied, success for
            // replied, a plain badge for closed, and an empty class for other codes.
            string statusStyle = "";
            if (status == 1)
            {
                statusStyle = "am-badge am-badge-danger";
            }
            else if (status == 2)
            {
                statusStyle = "am-badge am-badge-success";
            }
            else if (status == 3)
            {
                statusStyle = "am-badge";
            }
            return statusStyle;
        }

        /// <summary>
        /// 反馈类型
        /// </summary>
        private string GetCommentTypeName(int typeId)
        {
            // Maps type 1, 2 and 3 to complaint, repair request and suggestion. Any other value
            // gives an empty string.
            string strTypeName = "";
            if (typeId == 1)
            {
                strTypeName = "投诉";
            }
            else if (typeId == 2)
            {
                strTypeName = "报修";
            }
            else if (typeId == 3)
            {
                strTypeName = "建议";
            }
            return strTypeName;
        }
    }
}
