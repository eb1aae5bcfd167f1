/*
 * An email-validation page. It reads userId and sign from the query, asks the user web service to
 * validate them, and exposes Status and StatusName for the markup. Status stays false unless the
 * service returns ErrCode 0, and every other path sets a StatusName with the failure prefix.
 */
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;

namespace tordenia.CATone.Web.Users
{
    public class ValidateEmail : System.Web.UI.Page
    {
        private bool _Status;
        private string _StatusName;

        protected bool Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
        protected string StatusName
        {
            get { return this._StatusName; }
            set { this._StatusName = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string userId = Request.QueryString["userId"];
            string sign = Request.QueryString["sign"];
            // If either value is missing, the page stops before any service call, with Status left
            // false.
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(sign))
            {
                StatusName = "失败：无效的参数";
                return;
            }

            try
            {

                var ds = ObjectFactory.GetWebService<CAToneUserWebService>();
                // A non-numeric userId makes int.Parse throw. The catch below turns that into a
                // failure that shows the exception message.
                ResResult resResult = ds.ValidateEmail(int.Parse(userId), sign);
                if (resResult.ErrCode == 0)
                {
                    StatusName = "成功";
                    Status = true;
                }
                else
                {
                    StatusName = "失败：" + resResult.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                // The user-facing text gets the exception message, while the log also records the
                // user ID and the full exception.
                this.StatusName = "失败：" + ex.Message;

                Logger.GetRoot().Error(string.Format("无法验证车安通用户【{0}】的邮箱", userId), ex);
            }
        }
    }
}
