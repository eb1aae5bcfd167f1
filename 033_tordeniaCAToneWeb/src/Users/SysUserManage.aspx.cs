/*
 * Serves a page, open only to users of type UserType.系统管理员, that lists users of that type from
 * CAToneUserWebService and lets the viewer enable, suspend or delete the rows ticked in
 * gvSysUserList. Page_Load turns away other user types, binds the list on the first request and
 * rebinds at a chosen page when the pager posts back. The three button handlers follow one
 * pattern: read the selected IDs, call the service once per ID, and join failures into a
 * semicolon-separated message. When that message is non-empty it is shown instead of a reload, so
 * only a run with no errors rebinds the grid through LoadSysUserList.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Users
{
    /// <summary>
    /// 系统用户管理
    /// </summary>
    public partial class SysUserManage : PageBase
    {
        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // The return only ends Page_Load; for any other user type the list is never loaded on
            // this request.
            if (UserInfo.UserType != UserType.系统管理员)
            {
                AppUtil.GotoDefaultPage();
                return;
            }

            if (!IsPostBack)
            {
                LoadSysUserList();
            }
            else
            {
                // The standard ASP.NET postback fields name the pager and carry the page number; a
                // target equal to the navigator's ID with argument "3" rebinds at page 3. The
                // argument must parse as an integer, because int.Parse throws otherwise and
                // nothing here catches it.
                if (Request.Form.Count > 0)
                {
                    string target = Request.Form["__EVENTTARGET"];
                    if (gvSysUserList.PageNavigator.ID.Equals(target))
                    {
                        LoadSysUserList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 加载系统用户列表
        /// </summary>
        /// <param name="newPageNo">请求页码</param>
        protected void LoadSysUserList(int newPageNo = 1)
        {
            gvSysUserList.IsClearSelectedItems = true;

            try
            {
                var ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                // The condition sets only UserType and sends no page number or size, so newPageNo
                // is given to the navigator's PageNo rather than to the service.
                UserConditionModel condition = new UserConditionModel();
                condition.UserType = UserType.系统管理员;
                ResResult resRes = ws.GetUserList(condition);

                if (resRes.ErrCode == 0)
                {
                    gvSysUserList.PageNavigator.PageNo = newPageNo;
                    gvSysUserList.PageNavigator.Url = AppUtil.ResolveUrl("~/Users/SysUserManage.aspx");
                    gvSysUserList.DataSource = resRes.List;
                    gvSysUserList.DataBind();
                }
                else
                {
                    // A nonzero ErrCode and a thrown exception are handled alike: logged, shown to
                    // the user, and the grid is left unbound for this request.
                    Logger.GetRoot().Error(resRes.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(resRes.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载系统用户列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载系统用户列表");
            }
        }

        /// <summary>
        /// 用户列表项绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AppUserList_RowCommand(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow)
                return;

            // UserID is compared as text, so the row whose ID renders as "10000" has its checkbox
            // disabled and cannot be ticked in the browser.
            if (DataBinder.Eval(e.Row.DataItem, "UserID").ToString() == "10000")
            {
                // The checkbox is found by an ID the grid builds from DataItemIndex, so this
                // lookup relies on the grid naming its checkboxes from that same index.
                TordeniaCheckBox cb = (TordeniaCheckBox)e.Row.FindControl(gvSysUserList.GetCheckBoxID(e.Row.DataItemIndex));
                cb.Enabled = false;
            }
        }

        /// <summary>
        /// 启用按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUse_Click(object sender, EventArgs e)
        {
            // Each selected value must be an integer string; int.Parse inside the loop throws
            // otherwise, and control goes to the catch below.
            string[] selIdList = gvSysUserList.GetSelectedValues();
            string errMsg = null;
            try
            {
                var ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                if (selIdList != null && selIdList.Length > 0)
                {
                    ResResult resRes;
                    UserModel info;
                    foreach (var sId in selIdList)
                    {
                        resRes = ws.GetUser(int.Parse(sId));

                        if (resRes.ErrCode != 0)
                        {
                            Logger.GetRoot().Error(resRes.ErrMsg);
                            // errMsg starts null and concatenation treats null as empty, so the
                            // first failure yields "msg;" and later failures append to it.
                            errMsg += resRes.ErrMsg + ";";
                        }
                        else
                        {
                            info = resRes.Data as UserModel;
                            if (info == null)
                            {
                                Logger.GetRoot().Error(sId + "用户已不存在");
                                errMsg += sId + "用户已不存在;";
                            }
                            else if (info.Status == UserStatus.待确认)
                            {
                                // Users still in UserStatus.待确认 are refused and reported instead
                                // of being switched to UserStatus.启用.
                                Logger.GetRoot().Error(sId + "用户待确认邮箱，不能启用");
                                errMsg += sId + "用户待确认邮箱，不能启用;";
                            }
                            else
                            {
                                // Only the status and audit fields of the fetched model change,
                                // and the updated model is sent to UpdateUser stamped with the
                                // current user's UserID.
                                info.Status = UserStatus.启用;
                                info.UpdateDate = DateTime.Now;
                                info.UpdateOperID = UserID;
                                var ret = ws.UpdateUser(info);
                                if (ret.ErrCode != 0)
                                {
                                    Logger.GetRoot().Error(sId + ":" + ret.ErrMsg);
                                    errMsg += sId + ":" + ret.ErrMsg + ";";
                                }
                            }
                        }
                    }
                }
                else
                {
                    errMsg = "请选择用户";
                }
            }
            catch (Exception ex)
            {
                // Assigning rather than appending drops any per-user messages gathered before the
                // exception; updates already made for earlier IDs stay applied.
                Logger.GetRoot().Error("无法启用用户", ex);
                errMsg = "无法启用用户: " + ex.Message;
            }

            // One failed user among several is enough to skip the reload.
            if (!string.IsNullOrEmpty(errMsg))
            {
                tordenia.Util.ClientScript.ShowMessage(errMsg);
                return;
            }

            LoadSysUserList();
        }

        /// <summary>
        /// 停用按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSuspend_Click(object sender, EventArgs e)
        {
            // Same flow as btnUse_Click, but it sets UserStatus.停用, and users in UserStatus.待确认
            // are refused here too.
            string[] selIdList = gvSysUserList.GetSelectedValues();
            string errMsg = null;
            try
            {
                var ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                if (selIdList != null && selIdList.Length > 0)
                {
                    ResResult resRes;
                    UserModel info;
                    foreach (var sId in selIdList)
                    {
                        resRes = ws.GetUser(int.Parse(sId));

                        if (resRes.ErrCode != 0)
                        {
                            Logger.GetRoot().Error(resRes.ErrMsg);
                            errMsg += resRes.ErrMsg + ";";
                        }
                        else
                        {
                            info = resRes.Data as UserModel;
                            if (info == null)
                            {
                                Logger.GetRoot().Error(sId + "用户已不存在");
                                errMsg += sId + "用户已不存在;";
                            }
                            else if (info.Status == UserStatus.待确认)
                            {
                                Logger.GetRoot().Error(sId + "用户待确认邮箱，不能停用");
                                errMsg += sId + "用户待确认邮箱，不能停用;";
                            }
                            else
                            {
                                info.Status = UserStatus.停用;
                                info.UpdateDate = DateTime.Now;
                                info.UpdateOperID = UserID;
                                var ret = ws.UpdateUser(info);
                                if (ret.ErrCode != 0)
                                {
                                    // Unlike the enable path, the update error is logged and shown
                                    // without the user ID in front of it.
                                    Logger.GetRoot().Error(ret.ErrMsg);
                                    errMsg += ret.ErrMsg + ";";
                                }
                            }
                        }
                    }
                }
                else
                {
                    errMsg = "请选择用户";
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法停用用户", ex);
                errMsg = "无法停用用户: " + ex.Message;
            }

            if (!string.IsNullOrEmpty(errMsg))
            {
                tordenia.Util.ClientScript.ShowMessage(errMsg);
                return;
            }

            LoadSysUserList();
        }

        /// <summary>
        /// 删除按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string[] selIdList = gvSysUserList.GetSelectedValues();
            string errMsg = null;
            try
            {
                var ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                if (selIdList != null && selIdList.Length > 0)
                {
                    ResResult resRes;
                    foreach (var sId in selIdList)
                    {
                        // No GetUser lookup or status check comes before deletion; each ID goes
                        // straight to DeleteUser, and only a nonzero ErrCode is reported.
                        resRes = ws.DeleteUser(int.Parse(sId));
                        if (resRes.ErrCode != 0)
                        {
                            Logger.GetRoot().Error(resRes.ErrMsg);
                            errMsg += resRes.ErrMsg + ";";
                        }
                    }
                }
                else
                {
                    errMsg = "请选择用户";
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法删除用户", ex);
                // As in the other handlers, this replaces any messages collected for earlier IDs,
                // and deletions already made for those IDs remain.
                errMsg = "无法删除用户: " + ex.Message;
            }

            if (!string.IsNullOrEmpty(errMsg))
            {
                tordenia.Util.ClientScript.ShowMessage(errMsg);
                return;
            }

            // The list is rebound at page 1 after a delete with no errors, whatever page was
            // showing before.
            LoadSysUserList();
        }

        #endregion
    }
}
