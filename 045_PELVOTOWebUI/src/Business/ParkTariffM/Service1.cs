/*
 * Serves the AJAX endpoints for the parking tariff screen. Tariff headers in Park_TariffM are read
 * through one shared SQL template whose where clause is filled in on each call, and written by
 * binding the incoming JSON onto Model and passing it to Service. Segment records go through the
 * Park_TariffMSeg business layer. In both Save and SaveSeg, a TariffID of 0 in the JSON selects
 * the create path and any other value selects the edit path, which stamps the operator and time.
 * Compute joins separate date and time strings and asks the Calc_PeriodCharge2 stored procedure
 * for the fee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web;
using System.Web.Script.Serialization;
using PELVOTO.Entity;
using PELVOTO.DeviceDeploy;
using TordeNia.Web.Handlers;
using TordeNia.Web.Providers;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.WebUI;
using ALROREN.Report;
using PELVOTO.BLL;
using NPOI;
using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS;
using NPOI.Util;
using TordeNia.Common.Ajax;
using TordeNia.Common.Extensions;
using NPOI.HSSF.Util;

namespace PELVOTO.WebUI.Business.ParkTariffM
{
    /// <summary>
    /// 停车费用参数设定
    /// </summary>
    [AuthorizeAttribute("11020300")]
    public class Service1 : Base.DefaultService
    {
        /// <summary>
        /// Holds Park_TariffM fields that the JSON binder fills and that Save hands to
        /// Service.Insert or Service.Update together with the table name from Table.
        /// </summary>
        class Model
        {
            public int TariffID { get; set; }
            public string AreaNo { get; set; }
            public int ChargeUnit { get; set; }
            public int CarType { get; set; }//车类型
            public int ChargeMode { get; set; }//收费模式
            public int TimeJumpMode { get; set; }//时间跳转模式
            public int FreeParkingMinute { get; set; }//免费停车时间
            public int FreeLeaveMinute { get; set; }//免费离场时间
            /// <summary>
            /// Only the time of day matters for display: the query returns it as MidnightName, the
            /// first five characters of a style-8 conversion (HH:mm).
            /// </summary>
            public DateTime Midnight { get; set; }//几点是一天开始
            public int StayOver { get; set; }//通宵
            public bool NotUseMax24H { get; set; }//本费率不适用简单包天计算
            public string WeekEnd { get; set; }//周末
            public string Remark { get; set; }//备注
            public int COperID { get; set; }//创建人
            public DateTime? CDateTime { get; set; }//创建时间
            public int LMOperID { get; set; }//修改人
            public DateTime? LMDateTime { get; set; }//修改时间
            public int IsOverDay { get; set; }//跨天
            public int MaxCharge { get; set; }//最大金额
            /// <summary>
            /// 最后生成时间
            /// </summary>
            public DateTime? LastGenTime { get; set; }
            /// <summary>
            /// 是否生成 — 终端专用
            /// </summary>
            public bool Generated { get; set; }

            /// <summary>
            /// Save's edit path resets this to 0 together with Generated.
            /// </summary>
            public int UploadStatus { get; set; }

            /// <summary>
            /// Gives a new record a fixed date part for Midnight instead of DateTime's default of
            /// year 1.
            /// </summary>
            public Model()
            {
                this.Midnight = new DateTime(1970, 1, 1);
            }
        }
        /// <summary>
        /// {0} receives the where clause: "1=1" for all rows, or "A.TariffID=n" for one. The left
        /// joins keep tariffs that have no matching car type or charge-mode entry, and those rows
        /// get null display columns. Charge-mode names come only from Sys_TypeList rows with LangID
        /// 1.
        /// </summary>
        static readonly string SQL_TEMPLATE_QUERY_TariffM = @"select A.TariffID
	            ,A.AreaNo 
	            ,A.CarType 
	            ,B.CarTypeName as CarTypeDisplay 
	            ,A.ChargeMode
	            ,T.ItemName as ChargeModeDisplay 
	            ,A.TimeJumpMode
	            ,A.FreeParkingMinute
	            ,A.FreeLeaveMinute 
                ,Midnight
	            ,convert(varchar(5),A.Midnight,8) as MidnightName
	            ,A.StayOver,A.NotUseMax24H
	            ,A.WeekEnd
	            ,A.Remark
	            ,A.MaxCharge
                ,A.LastGenTime
	            ,convert(varchar(19),A.LastGenTime,120) as LastGenTimeName
	            ,A.Generated 
                ,A.CDateTime
                ,A.COperID
                ,A.LMDateTime
                ,A.LMOperID
            from Park_TariffM as A
            left join Park_CarType as B on A.CarType=B.CarTypeID
            left join Sys_TypeList as T on T.LangID=1 and SysType='ChargeMode' and ItemID=A.ChargeMode
            where {0}";
        /// <summary>
        /// Returns every tariff row. AreaNo is changed only in the returned objects, not in the
        /// database.
        /// </summary>
        public ActionResult Gets()
        {
            string sql = string.Format(SQL_TEMPLATE_QUERY_TariffM, "1=1");
            var list = Service.Query(sql);
            foreach (dynamic item in list)
            {
                // The area number FFFFFFFFFF is shown to the client as the translated public-area
                // label.
                if (item.AreaNo == "FFFFFFFFFF")
                {
                    item.AreaNo = T.T("公共区域");
                }
            }
            return new JsonResult
            {
                Data = list
            };
        }

        /// <summary>
        /// 取参数定义
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Get(int id)
        {
            // An id of 0 returns a stub with TariffID 0, so the form starts a new record, and Save
            // later takes its create path.
            if (id == 0)
            {
                return new JsonResult
                {
                    Data = new { TariffID = 0 }
                };
            }
           
            var sql = string.Format(SQL_TEMPLATE_QUERY_TariffM, "A.TariffID=" + id);
            var list = Service.Query(sql);
            // A missing id raises an exception instead of returning an empty result.
            if (list.Count() == 0) throw new Exception("not found");

            return new JsonResult
            {
                Data = list.First(),
            };
        }
        protected string Table { get { return "Park_TariffM"; } }
        /// <summary>
        /// Returns true whenever no exception escapes. An edit whose TariffID matches no single row
        /// writes nothing.
        /// </summary>
        public ActionResult Save([Bind(Format = Format.Json)]dynamic json) 
        {
            var binder = new ModelBinder();

            dynamic data = json;
            //新增
            if (data.TariffID == 0)
            {
                Model m = new Model();
                // Only the fields present in the JSON are copied onto the fresh Model. The creator
                // and creation time are then set on the server side.
                binder.BindModel(json, m);
                m.COperID = OperID;
                m.CDateTime = DateTime.Now;
                Service.Insert(m, new string[] { "TariffID" }, true, Table);
            }
            else
            {
                // The stored row is loaded first, so fields absent from the JSON keep their saved
                // values once the binder overlays the rest. Convert.ToInt32 keeps the value that
                // goes into the SQL text numeric.
                string sql = string.Format(SQL_TEMPLATE_QUERY_TariffM, "A.TariffID=" + Convert.ToInt32(json.TariffID));
                IEnumerable<Model> list = Service.Query<Model>(sql);
                if (list != null && list.Count() == 1)
                {
                    var m = list.First();
                    binder.BindModel(json, m);
                    m.LMOperID = OperID;
                    m.LMDateTime = DateTime.Now;
                    // Clearing Generated and UploadStatus means every edited tariff stops counting
                    // as generated and uploaded.
                    m.Generated = false;
                    m.UploadStatus = 0;
                    Service.Update(m, new string[] { "TariffID" }, null, false, Table);
                }
            }
            return new JsonResult
            {
                Data = true
            };
        }
        /// <summary>
        /// Returns false without saving when Exists reports a match for the same car type and area.
        /// The create path passes 0 to Exists and the edit path passes the record's own TariffID.
        /// </summary>
        public ActionResult SaveSeg([Bind(Format = Format.Json)] dynamic json)
        {
            var binder = new ModelBinder();

            dynamic data = json;
            PELVOTO.Entity.Park_TariffMSeg item = new PELVOTO.Entity.Park_TariffMSeg();
            bool Exists;
            //新增
            if (data.TariffID == 0)
            {
                // Only the area, car type and remark come from the JSON; everything else on a new
                // segment keeps its entity defaults.
                item.AreaNo = json.AreaNo;
                item.CarType = Convert.ToInt32(json.CarType); //车类型
                item.Remark = json.Remark;
                item.COperID = (int)this.OperID;
                item.CDateTime = DateTime.Now;
                Exists = PELVOTO.BLL.Park_TariffMSeg.Instance().Exists(0, item.CarType, item.AreaNo);
                if (Exists)
                    return new JsonResult
                    {
                        Data = false
                    };
                else
                {
                    PELVOTO.BLL.Park_TariffMSeg.Instance().Add(item);
                }
            }
            else
            {//修改
                // The stored segment is loaded, and only the area, car type, remark and modifier
                // fields are overwritten before the duplicate check.
                item = PELVOTO.BLL.Park_TariffMSeg.Instance().GetModel(json.TariffID);
                item.AreaNo = json.AreaNo;
                item.CarType = Convert.ToInt32(json.CarType); //车类型
                item.Remark = json.Remark;
                item.LMOperID = (int)this.OperID;
                item.LMDateTime = DateTime.Now;
                Exists = PELVOTO.BLL.Park_TariffMSeg.Instance().Exists(json.TariffID, item.CarType, item.AreaNo);
                if (Exists)
                    return new JsonResult
                    {
                        Data = false
                    };
                else
                {
                    PELVOTO.BLL.Park_TariffMSeg.Instance().Update(item);
                }
            }
            return new JsonResult
            {
                Data = true
            };
        }

        /// <summary>
        /// Same id-0 stub convention as Get, here for segment records.
        /// </summary>
        public ActionResult GetSeg(int id)
        {
            if (id == 0)
            {
                return new JsonResult
                {
                    Data = new { TariffID = 0 }
                };
            }
            PELVOTO.Entity.Park_TariffMSeg item = PELVOTO.BLL.Park_TariffMSeg.Instance().GetModel(id);
            if (item == null) throw new Exception("not found");

            return new JsonResult
            {
                Data = item,
            };
        }

        /// <summary>
        /// Checks that the tariff exists, then removes its charge periods, its Park_TariffD3 rows
        /// and finally the header, all in one batch. An unknown id throws.
        /// </summary>
        public ActionResult Delete(int id)
        {
            var sql = string.Format(SQL_TEMPLATE_QUERY_TariffM, "A.TariffID=" + id);
            var list = Service.Query(sql);
            if (list != null && list.Count() > 0)
            {
                var sqltpl = @"
                    Delete Park_ChargePeriod where TariffID={0};
                    Delete Park_TariffD3 where TariffID={0};
                    Delete Park_TariffM where TariffID={0};";
                var sql1 = string.Format(sqltpl, id);
                Service.Excute(sql1);

                return new JsonResult
                {
                    Data = true
                };
            }
            else
            {
                throw new Exception("没有找到相应记录");
            }
        }

        /// <summary>
        /// Builds Key/Value pairs of car type id and name. Under the en_US language, each name is
        /// passed through BasePage.T.
        /// </summary>
        public ActionResult GetCarTypes()
        {
            var sql = @"select CarTypeID as [Key]
	                        ,CarTypeName as [Value]
                        from Park_CarType";
            var data = Service.Query(sql);
            if (BasePage.GetLang() == "en_US")
            {
                foreach (dynamic item in data)
                {
                    item.Value = BasePage.T(item.Value);
                }
            }
            var list = data;
            return new JsonResult
            {
                Data = list
            };
        }

        public ActionResult GetChargeModes()
        {
            // Lists come from the ChargeMode system type, the same type the query's Sys_TypeList
            // join uses for ChargeModeDisplay.
            var provider = new SysTypeProvider();
            var data = provider.GetSysTypes("ChargeMode");
            return new JsonResult
            {
                Data = data
            };
        }

        public ActionResult GetIsOverDays()
        {
            // Options for the IsOverDay field of Model.
            var provider = new SysTypeProvider();
            var data = provider.GetSysTypes("IsOverDay");
            return new JsonResult
            {
                Data = data
            };
        }

        /// <summary>
        /// 费用计算
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult Compute([Bind(Format = Format.Json)]dynamic json)
        {
            // Date and time arrive as separate strings. Combine merges each pair into one
            // DateTime, and DateTime.Parse throws on text it cannot read.
            DateTime inDate = DateTime.Parse(json.InDate);
            DateTime inTime = DateTime.Parse(json.InTime);
            var inTime2 = inDate.Combine(inTime);

            DateTime outDate = DateTime.Parse(json.OutDate);
            DateTime outTime = DateTime.Parse(json.OutTime);
            var outTime2 = outDate.Combine(outTime);

            var areaNo = (string)json.AreaNo;
            // int.Parse throws on a missing or non-numeric car type before the area check runs.
            int carType = int.Parse(json.CarType);

            if (string.IsNullOrWhiteSpace(areaNo)) throw new ArgumentNullException("areaNo");

            // The span is computed locally only to report minutes. The fee itself comes entirely
            // from the stored procedure.
            var period = outTime2 - inTime2;

            var connStr = this.Service.Connection.ConnectionString;
            var amount = (decimal)(0m);
            using (var conn = new System.Data.SqlClient.SqlConnection(connStr))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "Calc_PeriodCharge2";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // @Amount is declared as an output decimal with scale 2, so the returned fee
                    // has two decimal places.
                    cmd.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("@CarType",carType),
                        new System.Data.SqlClient.SqlParameter("@AreaNo",areaNo),
                        new System.Data.SqlClient.SqlParameter("@InTime",inTime2),
                        new System.Data.SqlClient.SqlParameter("@OutTime",outTime2),
                        new System.Data.SqlClient.SqlParameter("@Amount",amount){
                            Direction=System.Data.ParameterDirection.Output,
                            SqlDbType=System.Data.SqlDbType.Decimal,
                            Scale=2,
                        }
                    });
                    cmd.ExecuteNonQuery();

                    // The output is read from the last parameter because @Amount was added last in
                    // AddRange.
                    amount = (decimal)cmd.Parameters[cmd.Parameters.Count - 1].Value;
                }
                conn.Close();
            }

            // Period rounds partial minutes up: for example, 90 minutes 30 seconds becomes 91.
            return new JsonResult
            {
                Data = new { Amount = amount, Period = Math.Ceiling(period.TotalMinutes) }
            };
        }


        public JsonResult GetAreas()
        {
            // Only areas flagged ChargeSeparate=1 are listed, each using its number as both key
            // and value.
            var sql = @"select AreaNo as [Key],AreaNo as [Value] from Park_AreaParams where ChargeSeparate=1";
            var list = Service.Query(sql);
            var zero = new { Key = "FFFFFFFFFF", Value = T.T("公共区域") };
            // The public area entry is appended at the end, so the list always has at least one
            // item even when no area qualifies.
            list = list.Concat(Enumerable.Repeat(zero, 1));
            return new JsonResult
            {
                Data = list
            };
        }
    }
}
