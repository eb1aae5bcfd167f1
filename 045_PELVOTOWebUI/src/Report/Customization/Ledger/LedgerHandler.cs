/*
 * Returns the fixed list of stage-type options for the ledger report as JSON key/value pairs.
 */
using PELVOTO.BLL;
using PELVOTO.WebUI.Base;
using System.Collections.Generic;
using System.Web;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Role.BLL;

namespace PELVOTO.WebUI.Report.Customization.Ledger
{
    public class LedgerHandler : DefaultService
    {
        public ActionResult GetStageTypes()
        {
            // Keys 0 to 6 are numeric codes and D and X are letter codes. The labels are not
            // passed through T, so they appear untranslated.
            List<KeyValuePair<string,string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("0","国0"));
            list.Add(new KeyValuePair<string, string>("1", "国1"));
            list.Add(new KeyValuePair<string, string>("2", "国2"));
            list.Add(new KeyValuePair<string, string>("3", "国3"));
            list.Add(new KeyValuePair<string, string>("4", "国4"));
            list.Add(new KeyValuePair<string, string>("5", "国5"));
            list.Add(new KeyValuePair<string, string>("6", "国6"));
            list.Add(new KeyValuePair<string, string>("D", "电动"));
            list.Add(new KeyValuePair<string, string>("X", "无排放阶段"));
            return new JsonResult { Data = list };
        }

    }
}
