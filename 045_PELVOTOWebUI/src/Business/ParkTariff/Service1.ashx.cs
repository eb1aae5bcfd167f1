/*
 * Returns the fee modes of the feeSettings configuration section as JSON, pairing each mode's key
 * as id with its Name passed through T.T.
 */
using System.Web;
using System.Configuration;
using System.Linq;
using PELVOTO.Business.Models.Tariff;
using PELVOTO.Business.Models.Tariff.Configuration;
namespace PELVOTO.WebUI.Business.ParkTariff
{
    /// <summary>
    /// Service1 的摘要说明
    /// </summary>
    public class Service1 : TordeNia.Web.Handlers.DefaultHandler
    {
        public TordeNia.Web.Result.ActionResult GetFeeModes()
        {
            var section = ConfigurationManager.GetSection("feeSettings") as FeeSettingSection;
            // Select is lazy, so these pairs are built only when the result's Data is enumerated.
            var data = section.FeeModes.Select(i => new { id = i.Key, name = T.T(i.Name) });
            return new TordeNia.Web.Result.JsonResult { Data = data };
        }
    }
}
