/*
 * Reads and replaces the charge periods of one tariff. GetsByID and GetsByIDSeg return the stored
 * Park_ChargePeriod and Park_ChargePeriodSeg rows of a tariff as JSON. SaveList and SaveListSeg
 * take a JSON array of rows, clear what is stored for the first row's tariff, and insert the
 * posted rows stamped with the current operator and time. SaveListSeg writes only after CheckSeg
 * accepts the rows as one unbroken chain, and SaveList ends by setting Generated=0 for the tariff
 * in Park_TariffM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using PELVOTO.WebUI.Base;
using PELVOTO.Entity;
using PELVOTO.BLL;
using System.Collections;
using TordeNia.Common.Data;

namespace PELVOTO.WebUI.Business.ParkChargePeriod
{
    public class Service1 : DefaultService
    {

        /// <summary>
        /// Row bound from each posted item in SaveList and inserted into Park_ChargePeriod, with
        /// AutoID named in the insert's exclusion list.
        /// </summary>
        class Model
        {
            public int AutoID { get; set; }
            public int TariffID { get; set; }
            public string PeriodName { get; set; }
            public DateTime StTime { get; set; }
            public DateTime EndTime { get; set; }
            public int FreeMinutes { get; set; }
            public int FstSectTime { get; set; }
            public int FstSectCharge { get; set; }
            public int SectTime { get; set; }
            public int SectCharge { get; set; }
            public int FixCharge { get; set; }
            public int MaxCharge { get; set; }
            public string Remark { get; set; }
            public int COperID { get; set; }
            public DateTime CDateTime { get; set; }
            public int LMOperID { get; set; }
            public DateTime LMDateTime { get; set; }
            public int FixMin { get; set; }
            public int CycTime { get; set; }

            /// <summary>
            /// If the binder leaves StTime or EndTime unset, they still hold 1970-01-01 midnight
            /// rather than DateTime.MinValue.
            /// </summary>
            public Model()
            {
                var dt = new DateTime(1970, 1, 1);
                this.StTime = dt;
                this.EndTime = dt;
            }
        }

        public TordeNia.Web.Result.ActionResult GetsByID(int id)
        {
            var sql = @"select * from Park_ChargePeriod where TariffID=" + id;
            var libRecords = Service.Query(sql);
            return new TordeNia.Web.Result.JsonResult { Data = libRecords };
        }
        public TordeNia.Web.Result.ActionResult GetsByIDSeg(int id)
        {
            var sql = @"select * from Park_ChargePeriodSeg where TempFlag=0 and TariffID=" + id;
            var libRecords = Service.Query(sql);
            return new TordeNia.Web.Result.JsonResult { Data = libRecords };
        }


        public TordeNia.Web.Result.ActionResult SaveListSeg([Bind(Format = Format.Json)]object json)
        {
            var items = json as IEnumerable<Object>;

            // An absent or empty array is reported as success without touching stored rows.
            if (items == null || items.Count() == 0)
                return new TordeNia.Web.Result.JsonResult { Data = true };

            var tariffID = -1;
            var first = true;
            var binder = new TordeNia.Common.Ajax.ModelBinder();
            var data = new List<PELVOTO.Entity.Park_ChargePeriodSeg>();
            foreach (var item in items)
            {
                var model = new PELVOTO.Entity.Park_ChargePeriodSeg();
                var p = item as IDictionary<string, object>;
                // The client's creation and modification times are dropped before binding; both
                // are set from the server clock below.
                p.Remove("CDateTime");
                p.Remove("LMDateTime");
                binder.BindModel(item, model);

                // Only the first item's TariffID decides which stored rows are replaced; later
                // items are added under whatever TariffID they carry.
                if (first)
                {
                    tariffID = model.TariffID;
                    first = false;
                }

                // Keeps only the time of day, moved onto 1970-01-01 so CheckSeg compares times on
                // one day: 08:30 on any date becomes 1970-01-01 08:30. Seconds are lost, and both
                // the short time text and the parse follow the current culture.
                model.StTime = Convert.ToDateTime("1970-01-01 " + model.StTime.ToShortTimeString());
                model.EndTime = Convert.ToDateTime("1970-01-01 " + model.EndTime.ToShortTimeString());

                model.COperID = (int)base.OperID;
                model.LMOperID = (int)base.OperID;
                model.CDateTime = DateTime.Now;
                model.LMDateTime = DateTime.Now;
                data.Add(model);
            }

      

            if (!CheckSeg(data))
            {
                return new TordeNia.Web.Result.JsonResult { Data = false };
            }
            // DelPerByTariff gets the first item's tariff, then each checked row is added in
            // posted order through the BLL.
            PELVOTO.BLL.Park_ChargePeriodSeg.Instance().DelPerByTariff(tariffID);
            //插入
            foreach (var item in data)
            {
                PELVOTO.BLL.Park_ChargePeriodSeg.Instance().Add(item);
            }
            

            return new TordeNia.Web.Result.JsonResult { Data = true };
        }


        /// <summary>
        /// Takes the rows in posted order: each must start exactly where the previous one ended and
        /// share the first row's CycTime, and the first start to the last end must equal CycTime
        /// hours. An empty list leaves both dates at the default, gets a day added, and fails
        /// because 86400 seconds is not 0.
        /// </summary>
        public bool CheckSeg(List<PELVOTO.Entity.Park_ChargePeriodSeg> list)
        {

            var cycleTime = 0;
            bool first = true;
            DateTime st = new DateTime();
            DateTime et = new DateTime();
            DateTime last = new DateTime();
            foreach (var item in list)
            {
                if (first)
                {
                    st = item.StTime;
                    et = item.EndTime;
                    cycleTime = item.CycTime;

                    first = false;
                }
                else
                {
                    if (item.StTime != last)
                        return false;

                    if (item.CycTime != cycleTime)
                        return false;
                }

                last = item.EndTime;
            }

            // An end at or before the first start means the chain crosses midnight, so a day is
            // added: rows 08:00–20:00 and 20:00–08:00 end at 08:00 the next day, a 24-hour span.
            if (last <= st) 
                last = last.AddDays(1);

            var span = (last - st);

            // Compared in whole seconds, so the two rows above pass only with CycTime 24, which
            // needs exactly 86400.
            if (span.TotalSeconds != cycleTime * 3600)
                return false;

            return true;
        }

        public TordeNia.Web.Result.ActionResult SaveList([Bind(Format = Format.Json)]object json)
        {
            var items = json as IEnumerable<Object>;
            string sqlDel = @"DELETE Park_ChargePeriod WHERE TariffID={0}";
            if (items == null || items.Count() == 0)
                return new TordeNia.Web.Result.JsonResult { Data = true };

            var tariffID = -1;
            var first = true;
            var binder = new TordeNia.Common.Ajax.ModelBinder();
            // One transaction, so an item that fails leaves the stored periods as they were.
            Service.BeginTransaction();
            try
            {
                foreach (var item in items)
                {
                    var model = new Model();
                    var p = item as IDictionary<string, object>;
                    p.Remove("CDateTime");
                    p.Remove("LMDateTime");
                    binder.BindModel(item, model);



                    //保存ID的时候。清空记录重新插入
                    if (first)
                    {
                        // The delete uses the first item's TariffID and runs once, before any
                        // insert.
                        Service.Excute(string.Format(sqlDel, model.TariffID));
                        tariffID = model.TariffID;
                        first = false;
                    }

                    //保存数据
                    model.COperID = base.OperID;
                    model.LMOperID = base.OperID;
                    model.CDateTime = DateTime.Now;
                    model.LMDateTime = DateTime.Now;
                    Service.Insert(model, new[] { "AutoID" }, true,
                                          "Park_ChargePeriod");
                }
                Service.Commit();
            }
            catch
            {
                Service.Rollback();
                // Rethrowing after the rollback keeps the original error and skips the Generated
                // reset below.
                throw;
            }

            if (tariffID != -1)
            {
                // This update runs after Commit, outside the transaction, so a failure here leaves
                // the new periods stored.
                var sql = "Update Park_TariffM Set Generated=0 Where TariffID= " + tariffID;

                Service.Excute(sql);
            }

            return new TordeNia.Web.Result.JsonResult { Data = true };
        }
    }
}
