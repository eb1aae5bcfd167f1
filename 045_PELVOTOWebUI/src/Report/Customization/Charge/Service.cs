/*
 * Serves the JSON endpoints behind a charge report page: lookup lists for its filter dropdowns,
 * the charge detail query, and triggers that rebuild the charge summary tables. Most list actions
 * run one SQL statement through Service.Query and wrap the rows in a JsonResult, and some first
 * pass each Value through T.T. GetChargeDetail turns a JSON array of conditions into parameters
 * for the Proc_Park_GetChargeDetail procedure. TotalCharge and TotalAllCharge run the summary
 * update procedures and return the status row those procedures produce. GetLastTotalStatus reads
 * the latest status from Park_TotalStatus without updating anything, and these three actions
 * report failures as an Error field instead of throwing.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using PELVOTO.BLL;
using TordeNia.CardSystem.Function.Utils;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using TordeNia.Common.Data;
using PELVOTO.Common;
using System.Configuration;
using TordeNia.CardSystem.Role.BLL;
using System.Data.Common;
using MELTERIA.BLL;

namespace PELVOTO.WebUI.Report.Customization.Charge
{
    /// <summary>
    /// Summary description for Service
    /// </summary>
    public class Service : DefaultHandler
    {
        public ActionResult GetChargeDataTypeList()
        {
            // The loop below replaces each row's Value with T.T of that value before the list is
            // serialized.
            var list = Service.Query("select ItemID [Key],ItemName [Value] from sys_typelist where systype='ChargeDataType'");

            foreach (var o in list)
            {
                o.Value = T.T(o.Value);
            }
            return new JsonResult { Data = list };
        }

        public ActionResult GetOperators()
        {
            // The union puts a first row with key 0 and the label 所有 (all) ahead of the operators,
            // and no T.T pass is applied here, unlike GetOperatorsNoNullItem.
            var list = Service.Query("select 0 [Key],'所有' [Value] union all select OperID [Key],OperName [Value] from pub_operator");
            return new JsonResult { Data = list };
        }

        public ActionResult GetOperatorsNoNullItem()
        {
            var list = Service.Query("select OperID [Key],OperName [Value] from pub_operator");

            foreach (var o in list)
            {
                o.Value = T.T(o.Value);
            }
            return new JsonResult { Data = list };
        }

        public ActionResult GetWorkstations()
        {
            // Workstation numbers are strings, so the catch-all row uses an empty-string key
            // instead of 0.
            var list = Service.Query("select '' [Key],'所有' [Value] union all select WorkstationNo [Key],FullName [Value] from park_workstation");
            return new JsonResult { Data = list };
        }

        public ActionResult GetSelfWorkstations()
        {
            // When WorkName is null or empty, the workstation number doubles as its display name.
            var list = Service.Query("select '' [Key],'所有' [Value] union all select WorkstationNo [Key],(case when WorkName is null or WorkName='' then WorkstationNo else WorkName end) [Value] from Park_SelfServiceWorkStation");
            return new JsonResult { Data = list };
        }

        public ActionResult GetMobileChargeTypeList()
        {
            var list = Service.Query("select '' [Key],'所有' [Value] union all select ItemValue [Key],ItemName [Value] from Sys_InfoSet where systype='MobileChargeType'");
            return new JsonResult { Data = list };
        }

        /// <summary>
        /// Returns only the catch-all entry, in the same Key/Value shape as the other lists, for a
        /// dropdown that offers no real choices.
        /// </summary>
        public ActionResult GetNullList()
        {
            var list = new[]
                       {
                           new { Key = "", Value = "所有" },
                       };
            return new JsonResult { Data = list };
        }

        public ActionResult GetShifts()
        {
            var list = Service.Query("select ExchangeID [Key],ExchangeName [Value] from Park_ExchangeSet");
            return new JsonResult { Data = list };
        }

        public ActionResult GetMinShiftTime()
        {
            // min over an empty table is NULL, so isnull substitutes datetime 0, which SQL Server
            // reads as 1900-01-01 00:00, and the client always receives a date.
            var sql = @"select isnull(min(FromTime),cast(0 as datetime))  [Time]
                from Park_ExchangeSet";
            var minTime = Service.GetSingle<DateTime>(sql);
            return new JsonResult { Data = minTime };
        }


        public ActionResult GetChargeTypeList()
        {
            // Unlike the other lists, these rows keep their ItemName and ItemValue column names
            // rather than Key/Value, and they are ordered by autoid.
            var list = Service.Query(@"select ItemName,ItemValue from Sys_InfoSet a where systype='ChargeDetailType' order by autoid");
            return new JsonResult { Data = list };
        }

        public ActionResult GetDataTypeName(string dataType)
        {
            // This label is kept when dataType is null or empty or when no ChargeDataType entry
            // matches; a non-numeric dataType makes Convert.ToInt32 throw a FormatException
            // instead of falling back.
            var result = "所有";
            if (!String.IsNullOrEmpty(dataType))
            {
                var model = PELVOTO.BLL.Sys_TypeList.Instance().GetModel("ChargeDataType", Convert.ToInt32(dataType));
                if (model != null)
                {
                    result = model.ItemName;
                }
            }

            return new JsonResult { Data = result };
        }


        public ActionResult GetChargeDetail(string conditions)
        {
            // conditions must be a JSON array of objects, and each element is read as a Hashtable
            // keyed by dataType, detailType, begin, end and queryFromTotal.
            var queryConditions = (ArrayList)JSON.Decode(conditions);

            // Only the first element is used, because the return inside the loop ends the action
            // after one procedure call; an empty array skips the loop and yields Data null.
            foreach (Hashtable item in queryConditions)
            {
                int dataType = 0;
                string detailType = null;
                // Missing or blank keys fall back to an unbounded range, 1900-01-01 up to
                // SqlDateTime.MaxValue. A blank dataType sends 0, and a blank detailType sends
                // DBNull-less null, so the procedure receives no value for it.
                var begin = DateTime.Parse("1900-1-1");
                var end = SqlDateTime.MaxValue.Value;
                int queryFromTotal = 0;

                if (item["dataType"] != null && item["dataType"].ToString() != "")
                {
                    dataType = Convert.ToInt32(item["dataType"]);
                }

                if (item["detailType"] != null && item["detailType"].ToString() != "")
                {
                    detailType = Convert.ToString(item["detailType"]);
                }

                if (item["begin"] != null && item["begin"].ToString() != "")
                {
                    begin = Convert.ToDateTime(item["begin"]);
                }

                if (item["end"] != null && item["end"].ToString() != "")
                {
                    end = Convert.ToDateTime(item["end"]);
                }

                if (item["queryFromTotal"] != null && item["queryFromTotal"].ToString() != "")
                {
                    // Convert.ToBoolean turns a true/false value into the flag, so "true" sends
                    // @srcType 1 and anything false sends 0.
                    queryFromTotal = Convert.ToBoolean(item["queryFromTotal"]) ? 1 : 0;
                }

                var arParams = new SqlParameter[] { 
                    new SqlParameter("@dataType",SqlDbType.Int), 
                    new SqlParameter("@detailType",SqlDbType.VarChar,30), 
                    new SqlParameter("@beginChargeDateTime",SqlDbType.DateTime),
                    new SqlParameter("@endChargeDateTime",SqlDbType.DateTime),
                    new SqlParameter("@srcType",SqlDbType.Int)
                };

                arParams[0].Value = dataType;
                arParams[1].Value = detailType;
                arParams[2].Value = begin;
                arParams[3].Value = end;
                arParams[4].Value = queryFromTotal;

                // Runs the stored procedure with these five parameters and passes 3600 as the
                // third argument.
                var detail = Service.Query("Proc_Park_GetChargeDetail", arParams, 3600);

                return new JsonResult { Data = detail };
            }

            return new JsonResult { Data = null };
        }


        public ActionResult TotalCharge(string conditions)
        {
            object result = null;
            try
            {
                // Opens its own DbContext from the DBConnection app setting rather than using
                // base.conn, which GetLastTotalStatus uses.
                var conn = ConfigurationManager.AppSettings["DBConnection"];
                using (DbContext db = new DbContext(conn))
                {

                    //调用存储过程统计数据
                    PELVOTO.Common.Log.Info("正在更新缴费记录统计表...");
                    // The procedure both updates the summary and returns a status row, and only
                    // the first row is read.
                    var spark_Total_Charge_Update = db.Query("exec Park_Total_Charge_Update");//调用存储过程更新统计
                  

                    // If no row comes back, total is null and reading TotalTime throws, which the
                    // catch turns into an Error result.
                    var total = spark_Total_Charge_Update.FirstOrDefault();

                    //返回统计结果
                    result = new
                    {
                        TotalTime = total.TotalTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        FinishTime = total.FinishTime == null ? "" : total.FinishTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        TotalStatus = total.TotalStatus == null ? (object)0 : total.TotalStatus
                    };


                    PELVOTO.Common.Log.Info("更新缴费记录统计表完成。");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message goes back as an Error field, so the
                // action always answers with a JsonResult and callers must check for Error.
                PELVOTO.Common.Log.Error("更新缴费记录统计表时出现错误：", ex);
                result = new
                {
                    Error = ex.Message
                };
            }

            return new JsonResult { Data = result };
        }

        public ActionResult TotalAllCharge(string conditions)
        {
            object result = null;
            try
            {
                var conn = ConfigurationManager.AppSettings["DBConnection"];
                using (DbContext db = new DbContext(conn))
                {
                    PELVOTO.Common.Log.Info("正在更新所有缴费记录统计表...");
                    //调用存储过程统计数据
                    var spark_Total_Charge_UpdateAll = db.Query("exec Park_Total_Charge_UpdateAll");//调用存储过程更新统计
                    // This follows the same flow as TotalCharge but runs
                    // Park_Total_Charge_UpdateAll, with the same null handling and result shape.
                    var total = spark_Total_Charge_UpdateAll.FirstOrDefault();

                    //返回统计结果
                    result = new
                    {
                        TotalTime = total.TotalTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        FinishTime = total.FinishTime == null ? "" : total.FinishTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        TotalStatus = total.TotalStatus == null ? (object)0 : total.TotalStatus
                    };


                    PELVOTO.Common.Log.Info("更新所有缴费记录统计表完成。");
                }
            }

            catch (Exception ex)
            {
                // As in TotalCharge, the failure is logged and returned to the client as an Error
                // field instead of being rethrown.
                PELVOTO.Common.Log.Error("更新所有缴费记录统计表时出现错误：", ex);
                result = new
                {
                    Error = ex.Message
                };
            }

            return new JsonResult { Data = result };
        }

        /// <summary>
        /// 获取最近的统计状态
        /// </summary>
        /// <returns></returns>
        [Authorize("10030117")]
        public virtual ActionResult GetLastTotalStatus()
        {
            object result = null;
            
            try{
                using (DbContext db = new DbContext(base.conn))
                {
                    // Reads the stored status for type Park_Total_Charge without running any
                    // update procedure.
                    var dt = db.QueryTable("select top 1 TotalTime,FinishTime,TotalStatus from Park_TotalStatus where type='Park_Total_Charge'");
                    // With no matching row, result stays null and the client receives Data null
                    // rather than an Error.
                    if (dt != null && dt.Rows.Count > 0) {
                        var row = dt.Rows[0];
                        // The DBNull checks play the role of the null tests on the dynamic rows in
                        // TotalCharge, giving the same empty-string and 0 defaults.
                        result = new
                        {
                            TotalTime = Convert.ToDateTime(row["TotalTime"]).ToString("yyyy-MM-dd HH:mm:ss"),
                            FinishTime = row["FinishTime"] == DBNull.Value ? "" : Convert.ToDateTime(row["FinishTime"]).ToString("yyyy-MM-dd HH:mm:ss"),
                            TotalStatus =  row["TotalStatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["TotalStatus"])
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("获取最近统计状态时出现错误：", ex);
                result = new
                {
                    Error = ex.Message
                };
            }

            return new JsonResult { Data = result };
        }
    }
}
