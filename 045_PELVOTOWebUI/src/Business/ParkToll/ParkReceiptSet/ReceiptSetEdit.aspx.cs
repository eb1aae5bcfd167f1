/*
 * Supplies the receipt-settings edit page with its tariff currency unit text, built once from
 * TariffUtil.GetTariffCurUnitName passed through T and then reused for the rest of the page
 * instance.
 */
using PELVOTO.Business;
using PELVOTO.WebUI.Base;
using System;

namespace PELVOTO.WebUI.Business.ParkToll.ParkReceiptSet
{
    public partial class ReceiptSetEdit : PageBase
    {
        protected string TariffCur
        {
            get
            {
                // The cache is checked with IsNullOrEmpty, so an empty result is computed again on
                // every later read.
                if (string.IsNullOrEmpty(_tariffCur))
                {
                    _tariffCur = T(TariffUtil.GetTariffCurUnitName());
                }
                return _tariffCur;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region 私有变量
        private string _tariffCur = null;
        #endregion
    }
}
