/*
 * An ASP.NET user control base class that carries an OpenID and a mobile number as plain
 * per-instance values. Nothing here fills or checks them; pages or derived controls assign them.
 */
using Newtonsoft.Json;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;

namespace tordenia.WXServices
{
    public class WXUserControlBase : UserControl
    {
        private string _openId;
        public string OpenID
        {
            get
            {
                return _openId;
            }
            set
            {
                _openId = value;
            }
        }

        private string _mobile;
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }
    }
}
