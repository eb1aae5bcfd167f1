/*
 * Turns a stored-charge record into an insert SQL string for operator recharge sync and serves
 * small lookup lists as JSON: month tariffs, payment types and departments. The SQL builder copies
 * the record's time, workstation and amounts into a dynamic parameter object and lets
 * OperatorRechargeSyncDb produce the statement. A static helper moves a date to the last second of
 * its day.
 */
using System;
using System.Collections.Generic;
using PELVOTO.DeviceDeploy;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using TordeNia.Common;
using TordeNia.Web;
using TordeNia.Web.Result;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PELVOTO.WebUI.Base;
using PELVOTO.Charge.Web.Services;
using System.Transactions;
using  PELVOTO.Custom.BLTaxReport;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service : CardReaderHandler
    {
      
        #region Build 税控方法
        private string BuildTaxSqlStorage(dynamic record)
        {
            // An ExpandoObject lets the parameter names be set freely and read by the SQL builder
            // as one dynamic object.
            dynamic paramter = new System.Dynamic.ExpandoObject();
            // Recharge_Ls holds the literal text "@id" rather than a value.
            paramter.Recharge_Ls = "@id";
            paramter.OperNo = OperID;
            paramter.OperName = Oper.OperName;
            paramter.Recharge_Time = record.BuildDateTime;
            paramter.Recharge_ID = OperID;
            paramter.CenterID = record.ChargeWorkStationNo;
            // All three amounts are scaled by 100, so an ActualMoney of 12.5 is passed as 1250.
            paramter.Recharge_Money = record.ActualMoney * 100;
            paramter.Recharge_Before = record.BeforeMoney * 100;
            paramter.Recharge_After = record.AfterMoney * 100;
            paramter.BookTime = DateTime.Now;
            OperatorRechargeSyncDb op = new OperatorRechargeSyncDb();
            // The statement is only built and returned here; running it is left to the caller.
            var sql = op.BuildInsertSql(paramter);
            return sql;
        }
        #endregion

        #region GetMonthTariffs(获取月租卡收费标准)
        public ActionResult GetMonthTariffs()
        {
            var sql = "Select TariffID,TariffName,Charge From Park_MonthTariff";
            var p = Service.Query(sql);
            return new JsonResult() { Data = p };
        }
        #endregion

        #region GetChargeType(获取收费方式)
        public ActionResult GetChargeType()
        {
            // Each pair maps a payment code, kept as a string, to its label passed through T.T.
            var data = new[]
            {
                new KeyValuePair<string,string>("2",T.T("现金支付")),
                new KeyValuePair<string,string>("4",T.T("银联支付")),
                new KeyValuePair<string,string>("5",T.T("支付宝支付")),
                new KeyValuePair<string,string>("7",T.T("微信支付")),
                new KeyValuePair<string,string>("47",T.T("银行转账")),
            };
            return new JsonResult() { Data = data };
        }
        #endregion

        #region GetDeptments(获取部门)
        public ActionResult GetDeptments()
        {
            // Departments come back sorted by name.
            var sql = "Select DeptID,DeptName From Pub_HR_Dept order by DeptName ";
            var p = Service.Query(sql);
            return new JsonResult() { Data = p };
        }
        #endregion
        #region 获取时间:23:59:59
        private static DateTime ToH235959(DateTime dt)
        {
            // Keeps the calendar day and drops the time, so any moment of a day gives 23:59:59 of
            // that day with no milliseconds and an unspecified Kind.
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
        }
        #endregion
    }
}
