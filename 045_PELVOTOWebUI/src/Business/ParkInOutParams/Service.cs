/*
 * Supplies the option lists and lookup data behind a parking entry/exit parameter page, as public
 * methods of a JsonPage subclass. Most methods yield fixed code/label pairs whose labels pass
 * through T. Others read from business-layer singletons, from SysTypeProvider by category name, or
 * from SQL run through a DbContext opened on the DBConnection app setting. SaveSimilitudes takes a
 * batch of client-side row changes and applies each one to the similitude table. The methods keep
 * no shared state, so they can be called independently and in any order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Services;
using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.WebUI.Base;
using TordeNia.Common.Data;
using TordeNia.Web;
using TordeNia.Web.Providers;
using TordeNia.CardSystem.Role.BLL;
using Newtonsoft.Json;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkInOutParams {
    public class Service : JsonPage {
        public object GetControllers() {
            // Only ControllerNo is projected, so callers get a list of controller numbers and no
            // other controller fields.
            var items = Park_Controller.Instance().GetList().ProcessNull();
            return items.Select(
                i => new {
                    ControllerNo = i.ControllerNo
                }
            );
        }

        public object GetSimilitudes() {
            // Sorting by Character before projecting means rows arrive grouped by their character;
            // the Trim calls strip padding from the stored values.
            var items =
                Park_Similitude.Instance().GetList().ProcessNull().OrderBy(
                    i => i.Character);

            return items.Select(
                i => new {
                    AutoID = i.AutoID,
                    Character = i.Character.Trim(),
                    Numbers = i.Numbers.Trim(),
                }
            );
        }


        /// <summary>
        /// Each dynamic item must carry AutoID, Character, Numbers and a _state string; the method
        /// always returns true once the loop finishes.
        /// </summary>
        public object SaveSimilitudes(IEnumerable<dynamic> args) {

            PELVOTO.Entity.Park_Similitude parkPara;
            foreach (var item in args) {
                // The entity is built for every item, even a removed one, where only its AutoID is
                // used.
                parkPara = new PELVOTO.Entity.Park_Similitude {

                    AutoID = item.AutoID,
                    Character = item.Character,
                    Numbers = item.Numbers
                };
                // The continue statements make each item hit at most one branch; a _state other
                // than "added", "modified" or "removed" is skipped without error.
                if (item._state == "added") {
                    Park_Similitude.Instance().Add(parkPara);
                    continue;
                }
                if (item._state == "modified") {
                    Park_Similitude.Instance().Update(parkPara);
                    continue;
                }

                if (item._state == "removed") {
                    Park_Similitude.Instance().Delete(parkPara.AutoID);
                }
            }
            return true;
        }

        public IEnumerable<dynamic> GetLetters() {
            // Codes 65 through 90 are ASCII 'A' to 'Z', giving 26 entries whose key and label are
            // the same letter.
            for (var str = 65; str < 91; str++) {
                var letter = Convert.ToChar(str).ToString();
                yield return
                    new KeyValue<string, string>(letter, letter);
            }
        }

        public IEnumerable<dynamic> GetNumbers() {
            // Yields "0" through "9", with key and label identical.
            for (var i = 0; i < 10; i++) {
                yield return
                    new KeyValue<string, string>(i.ToString(), i.ToString());
            }
        }

        public IEnumerable<dynamic> GetAuditProcesses() {
            yield return new KeyValue<string, string>("1", T("禁止入场"));

            yield return new KeyValue<string, string>("2", T("登记原因后入场"));
            yield return new KeyValue<string, string>("3", T("只标识未按时入场"));
        }

        /// <summary>
        /// Same codes 1–3 as GetAuditProcesses, with exit wording in place of entry wording.
        /// </summary>
        public IEnumerable<dynamic> GetAuditProcesses1() {
            yield return new KeyValue<string, string>("1", T("禁止出场"));

            yield return new KeyValue<string, string>("2", T("登记原因后出场"));
            yield return new KeyValue<string, string>("3", T("只标识未按时出场"));
        }

        public IEnumerable<dynamic> GetBeforeDays() {
            // "-1" acts as the not-enabled choice; the other keys are day counts shown
            // untranslated.
            yield return new KeyValue<string, string>("-1", T("未启用"));
            yield return new KeyValue<string, string>("30", "30");
            yield return new KeyValue<string, string>("60", "60");
            yield return new KeyValue<string, string>("120", "120");
            yield return new KeyValue<string, string>("365", "365");
            yield return new KeyValue<string, string>("1000", "1000");
        }

        public IEnumerable<dynamic> GetAuditOvers() {
            yield return new KeyValue<string, string>("0", T("车辆入场后"));

            yield return new KeyValue<string, string>("1", T("车辆出场后"));
        }

        public IEnumerable<dynamic> GetUnits() {
            // Reads ItemValue from the first row of the first table, so the currency setting is
            // expected to be present as that row.
            var currencyUnit = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            var currency = currencyUnit.Tables[0].Rows[0]["ItemValue"].ToString();
            // This default is kept for any currency code outside "1"–"9"; for example "4" becomes
            // "USD", while "0" or an empty value keeps the default.
            string unitName = "元";
            switch (currency) {
                case "1":
                    unitName = "baht";
                    break;

                case "2":
                    unitName = "RM";
                    break;

                case "3":
                    unitName = T("yuan");
                    break;

                case "4":
                    unitName = "USD";
                    break;

                case "5":
                    unitName = "peso";
                    break;

                case "6":
                    unitName = "VND";
                    break;

                case "7":
                    unitName = "Rupiah";
                    break;

                case "8":
                    unitName = "S$";
                    break;
                case "9":
                    unitName = "Euro";
                    break;
            }
            // Key "1" carries the main currency unit and key "2" always carries the same fixed
            // subunit label, whatever the currency.
            yield return new KeyValue<string, string>("1", T(unitName));

            yield return new KeyValue<string, string>("2", T("角"));
        }

        public IEnumerable<dynamic> GetTollCOMTypes() {
            yield return new KeyValue<string, string>("1", T("串口通讯"));

            yield return new KeyValue<string, string>("2", T("TCP/IP通讯"));
        }

        public IEnumerable<dynamic> GetOpenIdAndPlates() {
            yield return new KeyValue<string, string>("-1", T("无"));
            
            yield return new KeyValue<string, string>("0", T("扫码ID或车牌号与场内车任一相同时,均允许出场,且优先使用扫码ID出场"));
            yield return new KeyValue<string, string>("1", T("扫码ID或车牌号与场内车任一相同时,均允许出场,且优先使用车牌号出场"));
            yield return new KeyValue<string, string>("2", T("扫码ID和车牌号与场内车均相同时,才允许出场"));
        }

        public IEnumerable<dynamic> GetTollCardTypes() {
            yield return new KeyValue<string, string>("1", T("IC写卡模式"));

            yield return new KeyValue<string, string>("2", T("IC不写卡模式"));

            yield return new KeyValue<string, string>("3", T("EMID卡"));
        }

        /// <summary>
        /// Unlike the fixed lists, these keys are ints and the pairs come from the "DeductionSet"
        /// category of SysTypeProvider.
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> GetDeductionSets() {
            var provider = new SysTypeProvider();
            return provider.GetSysTypes("DeductionSet");

        }

        public IEnumerable<dynamic> GetIOSysStates() {
            yield return new KeyValue<string, string>("1", T("调试状态"));

            yield return new KeyValue<string, string>("2", T("正常运行"));
        }

        public IEnumerable<dynamic> GetHourIterationPays() {
            // Key "1" is offered in every work mode.
            yield return new KeyValue<string, string>("1", T("重新收费"));
            var workMode = ConfigurationManager.AppSettings["Park_WorkMode"];
            var wm = 0;
            // Only a Park_WorkMode setting that parses to exactly 2 selects option "4"; a missing,
            // non-numeric or other value selects options "2" and "3" instead, so keys are not
            // contiguous in either mode.
            if (!string.IsNullOrWhiteSpace(workMode) && int.TryParse(workMode, out wm) && wm == 2) {
                yield return new KeyValue<string, string>("4", T("有车牌按24H之内最高金额"));
            } else {
                yield return new KeyValue<string, string>("2", T("收费后不再收费"));

                yield return new KeyValue<string, string>("3", T("按每日最高金额"));
            }
            
        }

        public IEnumerable<dynamic> GetIOStorageCardRepeats() {
            yield return new KeyValue<string, string>("0", T("重新收费"));

            // Keys 1 and 2 differ by whether the no-recharge window is 24 hours or the current
            // day.
            yield return new KeyValue<string, string>("1", T("收费后不再收费(24小时)"));
            yield return new KeyValue<string, string>("2", T("收费后不再收费(当天)"));
        }
        public IEnumerable<dynamic> GetAltXConfigs() {
            yield return new KeyValue<string, string>("0", T("空格键"));

            yield return new KeyValue<string, string>("1", T("Alt+x组合键"));
        }

        public IEnumerable<dynamic> GetIOGrantModes() {
            // This list is built from the framework KeyValuePair rather than KeyValue, so its
            // serialized shape follows that type.
            yield return new KeyValuePair<string, string>("1", T("以分区设置通行权限"));

            yield return new KeyValuePair<string, string>("2", T("以车道设置通行权限"));
        }

        public IEnumerable<dynamic> GetDeductedTariffs() {
            yield return new KeyValue<string, string>("0", T("当天表"));

            yield return new KeyValue<string, string>("1", T("跨天表"));
        }

        /// <summary>
        /// Categories "HourCharged" and, below, "PreferentialType" are read the same way as
        /// "DeductionSet".
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> GetHourChargeds() {
            var provider = new SysTypeProvider();
            return provider.GetSysTypes("HourCharged");
        }

        public IEnumerable<KeyValuePair<int, string>> GetPreferentialTypes() {
            var provider = new SysTypeProvider();
            return provider.GetSysTypes("PreferentialType");
        }

        public IEnumerable<dynamic> GetMaxChargeMode() {
            yield return new KeyValue<string, string>("0", T("自然日内收费不超过每日最高费用"));

            yield return new KeyValue<string, string>("1", T("连续24小时内收费不超过每日最高费用"));

            yield return new KeyValue<string, string>("2", T("连续24小时停车费用不超过每日最高费用"));

        }

        public IEnumerable<dynamic> GetTeamTariff()
        {
            string connString = ConfigurationManager.AppSettings["DBConnection"];
            // Only car types that appear in park_tariffm are selected.
            var commondText = string.Format("select CarTypeID,CarTypeName from Park_CarType where CarTypeID in (select cartype from park_tariffm)");
            IEnumerable<dynamic> cardItem;
            List<KeyValue<string, string>> items;
            using (var dbContext = new DbContext(connString))
            {
                
                // ToDictionary throws if the query returns the same CarTypeID twice.
                cardItem = dbContext.Query(commondText);
                var carTypes = cardItem.ToDictionary(i => (int)i.CarTypeID, i => (string)i.CarTypeName);
                // The list is fully built inside the using block, so the connection is closed
                // before the caller sees the result; the 10 is only an initial capacity.
                items = new List<KeyValue<string, string>>(10);
                // A blank entry with key "0" is added ahead of the database rows.
                items.Add(new KeyValue<string, string>("0", ""));
                foreach (var kp in carTypes)
                {
                    items.Add(new KeyValue<string, string>(kp.Key.ToString(), T(kp.Value)));
                }
            }
            return items;
        }

        public IEnumerable<dynamic> getParkCarType()
        {

            string connString = ConfigurationManager.AppSettings["DBConnection"];
            // Here the blank "0" entry comes from the SQL UNION, which also drops duplicate rows
            // before they reach ToDictionary.
            var commondText = string.Format(" select 0 as CarTypeID,'' as CarTypeName union select CarTypeID ,CarTypeName from Park_CarType order by CarTypeName");
            IEnumerable<dynamic> cardItem;
            // Because this is an iterator, the connection opens and the query runs on the first
            // MoveNext, and the using block stays open until enumeration ends or the enumerator is
            // disposed.
            using (var dbContext = new DbContext(connString))
            {

                cardItem = dbContext.Query(commondText);
                var carTypes = cardItem.ToDictionary(i => (int)i.CarTypeID, i => (string)i.CarTypeName);


                foreach (var kp in carTypes)
                {
                    yield return new KeyValue<string, string>(kp.Key.ToString(), T(kp.Value));
                }
            }

        }

        public IEnumerable<dynamic> GetBusiness()
        {
            string connString = ConfigurationManager.AppSettings["DBConnection"];
            // Same pattern as getParkCarType, reading BusinessID and BusinessName from
            // Park_BusinessSet with a leading blank "0" row.
            var commondText = string.Format(" select 0 as BusinessID,'' as BusinessName union select BusinessID ,BusinessName from Park_BusinessSet order by BusinessName");
            IEnumerable<dynamic> cardItem;
            using (var dbContext = new DbContext(connString))
            {

                cardItem = dbContext.Query(commondText);
                var carTypes = cardItem.ToDictionary(i => (int)i.BusinessID, i => (string)i.BusinessName);


                foreach (var kp in carTypes)
                {
                    yield return new KeyValue<string, string>(kp.Key.ToString(), T(kp.Value));
                }
            }

        }

        public IEnumerable<dynamic> GetDiscountType(string businessId)
        {
            var iBusinessId = 0;
            // A null, blank or non-integer businessId yields an empty sequence without touching
            // the database.
            if (!string.IsNullOrWhiteSpace(businessId) && int.TryParse(businessId, out iBusinessId))
            {
                string connString = ConfigurationManager.AppSettings["DBConnection"];
                // The parsed int, not the raw string, is formatted into the query; for businessId
                // "7" the filter reads BusinessID = 7 and the result still starts with the blank
                // "0" row.
                var commondText = string.Format(" select 0 as DiscountId,'' as DiscountName union select DiscountId ,DiscountName from Park_DiscountSet where BusinessID = {0} order by DiscountName",iBusinessId);
                IEnumerable<dynamic> cardItem;
                using (var dbContext = new DbContext(connString))
                {

                    cardItem = dbContext.Query(commondText);
                    var types = cardItem.ToDictionary(i => (int)i.DiscountId, i => (string)i.DiscountName);
                    foreach (var kp in types)
                    {
                        yield return new KeyValue<string, string>(kp.Key.ToString(), T(kp.Value));
                    }
                }
            }
            
        }
    }
}
