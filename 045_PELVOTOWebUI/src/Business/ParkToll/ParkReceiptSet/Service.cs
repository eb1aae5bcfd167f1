/*
 * Serves JSON for receipt-threshold settings tied to parking discounts: listing them with
 * discount, business and unit details, fetching one by key, listing selectable discounts, and
 * saving one. Gets runs one joined query, then rewrites each row's type name through T.T. For one
 * controller language setting, it also swaps the tariff unit for an English label picked by the
 * currency setting. Get and Save run the same single-row lookup, and Get's AutoID of 0 for a
 * missing row matches Save's rule that AutoID 0 means insert.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using TordeNia.Web.Result;
using TordeNia.Web.Handlers;
using TordeNia.Common.Data;
using PELVOTO.WebUI.Base;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkToll.ParkReceiptSet
{
    public class Service : DefaultService
    {
        public ActionResult Gets()
        {
            // Each receipt setting is inner-joined to its discount, so a setting whose
            // DiscountAutoID matches no discount is left out. The unit column comes from the
            // TariffCur setting for PresentType 1, is a minutes label for 2, and is empty
            // otherwise.
            string sql = @"select B.AutoID,A.PresentType,A.DiscountID,A.DiscountName,A.MaxValue,isnull(A.DiscountRate,0) DiscountRate
	                    ,A.BusinessID,C.BusinessName,D.ItemName PresentTypeName,B.Threshold,B.Name
                        ,(case A.PresentType when 1 then (select case ItemValue when '1' then '元' when '2' then '角' else '分' end from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur')
										     when 2 then '分钟'
										     else '' end) TariffCurrUnit
                    from Park_DiscountSet A
                    inner join Park_ReceiptSet B on A.AutoID=B.DiscountAutoID
                    left join Park_BusinessSet C on A.BusinessID=C.BusinessID
					left join Sys_TypeList D on A.PresentType=D.ItemID and SysType='PresentType' and LangID=1
                ";
            var result = this.Service.Query(sql);
            DataSet cureencyds = Sys_InfoSet.Instance().GetCurrencyUnit();
            // Only the first row of the first table is read, so the currency lookup must return at
            // least one row.
            string currency = cureencyds.Tables[0].Rows[0]["ItemValue"].ToString();
            var language = Sys_InfoSet.Instance().GetModelByItemName("System", "ControllerLanguage");
            foreach (var item in result)
            {
                var presentTypeName = T.T(item.PresentTypeName);
                // The translated name replaces the stored one only when T.T returns text;
                // otherwise the database name stays.
                if (!string.IsNullOrEmpty(presentTypeName)) item.PresentTypeName = presentTypeName;

                // Units are relabelled only when a currency code is set and ControllerLanguage is
                // "1"; the money and the minutes relabelling both sit behind this check.
                if (!string.IsNullOrEmpty(currency) && language.ItemValue == "1")
                {
                    if (item.TariffCurrUnit == "元")
                    {
                        // Codes outside 1 to 9 fall to default and keep the original unit text;
                        // for example, currency "10" leaves the row's unit as queried.
                        switch (currency)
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
                    else
                    {
                        if (item.TariffCurrUnit == "分钟")
                        {
                            item.TariffCurrUnit = "minute";
                        }
                    }
                }
            }
            return new JsonResult { Data = result };
        }

        public ActionResult Get(int id)
        {
            var sql = @"select A.AutoID,A.DiscountAutoID,A.Threshold,A.Name
                    from Park_ReceiptSet A
                    where A.AutoID={0}
                ";
            var sqlStr = string.Format(sql, id);

            var result = this.Service.Query(sqlStr).FirstOrDefault();
            // A missing key yields an object with only AutoID 0 rather than null, which the client
            // can send back to Save as a new record.
            return new JsonResult { Data = result == null ? new { AutoID = 0 } : result };
        }

        public ActionResult GetDiscounts()
        {
            var sql = @"select A.AutoID,A.DiscountName,B.BusinessName,B.BusinessName+'.'+A.DiscountName BD
                from Park_DiscountSet A
                left join Park_BusinessSet B on A.BusinessID=B.BusinessID";
            var result = this.Service.Query(sql);
            return new JsonResult { Data = result };
        }

        public ActionResult Save([Bind(Format = Format.Dynamic)]dynamic json)
        {
            // AutoID 0 means a new row, and only this branch stamps the creator and creation time.
            if (json.AutoID == 0)
            {
                json["COperID"] = this.OperID;
                json["CDateTime"] = DateTime.Now;

                this.Service.Insert(json, fields: new[] { "AutoID" }, invert: true, table: "Park_ReceiptSet");
            }
            else
            {
                var sql = @"select A.AutoID,A.DiscountAutoID,A.Threshold,A.Name
                    from Park_ReceiptSet A
                    where A.AutoID={0}
                ";
                // AutoID arrives as a dynamic value, so it is converted to a number before being
                // placed in the lookup query.
                var sqlStr = (string)string.Format(sql, Convert.ToInt64(json.AutoID));
                var al = this.Service.Query(sqlStr);
                // An existing key is updated with last-modified operator and time; a key with no
                // matching row writes nothing.
                if (al != null && al.Count() > 0)
                {
                    json["LMOperID"] = this.OperID;
                    json["LMDateTime"] = DateTime.Now;
                    this.Service.Update(json, new[] { "AutoID" }, table: "Park_ReceiptSet");
                }
            }
           
            // True is returned on every path, including an update whose key matched no row.
            return new JsonResult { Data = true };
        }
    }
}
