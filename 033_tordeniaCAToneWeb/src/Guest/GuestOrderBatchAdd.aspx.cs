/*
 * Prepares the batch guest order page. The constructor limits access to five user types, and the
 * first load reads an optional area ID from the "a" query parameter to set DoubleLang, then fills
 * the area drop-down. Personnel and Group users get areas from their relations, filtered by each
 * area's VisitorRequestRight. Other users get areas from the area service where
 * VisitorRequestRight is 0. Any exception while building the list is logged and shown as a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Guest
{
    public class GuestOrderBatchAdd : PageBase
    {
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlAreaList;

        /// <summary>
        /// Assigned to AdminAccessRights in the constructor, so the list is in place before
        /// Page_Load runs.
        /// </summary>
        private UserType[] CurrentAdminAccessRights = new UserType[] {  UserType.SystemAdmin,UserType.SpecAdmin, UserType.GroupLeader, UserType.Group, UserType.Personnel };
        public GuestOrderBatchAdd()
        {
            this.AdminAccessRights = CurrentAdminAccessRights;
        }
        protected bool DoubleLang { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // DoubleLang stays false when the parameter is missing, not a number, or names an
                // area the cache does not return.
                int areaId = -1;
                if (!string.IsNullOrEmpty(Request.QueryString["a"]))
                {
                    if (int.TryParse(Request.QueryString["a"], out areaId))
                    {
                        AreaParamsModel area = AppUtil.GetAreaFromCache(areaId);
                        if (area != null)
                        {
                            DoubleLang = area.VisitorDoubleLang;
                        }
                    }
                }
                this.LoadAreaList();
            }
        }
        protected void LoadAreaList()
        {
            try
            {
                UserModel userInfo = UserUtil.GetUserInfo();
                CAToneAreaWebService areaWebService = ObjectFactory.GetWebService<CAToneAreaWebService>();
                ResResult resResult = null;
                List<ResultData> areaList = new List<ResultData>();

                //如果是个人，则加载个人可用的区域列表
                if (userInfo.UserType == UserType.Personnel || userInfo.UserType == UserType.Group)
                {
                    // Relations of the current user are fetched; only whether List has entries is
                    // checked on this path.
                    CAToneUserWebService userWebService = ObjectFactory.GetWebService<CAToneUserWebService>();
                    resResult = userWebService.GetMyAppUserList(userInfo.UserID);
                    if (resResult.List != null && resResult.List.Length > 0)
                    {
                        foreach (UserRelationModel myManager in resResult.List)
                        {
                            //非群组或个人，不处理
                            if (myManager.UserType != UserType.Group && myManager.UserType != UserType.Personnel)
                            {
                                continue;
                            }
                            // Area settings come from the cache by the relation's AreaID; a null
                            // result skips the relation.
                            AreaParamsModel areaInfo = AppUtil.GetAreaFromCache(myManager.AreaID);
                            // VisitorRequestRight decides which relation types may request: 0 any,
                            // 1 Group only, 2 Personnel only, 3 Group or Personnel. For example, a
                            // Personnel relation on an area with value 1 is skipped. The Contains
                            // check skips an area already present by List equality.
                            if (areaInfo != null && (areaInfo.VisitorRequestRight == 0 || (areaInfo.VisitorRequestRight == 1 && myManager.UserType == UserType.Group) ||
                                areaInfo.VisitorRequestRight == 2 && myManager.UserType == UserType.Personnel || (areaInfo.VisitorRequestRight == 3 && (myManager.UserType == UserType.Group || myManager.UserType == UserType.Personnel)))
                                && !areaList.Contains(areaInfo))
                            {
                                areaList.Add(areaInfo);
                            }
                        }
                    }
                }
                else
                {
                    // SystemAdmin gets every area; any other non-personnel type gets the areas
                    // tied to its user ID.
                    if (userInfo.UserType == UserType.SystemAdmin)
                    {
                        resResult = areaWebService.GetAllArea(string.Empty);
                    }
                    else
                    {
                        resResult = areaWebService.GetAreaListByUserId(UserUtil.GetUserInfo().UserID);
                    }
                    if (resResult.ErrCode != 0)
                    {
                        // A non-zero ErrCode is thrown so the catch below logs it and shows the
                        // load-failure message.
                        throw new Exception(resResult.ErrMsg);
                    }
                    if (resResult.List != null && resResult.List.Length > 0)
                    {
                        foreach (AreaParamsModel areaInfo in resResult.List)
                        {
                            // On this path only areas with VisitorRequestRight 0 are offered.
                            if (areaInfo.VisitorRequestRight == 0)
                            {
                                areaList.Add(areaInfo);
                            }
                        }
                    }
                }
                // Items show AreaNo and submit AreaID.
                this.ddlAreaList.DataSource = areaList;
                this.ddlAreaList.DataTextField = "AreaNo";
                this.ddlAreaList.DataValueField = "AreaID";
                this.ddlAreaList.DataBind();
                // The placeholder with an empty value is inserted only when no area qualifies;
                // otherwise the list starts with the first area.
                if (areaList.Count == 0)
                {
                    this.ddlAreaList.Items.Insert(0, new ListItem("请选择分区", ""));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载分区列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载分区列表");
            }
        }
    }
}
