/*
 * Shows a message and the user request behind it and decides which action buttons appear. On the
 * first load it hides the header for Android, iPhone and iPad, loads the message by msgid or
 * reqid, then loads the user relation using the message's SourceKey, then sets control visibility
 * in InitPage. A leave-message type is only marked read; other types show either the final result
 * or accept, reject or cancel buttons, depending on the message status and whether the current
 * user sent or received it. Load failures are logged and shown through ClientScript.ShowMessage,
 * leaving the properties null so InitPage does nothing.
 */
using System;
using System.Web.UI.HtmlControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Users
{
    public partial class AppUserRequestDetail : tordenia.CATone.Common.PageBase
    {
        /// <summary>
        /// Null until GetMsgInfo succeeds; InitPage returns at once while it is null.
        /// </summary>
        protected MsgModel MsgInfo { get; set; }

        /// <summary>
        /// Null until GetUserRelation succeeds; it is loaded only when a message was found.
        /// </summary>
        protected UserRelationModel UserRelation { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //窗口展示
                if (tordenia.Util.ClientSystem.Android == ClientSystem ||
                    tordenia.Util.ClientSystem.IPhone == ClientSystem ||
                    tordenia.Util.ClientSystem.IPad == ClientSystem
                   )
                {
                    ucPageHeader.Visible = false;
                }

                // Order matters: the relation lookup needs MsgInfo.SourceKey, and InitPage needs
                // MsgInfo, so the message is loaded first.
                GetMsgInfo();

                if (MsgInfo != null)
                    GetUserRelation();

                InitPage();
            }
        }

        private void GetMsgInfo()
        {
            try
            {
                CAToneMsgWebService service = tordenia.Util.ObjectFactory.GetWebService<CAToneMsgWebService>();
                ResResult res = null;

                // msgid wins when present; a non-numeric msgid throws in long.Parse and is caught
                // below. Without msgid, reqid is passed as it is, possibly null.
                if (!string.IsNullOrEmpty(Request.QueryString["msgid"]))
                {
                    res = service.GetMsg(long.Parse(Request.QueryString["msgid"]));
                }
                else
                {
                    res = service.GetMsgBySourceKey(Request.QueryString["reqid"]);
                }

                // ErrCode 0 with Data that is not a MsgModel still leaves MsgInfo null.
                if (res.ErrCode == 0)
                {
                    MsgInfo = res.Data as MsgModel;
                }
                else
                {
                    Logger.GetRoot().Error("邀请消息获取失败: " + res.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage("邀请消息获取失败: " + res.ErrMsg);
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("邀请消息获取失败", exp);
                tordenia.Util.ClientScript.ShowMessage("邀请消息获取失败");
            }
        }


        private void GetUserRelation()
        {
            try
            {
                CAToneUserWebService service = tordenia.Util.ObjectFactory.GetWebService<CAToneUserWebService>();
                // SourceKey must parse as a long; a failure is caught, logged and shown, leaving
                // UserRelation null.
                ResResult res = service.GetUserRequest(long.Parse(MsgInfo.SourceKey));

                if (res.ErrCode == 0)
                {
                    UserRelation = res.Data as UserRelationModel;
                }
                else
                {
                    Logger.GetRoot().Error("用户关系获取失败: " + res.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage("用户关系获取失败: " + res.ErrMsg);
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("用户关系获取失败", exp);
                tordenia.Util.ClientScript.ShowMessage("用户关系获取失败");
            }
        }


        private void InitPage()
        {
            if (MsgInfo == null)
                return;

            // A leave-message type only marks the message read and changes no controls; every
            // other type, including unlisted ones, goes to the default branch.
            switch (MsgInfo.MsgType)
            {
                //咨询-留言
                case CatMsgType.LeaveMessage:
                    {
                        //更新消息状态为已读
                        try
                        {
                            CAToneMsgWebService service = tordenia.Util.ObjectFactory.GetWebService<CAToneMsgWebService>();
                            // Failing to mark it read is only logged as a warning; the page still
                            // renders.
                            ResResult res = service.UpdateMsgStatus(MsgInfo.MsgID, CatMsgStatus.IsRead);

                            if (res.ErrCode != 0)
                            {
                                Logger.GetRoot().Warn("更新状态时出现错误: " + res.ErrMsg);
                            }
                        }
                        catch (Exception exp)
                        {
                            Logger.GetRoot().Warn("更新状态时出现错误", exp);
                        }

                    }
                    break;
                //好友请求-车场权限分享
                case CatMsgType.FriendRequest:
                case CatMsgType.CustomerServiceRequest:
                default:
                    {
                        //消息已处理 || 非我收到/请求消息 || 已处理过的消息
                        if (MsgInfo.Status == CatMsgStatus.IsRead ||
                            (MsgInfo.To == UserID && MsgInfo.SourceStatus == CatMsgSourceStatus.Accepted) ||
                            ((MsgInfo.To != UserID && MsgInfo.From != UserID) && MsgInfo.SourceStatus == CatMsgSourceStatus.Rejected)
                        )
                        {
                            pIfAccept.Visible = false;
                            btnOperResult.Visible = true;
                            btnOperResult.InnerText = UserUtil.GetMsgSourceStatusName(MsgInfo.SourceStatus);

                            btnAccept.Visible = false;
                            btnReject.Visible = false;
                            btnCancel.Visible = false;
                        }
                        else
                        {
                            btnOperResult.Visible = true;
                            // The result button is rendered but hidden with display:none, unlike
                            // Visible = false, which leaves a control out of the output entirely.
                            btnOperResult.Style.Add("display", "none");

                            //我发出的好友请求
                            if (MsgInfo.From == UserID)
                            {
                                pIfAccept.Visible = false;

                                btnAccept.Visible = false;
                                btnReject.Visible = false;
                                btnCancel.Visible = true;
                            }
                            else
                            {
                                pIfAccept.Visible = true;

                                btnAccept.Visible = true;
                                btnReject.Visible = true;
                                btnCancel.Visible = false;
                            }
                        }
                    }
                    break;
            }
        }
    }
}
