/*
 * Serves the business log-on page. On the first request it picks how the parking area is chosen:
 * when the "a" query value is present the area is fixed and its code is shown in a text box,
 * otherwise a drop-down is filled from the cached discount area list. It also works out where to
 * go after log-on. On a post back from the log-on button it sends the posted user ID, password and
 * chosen area ID to the business web service, saves the returned business settings through
 * UserUtil and redirects. The redirect target is worked out again on each request, from the page
 * state on the first request and from the posted redirectUrl field afterwards.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Businesses
{
    public class Login : Page
    {
        protected DropDownList ddlAreaList;
        protected TextBox txtAreaName;

        #region
        // Class Memebers
        protected bool ZznzEnableDiscount
        {
            get
            {
                try
                {
                    // A missing or non-boolean config value makes bool.Parse throw, and the catch
                    // turns that into false, so the plain Discount page is the default target.
                    return bool.Parse(Config.Get("zznz.enablediscount"));
                }
                catch
                {
                    return false;
                }
            }
        }

        public int ParkID
        {
            get
            {
                // An "a" query value takes priority over the user's default area; a non-numeric
                // value makes int.Parse throw a FormatException.
                if (!string.IsNullOrEmpty(Request.QueryString["a"]))
                {
                    return int.Parse(Request.QueryString["a"]);
                }
                else
                {
                    return UserUtil.GetDefaultAreaID();
                }
            }
        }

        public bool SpecPark
        {
            // True exactly when ParkID comes from the query string. That switches the page to the
            // fixed-area text box and makes LoginByForm use ParkID instead of the drop-down.
            get { return !string.IsNullOrEmpty(Request.QueryString["a"]); }
        }

        protected UserModel UserInfo { get; set; }

        private AreaParamsModel _areaParams = null;
        protected AreaParamsModel AreaParams
        {
            get
            {
                // Null also means not loaded yet, so a cache miss is looked up again on each read;
                // a found area is reused for the rest of the request.
                if (_areaParams == null)
                {
                    _areaParams = AppUtil.GetAreaFromCache(this.ParkID);
                }
                return _areaParams;
            }
        }

        protected string RedirectUrlOnLoginSuccess { get; set; }
        #endregion

        #region
        // Event Handler
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // UserInfo is only set here, so on post backs it stays null.
                this.UserInfo = UserUtil.GetUserInfo();
                
                if (SpecPark)
                {
                    this.ddlAreaList.Visible = false;
                    this.txtAreaName.Visible = true;
                    // With no cached area for ParkID the box is left empty instead of throwing.
                    this.txtAreaName.Text = (AreaParams == null) ? "" : AreaParams.AreaNo;
                }
                else
                {
                    this.ddlAreaList.Visible = true;
                    this.txtAreaName.Visible = false;
                    LoadAreaList();
                }

                // A previously saved page address takes priority over the discount page.
                if (!string.IsNullOrEmpty(PageBase.OldUrl))
                {
                    RedirectUrlOnLoginSuccess = PageBase.OldUrl;
                } 
                else
                {
                    // LoginByForm repeats this same choice when the posted redirect field comes
                    // back empty.
                    RedirectUrlOnLoginSuccess =
                        AppUtil.ResolveUrl(ZznzEnableDiscount ? "~/Businesses/ZznzDiscount.aspx" : "~/Businesses/Discount.aspx", 
                            null, false, true);
                }
            }
            else
            {
                // the form posts back to this page, with the link after the log-on in a field of its own
                RedirectUrlOnLoginSuccess = Request.Form["redirectUrl"];
                // Only a post back from the log-on button tries to log in; other post backs just
                // refresh the redirect target.
                if (Request.Form["btnLogin"] != null)
                {
                    LoginByForm(Request.Form["userId"], Request.Form["password"], "on".Equals(Request.Form["remember"]));
                }
            }
        }

        /// <summary>
        /// 以商户编号/密码登录所选车场，保存商户登录信息并跳转
        /// </summary>
        protected void LoginByForm(string userId, string password, bool rememberOnClient)
        {
            // Declared outside the try so that the chosen area can still be stored on the result
            // after the call.
            int parkId = 0;
            ResResult res;
            try
            {
                // A bad drop-down value or a service error ends up in the catch as error code 1,
                // so the check below handles it like a rejected log-on.
                parkId = SpecPark ? ParkID : int.Parse(ddlAreaList.SelectedValue);
                res = ObjectFactory.GetWebService<BusinessWebService>().Login(parkId, userId, password);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("商户【{0}】登录时出现错误", userId), ex);
                res = new ResResult(1, "登录请求失败");
            }

            // A zero code is not enough: Data must also be a BusinessSetModel. Otherwise the
            // message is shown, or the default text if ErrMsg is null, and the user stays on the
            // page.
            if (res.ErrCode != 0 || !(res.Data is BusinessSetModel))
            {
                tordenia.Util.ClientScript.ShowMessage(res.ErrMsg ?? "登录请求失败");
                return;
            }

            BusinessSetModel businessSet = (BusinessSetModel)res.Data;
            // The area ID is written onto the returned settings before saving, so the stored
            // log-on carries the area the user logged into.
            businessSet.ParkID = parkId;
            UserUtil.SaveLoginInfo(businessSet, rememberOnClient);
            Response.Redirect(string.IsNullOrEmpty(RedirectUrlOnLoginSuccess)
                ? AppUtil.ResolveUrl(ZznzEnableDiscount ? "~/Businesses/ZznzDiscount.aspx" : "~/Businesses/Discount.aspx", null, false, true)
                : RedirectUrlOnLoginSuccess);
        }

        protected void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> dataSource = null;
                dataSource = AppUtil.GetDiscountAreaListFromCache();
                ddlAreaList.DataSource = dataSource;
                // The area code is the visible text, and the area ID is the value posted back and
                // parsed by LoginByForm.
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();
                // With one entry or none the bound default selection is kept. With two or more,
                // the entry whose value equals ParkID is selected; a ParkID not in the list makes
                // the SelectedValue setter throw, and the catch below reports it.
                if (dataSource != null && dataSource.Count > 1)
                {
                    ddlAreaList.SelectedValue = ParkID.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("加载车场列表时出现错误", ex);
                tordenia.Util.ClientScript.ShowMessage("加载车场列表时出现错误");
            }
        }

        #endregion
    }
}
