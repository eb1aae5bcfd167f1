/*
 * Serves JSON endpoints for card-reader pages: one reads a parking setting, one returns
 * serial-port settings for a host, and one parses a raw reader package into a card ID before
 * looking up its data.
 */
using System.Linq;
using System.Web;
using TordeNia.Web.Result;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service : CardReaderHandler
    {
        /// <summary>
        /// 读取是否开启充值可充入月租费配置
        /// </summary>
        public ActionResult GetValueToMonthHaveDeposit()
        {
            string strSql = "select ItemValue from sys_infoset where systype='Parking' and ItemName='MonthHaveDeposit'";
            // The stored ItemValue string is returned as-is, so the client must interpret its
            // value.
            string value = this.Service.GetSingle<string>(strSql);
            return new JsonResult { Data = value };
        }

        //查询读卡器串口
        public ActionResult GetComs(string hostName)
        {
            object data = GetSettings(hostName);
            return new JsonResult { Data = data };
        }

        //查询卡信息
        public ActionResult GetCardInfo(string package, int type)
        {
            // The type argument selects how the package is parsed, and only the resulting card ID
            // reaches GetData.
            string cardId = ParseCardID(package, type);
            object data = GetData(cardId);
            return new JsonResult { Data = data };
        }

    }
}
