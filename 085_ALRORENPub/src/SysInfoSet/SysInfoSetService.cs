/*
 * Reads and writes name/value settings in sys_infoset, keyed by SysType and ItemName. Generic
 * helpers save with an insert-or-update batch, read a single value and delete. Parking-specific
 * methods build on those helpers: per-PC discount print times, flag checks and a month limit.
 * GetParkParam reads many parking items in one query into a ParkParamModel, and the default free
 * time comes from the tariff table. String inputs pass through EscapeSql before they are formatted
 * into SQL.
 */
using System;
using System.Data;
using ALROREN.Center.Comm;
using TordeNia.Common.Data;

namespace ALROREN.Pub.SysInfoSet
{
    public class SysInfoSetService : ISysInfoSetService
    {
        private DbContext _db;

        protected DbContext Db
        {
            get { return _db; }
        }
        /// <summary>
        /// 商户使用的数据库实体构造
        /// </summary>
        /// <param name="db"></param>
        public SysInfoSetService(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs as one batch: the row is inserted if the SysType/ItemName pair is missing and
        /// updated otherwise, so a key never gets a second row through this method. Returns
        /// whatever Db.Excute reports for the batch.
        /// </summary>
        public int SaveItemValue(string sysType, string itemName, string itemValue)
        {
            string sql = string.Format(@"
                if not exists (Select ItemValue from sys_infoset where SysType='{0}' and ItemName='{1}')
                INSERT INTO sys_infoset(SysType,ItemName,ItemValue)
                     VALUES('{0}','{1}','{2}');
                else
                UPDATE sys_infoset set ItemValue='{2}' where SysType='{0}' and ItemName='{1}';", EscapeSql(sysType), EscapeSql(itemName), EscapeSql(itemValue));
            return Db.Excute(sql);
        }

        public string GetItemValue(string sysType, string itemName)
        {
            // Matches on both SysType and ItemName; the result is whatever Db.GetSingle returns
            // for the single ItemValue column.
            string sql = string.Format(@"
                select ItemValue from sys_infoset
                 where SysType='{0}'
                   and ItemName='{1}'", EscapeSql(sysType), EscapeSql(itemName));
            return Db.GetSingle<string>(sql);
        }

        public int DeleteItemValue(string sysType, string itemName)
        {
            string sql = string.Format(@"
                delete from sys_infoset
                 where SysType='{0}'
                   and ItemName='{1}'", EscapeSql(sysType), EscapeSql(itemName));
            return Db.Excute(sql);
        }

        /// <summary>
        /// 读取打印优惠的时间
        /// </summary>
        /// <returns></returns>
        public string GetPrintTime4Discount(string pcName)
        {
            // Reads the print time saved by some other PC: it picks any Parking item whose first
            // 15 characters are "PrintDiscountPC" (the prefix's length) except this PC's own item.
            // With several matches there is no ORDER BY deciding which one is returned.
            string sql = string.Format(@"
                select ItemValue from sys_infoset
                 where SysType='Parking'
                   and substring(ItemName,1,15)='PrintDiscountPC'
                   and ItemName<>'PrintDiscountPC{0}'", EscapeSql(pcName));
            return Db.GetSingle<string>(sql);
        }

        /// <summary>
        /// 保存打印优惠的时间
        /// </summary>
        /// <returns></returns>
        public int SavePrintTime4Discount(string pcName, DateTime printTime)
        {
            // Each PC gets its own key, e.g. pcName "A1" gives "PrintDiscountPC A1" without the
            // space; the whole key is escaped together.
            string itemName = "PrintDiscountPC" + pcName;
            string sql = string.Format(@"
                if not exists (Select ItemValue from sys_infoset where SysType='{0}' and ItemName='{1}')
                INSERT INTO sys_infoset(SysType,ItemName,ItemValue)
                     VALUES('{0}','{1}','{2}');
                else
                UPDATE sys_infoset set ItemValue='{2}' where SysType='{0}' and ItemName='{1}';"
                , "Parking"
                , EscapeSql(itemName)
                , DateUtil.Format(printTime));
            return Db.Excute(sql);
        }

        /// <summary>
        /// 删除打印时间
        /// </summary>
        /// <returns></returns>
        public int DeletePrintTime4Discount(string pcName)
        {
            // Removes only this PC's key, built with the same prefix that SavePrintTime4Discount
            // uses.
            return DeleteItemValue("Parking", "PrintDiscountPC" + pcName);
        }

        public bool IsSamDiscountUseOnce()
        {
            bool result = false;
            try
            {
                string itemValue = GetItemValue("Parking", "SamDiscountUseOnce");
                // Only the exact string "1" turns the flag on; null, "0", "true" or " 1" all give
                // false. Any exception from the read is swallowed and also gives false.
                result = "1".Equals(itemValue);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 返回:消费记录当天才能撤销-OnlyDiscountForCarOnEnterDay
        /// </summary>
        /// <returns>消费记录当天才能撤销 返回:true 开启，其它关闭</returns>
        public bool OnlyDiscountForCarOnEnterDay()
        {
            bool result = false;
            try
            {
                // Same rule as IsSamDiscountUseOnce: only "1" enables the setting, and read
                // failures leave it off.
                string itemValue = GetItemValue("Parking", "OnlyDiscountForCarOnEnterDay");
                result = "1".Equals(itemValue);  
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 获取月卡延期能延缴的最大月数
        /// </summary>
        /// <returns></returns>
        public int GetMaxMCardChargeMonths()
        {
            int result = 0;
            try
            {
                // "6" gives 6. "0", a negative, a non-number (TryParse leaves 0) or a missing
                // value fall back to ConfigUtil.MaxMCardChargeMonths. If the read throws, the
                // method returns 0.
                string itemValue = GetItemValue("Parking", "MCardExtensionMaxMonths");
                if (!string.IsNullOrEmpty(itemValue))
                {
                    int.TryParse(itemValue, out result);
                }
                if (result < 1)
                {
                    result = ConfigUtil.MaxMCardChargeMonths;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 获取停车系统参数配置设置
        /// </summary>
        /// <returns></returns>
        public ParkParamModel GetParkParam()
        {
            // Every column is a scalar subquery, so the query always returns exactly one row.
            // Missing items come back NULL, except the last two, which default to '0' and '5'.
            string sql = @"
        select 
              (select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='FreeLeaveMinute') as FreeLeaveMinutes
              ,(select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='FreeMinutes') as FreeMinutes
              ,(select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='HourCharged') as HourCharged
              ,(select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='EinvoiceExpirationData') as EinvoiceExpirationData
              ,(select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='InvoiceOnlyForCurrentMonth') as InvoiceOnlyForCurrentMonth
              ,(select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='MCardExtensionMaxMonths') as MCardExtensionMaxMonths
              ,(select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='RestrictDaysToMCardExpiration') as RestrictDaysToMCardExpiration
              ,isnull((select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='MaxEInvoinceOpenAmount'),'0') as MaxEInvoinceOpenAmount
              ,isnull((select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='MaxOrderQtyInEveryEInvoince'),'5') as MaxOrderQtyInEveryEInvoince";
            System.Data.DataTable dt = Db.QueryTable(sql);
            ParkParamModel parkParam = new ParkParamModel();
            // Each NULL column keeps the model's default. Non-numeric text makes Convert.ToInt32
            // throw, and nothing in this method catches it.
            if (dt.Rows[0]["FreeLeaveMinutes"] != System.DBNull.Value)
            {
                parkParam.FreeLeaveMinutes = Convert.ToInt32(dt.Rows[0]["FreeLeaveMinutes"]);
            }
            if (dt.Rows[0]["FreeMinutes"] != System.DBNull.Value)
            {
                parkParam.FreeMinutes = Convert.ToInt32(dt.Rows[0]["FreeMinutes"]);
            }
            if (dt.Rows[0]["HourCharged"] != System.DBNull.Value)
            {
                parkParam.HourCharged = Convert.ToInt32(dt.Rows[0]["HourCharged"]);
            }
            if (dt.Rows[0]["EinvoiceExpirationData"] != System.DBNull.Value)
            {
                parkParam.EinvoiceExpirationData = Convert.ToInt32(dt.Rows[0]["EinvoiceExpirationData"]);
            }
            if (dt.Rows[0]["InvoiceOnlyForCurrentMonth"] != System.DBNull.Value)
            {
                // Only the value 1 becomes true; any other number becomes false.
                parkParam.InvoiceOnlyForCurrentMonth = Convert.ToInt32(dt.Rows[0]["InvoiceOnlyForCurrentMonth"]) == 1;
            }
            if (dt.Rows[0]["MCardExtensionMaxMonths"] != System.DBNull.Value)
            {
                parkParam.MCardExtensionMaxMonths = Convert.ToInt32(dt.Rows[0]["MCardExtensionMaxMonths"]);
            }
            if (dt.Rows[0]["RestrictDaysToMCardExpiration"] != System.DBNull.Value)
            {
                parkParam.RestrictDaysToMCardExpiration = Convert.ToInt32(dt.Rows[0]["RestrictDaysToMCardExpiration"]);
            }
            if (dt.Rows[0]["MaxEInvoinceOpenAmount"] != System.DBNull.Value)
            {
                parkParam.MaxEInvoinceOpenAmount = Convert.ToInt32(dt.Rows[0]["MaxEInvoinceOpenAmount"]);
            }
            if (dt.Rows[0]["MaxOrderQtyInEveryEInvoince"] != System.DBNull.Value)
            {
                parkParam.MaxOrderQtyInEveryEInvoince = Convert.ToInt32(dt.Rows[0]["MaxOrderQtyInEveryEInvoince"]);
            }
            return parkParam;
        }

        /// <summary>
        /// 获取默认的停车收费免费时间
        /// </summary>
        /// <returns></returns>
        public int GetDefaultChargeFreeTime()
        {
            int result = 0;
            try
            {
                // Takes FreeLeaveMinute from the lowest-TariffID tariff of the car type marked
                // DefaultCharge=1.
                string sql = string.Format(@"select top 1 FreeLeaveMinute from Park_TariffM where CarType = (select CarTypeID from Park_CarType where DefaultCharge=1) order by TariffID ");
                string itemValue = Db.GetSingle<string>(sql);
                if (!string.IsNullOrEmpty(itemValue))
                {
                    int.TryParse(itemValue, out result);
                }
                // Zero, negative, unparsable or missing values all end up as 0, and so does any
                // exception thrown by the query.
                if (result < 1)
                {
                    result = 0;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
