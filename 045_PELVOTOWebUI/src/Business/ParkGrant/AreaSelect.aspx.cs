/*
 * Reads the GrantID request value on page load and exposes it through the GrantID property, which
 * stays 0 when the value is missing or blank.
 */
using System;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkGrant
{
    public class AreaSelect : PageBase
    {
        /// <summary>
        /// 授权停车场编号
        /// </summary>
        private int _grantID;
        /// <summary>
        /// 授权停车场编号
        /// </summary>
        public int GrantID { get { return _grantID; } set { _grantID = value; } }

        /// <summary>
        /// 页面加载Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request.Params["GrantID"];
            if (!string.IsNullOrWhiteSpace(id))
            {
                // int.Parse throws on non-numeric or out-of-range text, such as "12a".
                GrantID =int.Parse(id);
            }
        }
    }
}
