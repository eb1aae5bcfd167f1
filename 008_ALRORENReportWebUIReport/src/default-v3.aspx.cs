/*
 * Report page code-behind that reads the request value Config into ConfigName for the markup. It
 * answers with HTTP 404 when that value is missing, empty or whitespace.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ALROREN.Report.Models;
using ALROREN.Report.Providers;
using ALROREN.Report.Handlers;


namespace ALROREN.Report.WebUI.Report
{
    public class DefaultV2 : TordeNia.Web.BasePages.PageBase
    {
        protected string ConfigName;

        protected void Page_Load(object sender, EventArgs e)
        {
            ConfigName = Request["Config"];
            if (string.IsNullOrWhiteSpace(ConfigName))
                throw new HttpException(404, "not found,required 'config' argument");
        }
    }
}
