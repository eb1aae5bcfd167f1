/*
 * Discount lookup page for a park. It resolves the park and QR code type from the query string and
 * loads the park's settings from cache. On first load it checks that the area is valid and
 * prepares the page for a third-party platform number "pno", including a verification code image.
 * The EnabledDiscount, EnterParkPayAfterParkDiscount and DiscountProvider properties expose area
 * settings and the platform number for page markup.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Park
{
    public partial class ParkDiscount : PageBase
    {
        #region 属性

        public override int ParkID
        {
            get
            {
                // Query parameter "a" overrides the base park ID. A non-numeric value makes
                // int.Parse throw.
                return String.IsNullOrEmpty(Request.QueryString["a"]) ? base.ParkID : int.Parse(Request.QueryString["a"]);
            }
        }

        /// <summary>
        /// 当前车场参数
        /// </summary>
        protected AreaParamsModel AreaParams
        {
            get
            {
                // Cached for the life of this page instance. If the cache returns null, the lookup
                // is repeated on each access.
                if (_areaParams == null)
                {
                    _areaParams = AppUtil.GetAreaFromCache(ParkID);
                }
                return _areaParams;
            }
        }

        /// <summary>
        /// 二维码类型
        /// </summary>
        protected QRCodeType CodeType
        {
            get
            {
                if (!string.IsNullOrEmpty(Request.QueryString["t"]))
                {
                    // Query parameter "t" is cast straight to QRCodeType. When it is absent, the
                    // type defaults to the merchant permanent QR code.
                    return (QRCodeType)int.Parse(Request.QueryString["t"]);
                }
                return QRCodeType.商家永久二维码;
            }
        }

        /// <summary>
        /// 是否启用优惠折扣
        /// </summary>
        protected bool EnabledDiscount
        {
            get
            {
                // && binds tighter than ||, so this is true when the area enables the business
                // fixed QR code or the code type is the shared third-party one. Otherwise it needs
                // an enabled third-party platform whose PlatformNo is "Privoro".
                if (AreaParams != null && AreaParams.EnableBusinessFixedQrcode
                   || CodeType == QRCodeType.云纵第三方平台分享二维码) return true;
                else return AreaParams != null && AreaParams.ThirdPlatform != null
                   && AreaParams.ThirdPlatform.IsEnabled && AreaParams.ThirdPlatform.PlatformNo == "Privoro";
            }
        }

        protected bool EnterParkPayAfterParkDiscount
        {
            get
            {
                return AreaParams != null && AreaParams.EnterParkPayAfterParkDiscount;
            }
        }

        protected string DiscountProvider
        {
            get
            {
                string discountProviderName = null;
                // PlatformNo is only set on the first GET, so on a postback this returns null.
                // Only "Privoro" maps to a provider name.
                if (!String.IsNullOrEmpty(PlatformNo))
                {
                    switch (PlatformNo)
                    {
                        case "Privoro":
                            discountProviderName = "酒店";
                            break;
                    }
                }
                return discountProviderName;

            } 
        }

        /// <summary>
        /// 第三方平台编号
        /// </summary>
        protected string PlatformNo { get; set; }

        #endregion

        #region 页面加载事件
        protected tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected System.Web.UI.WebControls.Image imgVerificationCodeImage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // All of these checks run only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                //检查是否为钱包签发，钱包签发时隐藏标题
                if (AppUtil.ClientSystem != ClientSystem.Cloud)
                {
                    ucPageHeader.Visible = false;
                }

                if (AreaParams == null)
                {
                    tordenia.Util.ClientScript.ShowMessage("无效的分区");
                    return;
                }
                //获取验证码
                if (!String.IsNullOrEmpty(Request.QueryString["pno"]))
                {
                    // This is the only place PlatformNo is assigned. Only "Privoro" changes the
                    // page title.
                    PlatformNo = Request.QueryString["pno"];
                    switch (PlatformNo)
                    {
                        case "Privoro":
                            Title = "酒店停车优惠查询";
                            ucPageHeader.Title = "酒店停车优惠查询";
                            break;
                    }
                    
                    try
                    {
                        // The verification code image is generated only when "pno" is given.
                        // Errors are logged, and the image is left unset.
                        imgVerificationCodeImage.ImageUrl = VerificationCodeManager.GetManager().GenerateVerificationCode();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("生成图形验证码时出现错误：", ex);
                    }
                }

                // Without a platform number, a merchant permanent QR code is rejected when the
                // area has not enabled business fixed QR codes.
                if (String.IsNullOrEmpty(PlatformNo)
                    && (CodeType == QRCodeType.商家永久二维码 &&
                       !AreaParams.EnableBusinessFixedQrcode))
                {
                    tordenia.Util.ClientScript.ShowMessage("未启用商家固定二维码");
                    return;
                }
            }
        }
        #endregion

        #region 私有成员
        private AreaParamsModel _areaParams = null;
        #endregion
    }
}
