/*
 * Page code-behind that, on every request including postbacks, fills public fields with date
 * defaults and with three values read from Sys_InfoSet by section and item name. Only a first load
 * decides OnlyOne, which flags a user tied to exactly one company.
 */
using System;


using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function;
using MELTERIA.Unity;
using MELTERIA.BLL;
using MELTERIA.Entity;
namespace MELTERIA.WebUI.CardCommonManage
{
    public partial class PubCardInfoRewrite : BasePage
    {
        public int ICPort = 0;

        public string StartDateTime = "";
        public string ExpiryDate = "";

        public int OnlyOne = 0;

        public string NormalChargeCarType = "0", OutnumberChargeCarType = "0";
        

        private string _multiGrant;
        protected string MultiGrant
        {
            get { return _multiGrant; }
            set { _multiGrant = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            StartDateTime = dt.ToString("yyyy-MM-dd");
            // The time is a literal in the format string, so loading on any day gives the very end
            // of the next day as the expiry.
            ExpiryDate = dt.AddDays(1).ToString("yyyy-MM-dd 23:59:59");

            // Each setting row must exist, since ItemValue is read straight off the returned
            // model.
            NormalChargeCarType  = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking","NormalChargeCarType").ItemValue;
            OutnumberChargeCarType = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "OutnumberChargeCarType").ItemValue;
          
            MultiGrant = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "MultiGrant").ItemValue;
            if (!Page.IsPostBack)
            {
                // A CompanyIDStr of "12" has no comma and sets OnlyOne to 1, while "12,15" leaves
                // it at its default 0, as does any postback.
                if (!string.IsNullOrEmpty(pageMember.CompanyIDStr)
                    && !pageMember.CompanyIDStr.Contains(','))
                {
                    OnlyOne = 1;
                }
            } 
        }
        

        

       
        
    }
}
