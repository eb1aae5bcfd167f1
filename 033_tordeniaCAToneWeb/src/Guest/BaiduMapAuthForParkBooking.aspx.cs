/*
 * Finishes a Baidu authorization for a parking booking and forwards the booked order to the Baidu
 * map service. After the base checks pass, ValidateData takes an order number out of the auth
 * state and loads that parked-type booking order into BookingOrder; it throws on a malformed state
 * or on a service error. Page_Load then combines that order with OpenID and pushes it using the
 * area's Baidu partner ID and secret. Any failure sends the request to the error page with its
 * message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.os.CATone;
using tordenia.os.CATone.Baidu;
using tordenia.CATone.Web.Baidu;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Web.Guest
{
    public class BaiduMapAuthForParkBooking : BaiduPageBase
    {
        /// <summary>
        /// The redirect URI handed to the base authorization flow comes from AuthCallback.
        /// </summary>
        protected override string RedirectUri
        {
            get
            {
                return AuthCallback.GetRedirectUri();
            }
        }

        /// <summary>
        /// ValidateData fills this and Page_Load reads it; it stays null if ValidateData did not
        /// complete.
        /// </summary>
        protected BookingOrderModel BookingOrder { get; set; }

        protected override bool ValidateData()
        {
            if (!base.ValidateData())
            {
                return false;
            }

            ResResult res = null;
            // The auth state must hold at least three dash-separated fields, and the third must
            // not be empty; otherwise the request is rejected with an exception.
            string[] fields = this.AuthState.Split(new char[] { '-' });
            if (fields.Length < 3 || fields[2] == "")
            {
                throw new Exception("参数无效");
            }

            // The order number is everything after the second dash, so any dashes inside it
            // survive. For the state "a-b-X-Y", fields[0] and fields[1] each have length 1, so the
            // substring starts at 1+1+1+1 = 4 and yields "X-Y".
            string orderNo = this.AuthState.Substring(fields[0].Length + 1 + fields[1].Length + 1);
            try
            {
                CAToneBookingWebService ws = ObjectFactory.GetWebService<CAToneBookingWebService>();
                res = ws.GetBookingOrder(this.AreaParams.AreaID, BookingOrderType.Parked, orderNo);
            }
            catch (Exception ex)
            {
                // A failed service call is logged with the caller's IP and the request URL, then
                // replaced by a generic exception.
                Logger.GetRoot().Error(string.Format("{0} - 获取停车预约订单时出现错误：{1}", HttpHelper.GetIpAddress(), this.Request.Url.OriginalString), ex);
                throw new Exception("无法获取停车预约订单");
            }

            // A service-side error is rethrown with the service's own message.
            if (res.ErrCode != 0)
            {
                throw new Exception(res.ErrMsg);
            }

            this.BookingOrder = res.Data as BookingOrderModel;
            return true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Booking data is paired with the OpenID taken from the authorization flow.
                BaiduBookingOrder order = new BaiduBookingOrder(this.BookingOrder.AreaID.ToString()
                     , this.BookingOrder.OrderNo
                     , this.BookingOrder.Credential
                     , this.BookingOrder.BookingPersonTel
                     , this.OpenID
                     , this.BookingOrder.CreateDate
                     , this.BookingOrder.StartTime
                     , this.BookingOrder.EndTime);

                tordenia.os.CATone.Baidu.BaiduMapService ws = ObjectFactory.GetService<tordenia.os.CATone.Baidu.BaiduMapService>();
                tordenia.os.Util.ResResult res = ws.PushParkBookingOrder(this.AreaParams.BaiduConfig.BaiduPartnerID
                     , this.AreaParams.BaiduConfig.BaiduPartnerSecret
                     , order);
                // A push rejected by the Baidu service shows its error message on the error page,
                // with the form not preserved.
                if (res.ErrCode != 0)
                {
                    Server.Transfer("~/error.aspx?msg=" + HttpHelper.UrlEncode(res.ErrMsg), false);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0} - 获取百度授权用户信息时出现错误：{1}", HttpHelper.GetIpAddress(), this.Request.Url.OriginalString), ex);
                Server.Transfer("~/error.aspx?msg=" + HttpHelper.UrlEncode(ex.Message), false);
            }
        }
    }
}
