/*
 * Edit page for in and out parameters that, on every load, fills public properties from the system
 * info set: CurrencyUnit sets the currency unit and its per-hour label, then Page_Load reads the
 * customer code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.BLL;
using PELVOTO.Entity;
using System.Data;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;


namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    [Authorize("11021000")]
    public partial class InOutParamsEdit : PageBase
    {
        public string CurrencyUnitType { get; set; }
 
        public string CurrencyUnitPerHour { get; set; }

        public string CustonmCode { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {  
            CurrencyUnit();            
            DataSet ds = PELVOTO.BLL.Sys_InfoSet.Instance().GetCustomerCode();
            // An empty result table makes Rows[0] throw, which fails the page load.
            CustonmCode = ds.Tables[0].Rows[0]["ItemValue"].ToString();
        }  

        
        private void CurrencyUnit()
        {
           
            DataSet ds = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            var uni = ds.Tables[0].Rows[0]["ItemValue"].ToString();

            CurrencyUnitType = uni;
            CurrencyUnitPerHour = uni + "/Hour";//元/小时
        }
    }
}
