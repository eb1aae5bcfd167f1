/*
 * Serves the park business (merchant) records as a web handler whose public methods return JSON: a
 * list, a single record, save, delete, unlock, the tariff currency setting and the reset-cycle
 * choices. Reads join each Park_BusinessSet row with the Parking TariffCur row of Sys_InfoSet, and
 * that row's ItemValue decides how stored integer money is scaled for display. Save reverses the
 * same scaling before writing, so the client must send back the ItemValue it received. Unlock,
 * Save and the readers share the Status column, where 0 is shown as '正常' and any other value as
 * '锁定'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELVOTO.BLL;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkToll.ParkBusinessSet
{

    public class Service1 : DefaultHandler
    {
        
        private const string SQL_SELECT_PARK_BUSINESSSET = @"SELECT a.[ResetCycle]
                      ,a.[ResetData]
                      ,a.[BusinessID]
                      ,a.[BusinessName]
                      ,a.[Remark]
                      ,a.[COperID]
                      ,a.[CDateTime]
                      ,a.[LMOperID]
                      ,a.[LMDateTime]
                      ,a.[DiscountPeriodBegin]
                      ,a.[DiscountPeriodEnd]
                      ,a.[Psw]
                      , CAST(ROUND(ISNULL((case b.ItemValue when '1' then a.[DiscountAmountBalance]
                                                            when '2' then a.[DiscountAmountBalance] / 10.00
                                                            else a.[DiscountAmountBalance] / 100.00 end),0),2) as numeric(20,2)) as DiscountAmountBalance
                      ,a.[DiscountTimeBalance]
                      ,a.[NeedPurchaseDiscount]
                      ,(case Status when 0 then '正常' else '锁定' end ) as Status  
                      ,AllowSetFreePeriodOnDiscount
                      ,ItemValue
                      ,a.ResetFlag
                      ,a.ResetTimeValue
                      , CAST(ROUND(ISNULL((case b.ItemValue when '1' then a.[ResetMoneyValue]
                                                            when '2' then a.[ResetMoneyValue] / 10.00
                                                            else a.[ResetMoneyValue] / 100.00 end),0),2) as numeric(20,2)) as ResetMoneyValue
                  FROM [Park_BusinessSet] a,Sys_InfoSet b where b.SysType='Parking' and b.ItemName='TariffCur'";



        /// <summary>
        /// 获取所有商家信息
        /// </summary>
        /// <returns></returns>
        public ActionResult Gets()
        {
            // The comma join filters only b, so each business row is paired with the TariffCur
            // settings row. Money columns are scaled by its ItemValue: '1' leaves them as stored,
            // '2' divides by 10, anything else divides by 100. They are then rounded to two
            // decimals, and null becomes 0. For example, a stored 1250 with ItemValue '3' is
            // returned as 12.50.
            string sql = @"SELECT a.[ResetCycle]
                      ,a.[ResetData]
                      ,a.[BusinessID]
                      ,a.[BusinessName]
                      ,a.[Remark]
                      ,a.[COperID]
                      ,a.[CDateTime]
                      ,a.[LMOperID]
                      ,a.[LMDateTime]
                      ,a.[DiscountPeriodBegin]
                      ,a.[DiscountPeriodEnd]
                      ,a.[Psw]
                      , CAST(ROUND(ISNULL((case b.ItemValue when '1' then a.[DiscountAmountBalance]
                                                            when '2' then a.[DiscountAmountBalance] / 10.00
                                                            else a.[DiscountAmountBalance] / 100.00 end),0),2) as numeric(20,2)) as DiscountAmountBalance
                      ,a.[DiscountTimeBalance]
                      ,a.[NeedPurchaseDiscount]
                      ,(case Status when 0 then '正常' else '锁定' end ) as Status  
                      ,AllowSetFreePeriodOnDiscount
                      ,ItemValue
                      ,a.ResetFlag
                      ,a.ResetTimeValue
                      , CAST(ROUND(ISNULL((case b.ItemValue when '1' then a.[ResetMoneyValue]
                                                            when '2' then a.[ResetMoneyValue] / 10.00
                                                            else a.[ResetMoneyValue] / 100.00 end),0),2) as numeric(20,2)) as ResetMoneyValue
                  FROM [Park_BusinessSet] a,Sys_InfoSet b where b.SysType='Parking' and b.ItemName='TariffCur' ORDER BY a.BusinessID ASC";
            var result = Service.Query(sql);            
            foreach (var item in result) {
                // The looked-up text replaces the queried label only when it is non-empty, so an
                // empty lookup leaves '正常' or '锁定' in place.
                var status = T.T(item.Status);
                var strBegin = item.DiscountPeriodBegin;
                var strEnd = item.DiscountPeriodEnd;
                if (!string.IsNullOrEmpty(status))
                {
                    item.Status = status;
                }
                // Both ends must be present before the period is reformatted to hour and minute
                // only, so a stored 08:30:00 is shown as 08:30.
                if (strBegin != null && strEnd != null)
                {
                    item.DiscountPeriodBegin = strBegin.ToString("HH:mm"); 
                    item.DiscountPeriodEnd = strEnd.ToString("HH:mm"); 
                }
            }
            return new JsonResult { Data = result };
        }


        #region 获取单条记录  Get
        /// <summary>
        /// 获取单条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Get(int id)
        {
            // This is the same projection as the list query but narrowed to one BusinessID. The
            // {0} placeholder is filled from the integer id by string.Format below.
            string sql = @"SELECT a.[ResetCycle]
                      ,a.[ResetData]
                      ,a.[BusinessID]
                      ,a.[BusinessName]
                      ,a.[Remark]
                      ,a.[COperID]
                      ,a.[CDateTime]
                      ,a.[LMOperID]
                      ,a.[LMDateTime]
                      ,a.[DiscountPeriodBegin]
                      ,a.[DiscountPeriodEnd]
                      ,a.[Psw]
                      , CAST(ROUND(ISNULL((case b.ItemValue when '1' then a.[DiscountAmountBalance]
                                                            when '2' then a.[DiscountAmountBalance] / 10.00
                                                            else a.[DiscountAmountBalance] / 100.00 end),0),2) as numeric(20,2)) as DiscountAmountBalance
                      ,a.[DiscountTimeBalance]
                      ,a.[NeedPurchaseDiscount]
                      ,(case Status when 0 then '正常' else '锁定' end ) as Status  
                      ,AllowSetFreePeriodOnDiscount
                      ,ItemValue
                      ,a.ResetFlag
                      ,a.ResetTimeValue
                      , CAST(ROUND(ISNULL((case b.ItemValue when '1' then a.[ResetMoneyValue]
                                                            when '2' then a.[ResetMoneyValue] / 10.00
                                                            else a.[ResetMoneyValue] / 100.00 end),0),2) as numeric(20,2)) as ResetMoneyValue
                  FROM [Park_BusinessSet] a,Sys_InfoSet b where b.SysType='Parking' and b.ItemName='TariffCur' and a.BusinessID={0}";
            sql = string.Format(sql, id);
            var result = Service.Query(sql).FirstOrDefault();
            // Unlike the list, the single record keeps the full date and time, in yyyy-MM-dd
            // HH:mm:ss form.
            if (result != null && result.DiscountPeriodBegin != null && result.DiscountPeriodEnd != null)
            {
                result.DiscountPeriodBegin = result.DiscountPeriodBegin.ToString("yyyy-MM-dd HH:mm:ss"); 
                result.DiscountPeriodEnd = result.DiscountPeriodEnd.ToString("yyyy-MM-dd HH:mm:ss"); 
            }
            var _sys = Sys_InfoSet.Instance().GetModelByItemName("System", "ControllerLanguage");
            // When the System ControllerLanguage setting is "1", the two Chinese status labels are
            // swapped for "normal" and "locking". Any other label is left unchanged.
            if (_sys!=null &&_sys.ItemValue=="1")
            {        
                if (result != null && result.Status != null)
                {
                    if (result.Status == "正常")
                    {
                        result.Status = "normal";
                    }
                    else if (result.Status == "锁定")
                    {
                        result.Status = "locking";
                    }
                }

            }
            // A missing record still yields an object, with DiscountPeriodBegin set to 0, rather
            // than null.
            return new JsonResult { Data = (result == null ? (object)new { DiscountPeriodBegin = 0 } : result) };
        }
        #endregion

        #region 保存-Save
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Dynamic)]dynamic json)
        {
            string dicount = json["DiscountAmountBalance"].ToString();
            if (dicount != null && !string.IsNullOrEmpty(dicount))
            {
                // ItemValue is the currency setting the client got from the read queries.
                // Multiplying by 10 for "2" and by 100 for "3" undoes the division applied on
                // read, so 12.5 with "3" is stored as 1250.
                string itemValue = json.ItemValue.ToString();
                float num = float.Parse(json["DiscountAmountBalance"]);
                if (itemValue == "2")
                {
                    num = num * 10f;
                }
                else if (itemValue == "3")
                {
                    num = num * 100f;
                }
                // Convert.ToInt32 rounds to the nearest integer instead of truncating, so small
                // float errors such as 1249.9999 still store as 1250.
                json["DiscountAmountBalance"] = Convert.ToInt32(num);
                // The reset money value is converted only when ResetFlag was posted as "true".
                // Otherwise it is written exactly as received.
                if (json["ResetFlag"] == "true") {
                    float int32resetMonery = float.Parse(json["ResetMoneyValue"]);
                    if (itemValue == "2")
                    {
                        int32resetMonery = int32resetMonery * 10;
                    }
                    else if (itemValue == "3")
                    {
                        int32resetMonery = int32resetMonery * 100;
                    }
                    json["ResetMoneyValue"] = Convert.ToInt32(int32resetMonery);
                }
            }
            // ItemValue comes from the joined settings row, not from Park_BusinessSet, so it is
            // removed before the posted fields are turned into insert or update SQL.
            json.Remove("ItemValue");
            string operId = json.BusinessID.ToString();

            // Passing the record's own id lets an edited business keep its name. Only another row
            // with the same name blocks the save.
            if (Exists(json["BusinessName"].ToString(), Int32.Parse(operId, System.Globalization.NumberStyles.Integer)))
            {
                return new JsonResult { Data = new { success = false, msg = BasePage.T("商家名称已经存在") } };
            }

            // Only two combinations are rejected here: both ends missing, or the end missing while
            // the begin is present.
            if (json["DiscountPeriodBegin"] == null && json["DiscountPeriodEnd"] == null)
            {
                return new JsonResult { Data = new { success = false, msg = BasePage.T("商家折扣操作时段填写不全") } };
            }
            if (json["DiscountPeriodEnd"] == null && json["DiscountPeriodBegin"] != null)
            {
                return new JsonResult { Data = new { success = false, msg = BasePage.T("商家折扣操作时段填写不全") } };
            }

            if (json["DiscountPeriodEnd"] != null && json["DiscountPeriodBegin"] != null)
            {
                string beginText;
                string endText;

                // Replacing the ISO-style "T" between date and time with a space gives a text that
                // Convert.ToDateTime parses as a plain date and time.
                beginText = json["DiscountPeriodBegin"].ToString().Replace("T", " ");
                endText = json["DiscountPeriodEnd"].ToString().Replace("T", " ");

                DateTime periodBegin;
                DateTime periodEnd;

                periodBegin = System.Convert.ToDateTime(beginText);
                periodEnd = System.Convert.ToDateTime(endText);

                int comparison = System.DateTime.Compare(periodBegin, periodEnd);

                // A positive comparison means the begin is later than the end. Equal begin and end
                // values are accepted.
                if (comparison > 0)
                {
                    return new JsonResult { Data = new { success = false, msg = BasePage.T("折扣操作开始时段不能大于结束时段") } };
                }
            }

            // A BusinessID of 0 marks a new record, which gets creator fields. Any other id is
            // treated as an edit of that row.
            if (Int32.Parse(operId, System.Globalization.NumberStyles.Integer) == 0)
            {
                //新增
                json["COperID"] = base.OperID;
                json["CDateTime"] = DateTime.Now;

                // BusinessID is passed to the builder with invert set. The statement built from
                // the remaining posted fields is then executed.
                var insertSql = Service.BuildInsertSql(json, fields: new string[] { "BusinessID" }, invert: true, table: "Park_BusinessSet");
                Service.Excute(insertSql);

            }
            else
            {
                //更新
                const string strsql = @"SELECT [BusinessID]
                  FROM [Park_BusinessSet]
                  Where BusinessID={0}
                ";
                string sql = string.Format(strsql, Int32.Parse(operId, System.Globalization.NumberStyles.Integer));
                var is_exist_row = Service.Query(sql);
                // The update runs only if the row still exists. When it does not, nothing is
                // written, but the method still returns the success message below.
                if (is_exist_row != null && is_exist_row.Count() > 0)
                {
                    // Status is dropped because the value read back to the client is the text
                    // label from the CASE expression, not the stored number. Lock state therefore
                    // changes only through Unlock, not through Save.
                    json.Remove("Status");
                    json["LMOperID"] = base.OperID;
                    json["LMDateTime"] = DateTime.Now;
                    // BusinessID is passed as the key field for the built update. LMOperID and
                    // LMDateTime have just been set so the row records who last changed it and
                    // when.
                    var strSql = Service.BuildUpdateSql(json, new string[] { "BusinessID" }, table: "Park_BusinessSet");
                    Service.Excute(strSql);
                }
            }

            return new JsonResult { Data = new { success = true, msg = BasePage.T("保存成功") } };
        }
        #endregion

        #region 判断商家名称是否已经存在-Exists
        /// <summary>
        /// Returns true when another row already uses the name. An empty or null name always
        /// returns false, so it never blocks a save. Single quotes in the name are doubled so it
        /// stays inside the SQL string literal. An id of 0 checks every row, while any other id
        /// excludes that row.
        /// </summary>
        private bool Exists(string name, int businessId)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            string strSql = "";
            if (businessId == 0)
            {
                strSql = string.Format(" select top 1 1 FROM Park_BusinessSet WHERE businessName = '{0}' ", name.Replace("'", "''"));
            }
            else { strSql = string.Format(" select top 1 1 FROM Park_BusinessSet WHERE businessId <> {0} and  businessName = '{1}' ", businessId, name.Replace("'", "''")); }
            var result = Service.Query(strSql).FirstOrDefault();
            return (result != null);
        }
        #endregion

        #region 删除记录  Delete
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Delete(int id)
        {
            // Removes the row with no existence check and always reports true, even when no row
            // matched the id.
            string sql = "Delete Park_BusinessSet WHERE BusinessID={0}";
            sql = string.Format(sql, id);
            Service.Excute(sql);

            return new JsonResult { Data = true };
        }
        #endregion

        #region 解锁-Unlock
        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Unlock(int id)
        {
            // Setting Status to 0 makes the read queries show the row as '正常' again. Any other
            // value shows as '锁定'.
            string sql = "update Park_BusinessSet set Status=0  where  BusinessID={0}";
            sql = string.Format(sql, id);
            Service.Excute(sql);
            return new JsonResult { Data = true };
        }
        #endregion
        #region 获取资费配置
        /// <summary>
        /// 获取停车系统资费货币单位 GetTariffCur
        /// </summary>
        /// <returns></returns>
        public ActionResult GetTariffCur()
        {
            // Returns the same ItemValue the read queries join on. The client uses it to know
            // which scaling Save will apply.
            string sql = @"select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur'";
            var tariffCur = Service.GetSingle<string>(sql);
            return new JsonResult { Data = tariffCur};
        }
        #endregion

        #region 获取重置周期-GetResetCycle
        /// <summary>
        /// 获取重置周期
        /// </summary>
        /// <returns></returns>
        public ActionResult GetResetCycle()
        {

            // The keys "1" and "2" are the values offered for the ResetCycle column, with the
            // daily and monthly labels passed through BasePage.T.
            List<object> model = new List<object>();

            model.Add(new
            {
                key = "1",
                text = BasePage.T("每日")
            });
            model.Add(new
            {
                key = "2",
                text = BasePage.T("每月")
            });

            return new JsonResult { Data = model };
        }
        #endregion


 


    }
}
