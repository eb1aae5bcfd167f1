/*
 * Search page that, after base loading, sets flag to the text "true" or "false" from CanAccess
 * with the permission code that guards saving filters; test has an empty load.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ALROREN.Report.WebUI.Report
{
    public class SearchV2 : TordeNia.Web.BasePages.PageBase
    {
        public string flag;
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            flag = CanAccess("10030117") ? "true" : "false";
        }
    }

    public class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
