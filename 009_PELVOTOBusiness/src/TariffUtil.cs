/*
 * Picks the display name of the tariff currency unit from the Parking/TariffCur setting and the
 * stored currency unit.
 */
using System.Data;
using PELVOTO.BLL;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Business.Models.Tariff;


namespace PELVOTO.Business
{
    public static class TariffUtil
    {
        public static string GetTariffCurUnitName()
        {
            string unit = null;
            PELVOTO.Entity.Sys_InfoSet tariffCur = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "TariffCur");
            DataSet dsUnit = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            // Needs at least one row in the first table, since Rows[0] throws otherwise, whichever
            // branch follows.
            string currencyUnit = dsUnit.Tables[0].Rows[0]["ItemValue"].ToString();
            // "1" with a non-empty unit uses that unit, with "yuan" translated through BasePage.T.
            // "2" gives 角, and anything else, including a missing setting, gives 分.
            if (tariffCur != null && tariffCur.ItemValue == "1" && !string.IsNullOrEmpty(currencyUnit))
            {
                switch (currencyUnit)
                {
                    case "yuan":
                        unit = BasePage.T("yuan");
                        break;
                    default:
                        unit = currencyUnit;
                        break;
                }
            }
            else if (tariffCur != null && tariffCur.ItemValue == "2")
            {
                unit = "角";
            }
            else
            {
                unit = "分";
            }
            return unit;
        }
    }
}
