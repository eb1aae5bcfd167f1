/*
 * Page whose only logic chooses the park ID from the query string.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
namespace tordenia.CATone.Web.Park
{
    public class AlipayScanPay : PageBase
    {
        /// <summary>
        /// Parses query value "a" with int.Parse, so a non-numeric value throws; an absent or empty
        /// value falls back to the user's default area ID.
        /// </summary>
        public override int ParkID
        {
            get
            {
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
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
