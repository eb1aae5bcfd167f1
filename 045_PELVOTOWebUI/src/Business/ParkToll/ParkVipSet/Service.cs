/*
 * Serves the VIP discount settings for parking as JSON. Gets lists every Park_VipSet row joined to
 * its discount, business and present-type name. Get and GetDiscounts supply a single record and
 * the list of discounts to choose from, and Save inserts or updates a Park_VipSet row. Get returns
 * an object holding AutoID 0 when no row matches, and Save treats AutoID 0 as a new record, so a
 * record loaded by Get can be saved straight back. Gets also rewrites unit and type labels after
 * the query, using system settings read once per call.
 */
using System;
using System.Linq;
using TordeNia.Web;
using TordeNia.Web.Result;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using PELVOTO.BLL;
using System.Data;

namespace PELVOTO.WebUI.Business.ParkToll.ParkVipSet
{
    public class Service : DefaultService
    {

        public ActionResult Gets()
        {
            // The inner join keeps only discounts that have a VIP row, while the left joins leave
            // BusinessName and PresentTypeName null when nothing matches. TariffCurrUnit depends
            // on PresentType: 1 takes the TariffCur setting ('1' gives 元, '2' gives 角, anything
            // else gives 分), 2 gives 分钟, and any other type gives an empty string.
            var sql = @"select B.AutoID,A.PresentType,A.DiscountID,A.DiscountName,A.MaxValue,isnull(A.DiscountRate,0) DiscountRate
	                    ,A.BusinessID,C.BusinessName,D.ItemName PresentTypeName,B.[Type],B.Name
                        ,(case A.PresentType when 1 then (select case ItemValue when '1' then '元' when '2' then '角' else '分' end from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur')
										     when 2 then '分钟'
										     else '' end) TariffCurrUnit
                    from Park_DiscountSet A
                    inner join Park_VipSet B on A.AutoID=B.DiscountAutoID
                    left join Park_BusinessSet C on A.BusinessID=C.BusinessID
					left join Sys_TypeList D on A.PresentType=D.ItemID and SysType='PresentType' and LangID=1
                ";
            var obj = Service.Query(sql);
            DataSet dsCu = Sys_InfoSet.Instance().GetCurrencyUnit();
            // Reads the first row of the first table, so the currency setting must exist; its
            // value picks the label in the switch below.
            string currencyCode = dsCu.Tables[0].Rows[0]["ItemValue"].ToString();
            PELVOTO.Entity.Sys_InfoSet lName = Sys_InfoSet.Instance().GetModelByItemName("System", "ControllerLanguage");
            foreach (var item in obj)
            {
                // The looked-up name replaces PresentTypeName only when it is non-empty, so an
                // empty result keeps the name from the query.
                var presentType = T.T(item.PresentTypeName);
                if (!string.IsNullOrEmpty(presentType))
                    item.PresentTypeName = presentType;
                if (!string.IsNullOrEmpty(currencyCode))
                {
                    //泰铢
                    if ((item.TariffCurrUnit == "元")&& lName.ItemValue=="1")
                    {
                        switch (currencyCode)
                        {
                            case "1":
                                item.TariffCurrUnit = "baht";
                                break;
                            case "2":
                                item.TariffCurrUnit = "RM";
                                break;
                            case "3":
                                item.TariffCurrUnit = "yuan";
                                break;
                            case "4":
                                item.TariffCurrUnit = "USD";
                                break;
                            case "5":
                                item.TariffCurrUnit = "peso";
                                break;
                            case "6":
                                item.TariffCurrUnit = "VND";
                                break;
                            case "7":
                                item.TariffCurrUnit = "Rupiah";
                                break;
                            case "8":
                                item.TariffCurrUnit = "S$";
                                break;
                            case "9":
                                item.TariffCurrUnit = "Euro";
                                break;
                            default:
                                break;
                        }
                        
                    }
                    //分钟
                    else if (item.TariffCurrUnit == "分钟" && lName.ItemValue == "1")
                    {
                        item.TariffCurrUnit = "minute";
                    }
                }
            }
            return new JsonResult() {Data=obj};
        }
        public ActionResult Get(int id)
        {            
            var sql = @"select A.AutoID,A.DiscountAutoID,A.[Type],A.Name
                    from Park_VipSet A
                    where A.AutoID={0}
                ";
            sql = string.Format(sql, id);
            var model = Service.Query(sql).FirstOrDefault();
            // When no row matches, an object holding only AutoID 0 is returned, which Save treats
            // as a new record.
            return new JsonResult() { Data = model==null ? new { AutoID = 0 } : model };
        }
        /// <summary>
        /// 获得优惠
        /// </summary>
        /// <returns></returns>
        public ActionResult GetDiscounts()
        {
            // BD joins the business and discount names with a dot into one label.
            var sql = @"select A.AutoID,A.DiscountName,B.BusinessName,B.BusinessName+'.'+A.DiscountName BD
                from Park_DiscountSet A
                left join Park_BusinessSet B on A.BusinessID=B.BusinessID";
            var obj = Service.Query(sql);
            return new JsonResult() { Data = obj };
        }
        /// <summary>
        /// 新建或修改
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {            
            // AutoID 0 marks a new record, so the creator and creation time are stamped onto the
            // payload before the insert.
            if (json.AutoID == 0)
            {
                //操作员
                json["COperID"] = base.OperID;
                //创建时间
                json["CDateTime"] = System.DateTime.Now;
                Service.Insert(json, fields: new[] { "AutoID" }, invert: true, table: "Park_VipSet");
            }
            else
            {
                var sql = @"select A.AutoID,A.DiscountAutoID,A.[Type],A.Name
                    from Park_VipSet A
                    where A.AutoID={0}
                ";
                sql = string.Format(sql, Convert.ToInt64(json.AutoID));
                var data = Service.Query(sql);
                // The update runs only when the row still exists; otherwise nothing is written,
                // yet the method still returns true below.
                if (data != null && data.Count() > 0)
                {
                    //修改人
                    json["LMOperID"] = base.OperID;
                    //修改时间
                    json["LMDateTime"] = System.DateTime.Now;
                    Service.Update(json, new[] { "AutoID" }, table: "Park_VipSet");
                }
            }
            return new JsonResult() { Data = true };
        }

    }
}
