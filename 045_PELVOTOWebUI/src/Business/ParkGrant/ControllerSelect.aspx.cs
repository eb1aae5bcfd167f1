/*
 * Reads the GrantID request parameter on page load into the GrantID property, which otherwise
 * keeps its default of 0; a non-numeric value makes int.Parse throw.
 */
using System;
using System.Web;
using PELVOTO.BLL;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using Newtonsoft.Json;
using TordeNia.Common.Data;

namespace PELVOTO.WebUI.Business.ParkGrant
{
    public class ControllerSelect : PageBase
    {
        private int grantID;

        public int GrantID
        {
            get
            {
                return grantID;
            }
            set
            {
                grantID = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request.Params["GrantID"];
            // Blank or missing values are skipped, so only a present value is parsed.
            if (!string.IsNullOrWhiteSpace(id))
            {
                GrantID = int.Parse(id);
            }
            
        }
    }
}
