/*
 * Prepares the visitor-invitation page on the first request. It uses the area in the "a" query
 * value to decide whether visitor notices appear in two languages, and it passes the current user,
 * mobile number and park to the area selector. The client system then decides whether the selector
 * or a drop-down list is shown. For the service-hall client (Imobile), LoadAreaList fills the
 * drop-down with the areas this user may invite visitors into, filtered by each area's
 * VisitorRequestRight. Access is limited by the rights array assigned in the constructor.
 */
using System;
using System.Collections.Generic;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Guest
{
    /// <summary>
    /// 访客邀请
    /// </summary>
    public partial class GuestOrderAdd : PageBase
    {
        /// <summary>
        /// 是否同时使用中文和英文提示
        /// </summary>
        protected bool DoubleLang { get;set; }

        /// <summary>
        /// 已显示过友情提示
        /// </summary>
        protected bool HasShownVisitorNotice
        {
            get
            {
                // True only when the query value "c" is exactly "1"; a missing value compares
                // unequal and gives false.
                return "1".Equals(Request.QueryString["c"]);
            }
        }

        // 当前有权访问的权限
        private UserType[] CurrentAdminAccessRights = new UserType[] { UserType.SuperAdmin, UserType.CompanyAdmin, UserType.OutAreaAdmin, UserType.Owner, UserType.Lessee };

        /// <summary>
        /// 此构造方法中修改当前页面所需权限
        /// </summary>
        public GuestOrderAdd()
        {
            // Assigned in the constructor so the restricted rights are in place before any page
            // event runs; only these five user types are listed.
            AdminAccessRights = CurrentAdminAccessRights;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // TryParse overwrites this value, and the area lookup only happens inside its
                // success branch.
                int areaId = -1;
                if (!string.IsNullOrEmpty(Request.QueryString["a"]))
                {
                    // 如果从车场地址过来的话，按车场设置决定是否显示中英双语的友情提示
                    if (int.TryParse(Request.QueryString["a"], out areaId))
                    {
                        // DoubleLang stays false unless "a" parses as an integer and the cache
                        // returns an area for it.
                        AreaParamsModel area = AppUtil.GetAreaFromCache(areaId);
                        if (area != null)
                        {
                            DoubleLang = area.VisitorDoubleLang;
                        }
                    }
                }

                // The selector receives these values even on clients where it is hidden below.
                ucAreaSelector.UserID = UserID.ToString();
                ucAreaSelector.Mobile = Mobile;
                ucAreaSelector.ParkID = ParkID;

                // 服务大厅中不显示页面头部和分区选择器，使用分区下拉列表
                if (ClientSystem == ClientSystem.Imobile)
                {
                    Title = "访客邀请";
                    ucPageHeader.Visible = false;
                    ucAreaSelector.Visible = false;

                    // Only this client system fills the drop-down; on every other client the
                    // drop-down is hidden instead.
                    LoadAreaList();
                }
                else
                {
                    ddlAreaList.Visible = false;
                    breadcrumbNav.Visible = false;
                    if (ClientSystem == ClientSystem.Alipay || ClientSystem == ClientSystem.WX)
                    {
                        // 支付宝和微信上需要页脚导航栏
                        ucPageHeader.ShowBottom = true;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定当前人员的分区列表到下拉框中
        /// </summary>
        protected void LoadAreaList()
        {
            // Any failure while loading, including a nonzero ErrCode from the area service, lands
            // in the catch at the end, where it is logged and shown as a message and the drop-down
            // stays unbound.
            try
            {
                UserModel user = UserUtil.GetUserInfo();

                CAToneAreaWebService ws = ObjectFactory.GetWebService<CAToneAreaWebService>();
                ResResult result = null;

                List<ResultData> list = new List<ResultData>();

                // Owners and lessees get their areas from their own user relations rather than
                // from the area service; every other user type is handled in the else branch.
                if (user.UserType == UserType.Owner || user.UserType == UserType.Lessee) // 按当前用户绑定的进行控制
                {
                    CAToneUserWebService ws1 = ObjectFactory.GetWebService<CAToneUserWebService>();
                    result = ws1.GetMyAppUserList(user.UserID);

                    if (result.List != null && result.List.Length > 0)
                    {
                        foreach (UserRelationModel r in result.List)
                        {
                            // Relations of other user types are skipped, so the
                            // VisitorRequestRight test below only ever sees owner and lessee
                            // relations.
                            if (r.UserType != UserType.Owner && r.UserType != UserType.Lessee)
                                continue;

                            AreaParamsModel arModel = AppUtil.GetAreaFromCache(r.AreaID);
                            // An area is kept when VisitorRequestRight is 0, or 1 with an owner
                            // relation, or 2 with a lessee relation, or 3 with either; for example
                            // a lessee relation on an area with value 1 is dropped. The Contains
                            // check keeps out an area equal to one already added when the user has
                            // several relations.
                            if(arModel != null
                                && (arModel.VisitorRequestRight == 0
                                || (     arModel.VisitorRequestRight == 1 && r.UserType == UserType.Owner
                                    || arModel.VisitorRequestRight == 2 && r.UserType == UserType.Lessee
                                    || arModel.VisitorRequestRight == 3 && (r.UserType == UserType.Owner || r.UserType == UserType.Lessee)
                                    )
                                    )                                
                                && !list.Contains(arModel)
                                )
                            {
                                list.Add(arModel);
                            }
                        }
                    }
                }
                else
                {
                    // Super admins get every area and others get the areas linked to their user
                    // ID; in both cases a nonzero error code throws into the catch block.
                    if (user.UserType == UserType.SuperAdmin) // 超级管理员，所有的分区
                    {
                        result = ws.GetAllArea(string.Empty);
                    }
                    else
                    {
                        result = ws.GetAreaListByUserId(UserUtil.GetUserInfo().UserID); // 按当时用户权限进行控制                    
                    }

                    if (result.ErrCode != 0)
                        throw new Exception(result.ErrMsg);

                    if (result.List != null && result.List.Length > 0)
                    {
                        foreach (AreaParamsModel m in result.List)
                        {
                            // On this path only areas with VisitorRequestRight 0 are offered;
                            // values 1 to 3 are only honoured for owner and lessee relations
                            // above.
                            if (m.VisitorRequestRight == 0)
                            {
                                list.Add(m);
                            }
                        }
                    }
                }

                ddlAreaList.DataSource = list;
                // Each item shows the area's AreaNo and posts back its AreaID.
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();

                if (list.Count == 0)
                {
                    // The empty-valued prompt is only inserted when no area qualified, so a
                    // non-empty list starts with its first area selected.
                    ddlAreaList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择分区", ""));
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
