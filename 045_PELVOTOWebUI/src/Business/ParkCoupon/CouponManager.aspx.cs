/*
 * Reads the SysPrintDiscountBarcode parking setting on every load and exposes it to the page
 * markup as a public flag.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkCoupon
{
    public partial class CouponManager : PageBase
    {
        public bool SysPrintDiscountBarcode = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            string sql_select = "select ItemValue from Sys_InfoSet where  SysType = 'Parking' and ItemName = 'SysPrintDiscountBarcode'";
            string barcodeValue = Service.GetSingle<string>(sql_select);
            // The flag is true only when the stored value is exactly "0". "1", any other text or a
            // null result all give false.
            SysPrintDiscountBarcode = barcodeValue == "0" ? true : false;
        }
    }
}
