/*
 * Turns one recharge record and a car license into an SQL insert string: the fields are copied
 * onto an ExpandoObject, passed to MonthRechargeSyncDb.BuildInsertSql, and the resulting text is
 * returned without being run.
 */
using System;
using System.Dynamic;
using System.Web;
using PELVOTO.WebUI.Base;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.BLL;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using Newtonsoft.Json;
using PELVOTO.DeviceDeploy;
using PELVOTO.Business;
using PELVOTO.Charge.Default;
using TordeNia.CardSystem.Server;
using PELVOTO.Custom;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Custom.BLTaxReport;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service: CardReaderHandler
    {
        private string BuildTaxSqlRecharge(dynamic record, string license)
        {
            dynamic ExRecord = new ExpandoObject();
            ExRecord.Car_license = license;
            ExRecord.Member_Name = record.Payer;
            ExRecord.Effective_Times = "00000000";
            ExRecord.Center_ID = record.ChargeWorkStationNo;
            ExRecord.Recharge_ID = record.Charger;
            // Recharge_Name comes from Oper rather than from the record, unlike the other recharge
            // fields.
            ExRecord.Recharge_Name = Oper.OperName;
            // The literal text "@id" is stored as the serial value, not a generated number.
            ExRecord.Recharge_lsh = "@id";
            ExRecord.Recharge_Date = record.PayDateTime;
            // The amount is scaled by 100, so a Paicl of 12.5 becomes 1250.
            ExRecord.Payment_Amount = record.Paicl * 100;
            ExRecord.Payment_Types = "01";
            ExRecord.Monthly_Start_Date = record.PreExpiry;
            ExRecord.Monthly_End_date = record.CurExpiry;
            // BookTime is the local clock at the moment the string is built.
            ExRecord.BookTime = DateTime.Now;
            MonthRechargeSyncDb db = new MonthRechargeSyncDb();
            var sqlstr = db.BuildInsertSql(ExRecord);
           return  sqlstr;
        }
    }
}
