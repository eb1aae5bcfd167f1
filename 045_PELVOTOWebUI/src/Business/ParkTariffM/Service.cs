/*
 * Backs a JSON page for maintaining parking tariff records (Park_TariffM) and their segment
 * records, and for trial fee calculation. Listing methods load rows through the BLL singletons,
 * join or project them into anonymous objects, and replace the area number "FFFFFFFFFF" with the
 * text returned by T. Save and ArgsToModel work as a pair: Save picks insert or update from
 * TariffID, and ArgsToModel copies the posted fields onto the entity. The Compute variants rebuild
 * the entry and exit times from separate date and time strings, then hand them to ChargeUtil.
 * Lookup results are cached in per-instance fields, so each page instance queries them at most
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using PELVOTO.WebUI.Base;
using PELVOTO.Entity;
using PELVOTO.Common;
using PELVOTO.Recharge.Chargers;
using Newtonsoft.Json;
using TordeNia.Common.Extensions;
using TordeNia.Web.Handlers;
using TordeNia.Web.Providers;


namespace PELVOTO.WebUI.Business.ParkTariffM
{
    [AuthorizeAttribute("11020300")]
    public class Service : PELVOTO.WebUI.Base.JsonPage
    {
        /// <summary>
        /// Filled on the first GetCarTypes call. Gets reuses it for the join.
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> _carTypes;
        private IEnumerable<Sys_TypeList> _sysArgs;
        /// <summary>
        /// Fixed 1970-01-01 placeholder. It is written to Midnight on every save and to LastGenTime
        /// when no real generation time exists.
        /// </summary>
        private DateTime UnixOrigin = new DateTime(1970, 1, 1);

        public object Gets()
        {
            IList<Park_TariffM> list = PELVOTO.BLL.Park_TariffM.Instance().GetList();
            var carTypes = GetCarTypes();
            var chargeModes = GetChargeModes();
            // The two group joins, each followed by DefaultIfEmpty, act as left outer joins, so a
            // tariff with an unknown car type or charge mode is still listed. Because KeyValuePair
            // is a struct, a missing match yields Key 0 and Value null, so CarTypeName or
            // ChargeModeName comes out null rather than throwing.
            var result = from record in list
                         join carType in carTypes on record.CarType equals carType.Key into g
                         join chargeMode in chargeModes on record.ChargeMode equals chargeMode.Key into g1
                         orderby record.AreaNo, record.CarType, record.ChargeMode, record.IsOverDay
                         from carType in g.DefaultIfEmpty()
                         from chargeMode in g1.DefaultIfEmpty()
                         select new
                         {
                             record.TariffID,
                             AreaNo = record.AreaNo == "FFFFFFFFFF" ? TordeNia.CardSystem.Role.WebUI.BasePage.T("公共区域") : record.AreaNo,
                             record.CarType,
                             CarTypeName = carType.Value,
                             record.ChargeMode,
                             ChargeModeName = chargeMode.Value,
                             record.TimeJumpMode,
                             record.FreeParkingMinute,
                             record.FreeLeaveMinute,
                             Midnight = record.Midnight.ToString("HH:mm"),
                             record.StayOver,
                             record.NotUseMax24H,
                             record.WeekEnd,
                             record.Remark,
                             record.MaxCharge,
                             LastGenTime = record.LastGenTime.ToString("yyyy-MM-dd HH:mm"),
                             record.Generated
                         };
            return result;
        }

        /// <summary>
        /// Lists every segment record, because the filter passed to GetList is empty. The sentinel
        /// area number is replaced in the same way as in Gets.
        /// </summary>
        public object GetsSeg()
        {
            IList<Park_TariffMSeg> list = PELVOTO.BLL.Park_TariffMSeg.Instance().GetList("");
            var result = list.Select(record => new
            {
                record.TariffID,
                AreaNo = record.AreaNo == "FFFFFFFFFF" ? TordeNia.CardSystem.Role.WebUI.BasePage.T("公共区域") : record.AreaNo,
                record.CarType,
                record.CarTypeName,
                record.LMDateTime,
                record.Remark
            });
            return result;
        }

        /// <summary>
        /// Checks that the segment exists before deleting it, so an unknown id throws an exception
        /// instead of returning false.
        /// </summary>
        public bool DeleteSeg(int id)
        {
            Park_TariffMSeg model = PELVOTO.BLL.Park_TariffMSeg.Instance().GetModel(id);
            if (model != null)
            {
                PELVOTO.BLL.Park_TariffMSeg.Instance().Delete(id);
                return true;
            }
            else throw new Exception("没有找到相应记录");
        }

        public object Get(int id)
        {
            Park_TariffM model = null;
            // An id of zero or less returns a fresh default entity to fill a blank form. Its
            // default Midnight, 0001-01-01 00:00, formats as "00:00".
            if (id > 0)
            {
                model = PELVOTO.BLL.Park_TariffM.Instance().GetModel(id);
            }
            else
            {
                model = new Park_TariffM();
            }
            // Reached only when an id greater than zero matches no row.
            if (model == null) throw new Exception("没有找到相应记录");
            return new
            {
                model.TariffID,
                model.AreaNo,
                model.CarType,
                model.ChargeMode,
                model.TimeJumpMode,
                model.FreeLeaveMinute,
                Midnight = model.Midnight.ToString("HH:mm"),
                model.StayOver,
                model.NotUseMax24H,
                model.WeekEnd,
                model.Remark,
                model.IsOverDay,
                model.MaxCharge
            };
        }

        public bool Save(dynamic args)
        {
            bool result = false;
            Park_TariffM model = null;
            // A TariffID of 0 means insert. Any other value means update. On insert, the creator
            // and last modifier are the same operator and share one timestamp.
            if (args.TariffID == 0)
            {
                model = new Park_TariffM();
                ArgsToModel(args, model);
                // The record is marked as not generated yet, with the 1970 placeholder as its
                // generation time.
                model.LastGenTime = UnixOrigin;
                model.Generated = false;
                model.COperID = (short)pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = model.COperID;
                model.LMDateTime = model.CDateTime;
                // Inserts store UploadStatus 1 and updates store 0, exactly as given here.
                model.UploadStatus = 1;
                result = PELVOTO.BLL.Park_TariffM.Instance().Add(model) > 0;
            }
            else
            {
                model = PELVOTO.BLL.Park_TariffM.Instance().GetModel(args.TariffID);
                // If the id no longer exists, the method returns false without throwing, unlike
                // Delete and DeleteSeg.
                if (model != null)
                {
                    ArgsToModel(args, model);
                    model.LMOperID = (short)pageMember.OperID;
                    model.LMDateTime = DateTime.Now;
                    // Any edit clears Generated, so the tariff must be generated again.
                    model.Generated = false;
                    model.UploadStatus = 0;
                    // Replaces DateTime.MinValue, which falls below the lower bound of SQL
                    // Server's datetime type, with the 1970 placeholder. Rows read back with a
                    // real time keep it.
                    if (model.LastGenTime == DateTime.MinValue) model.LastGenTime = UnixOrigin;
                    result = PELVOTO.BLL.Park_TariffM.Instance().Update(model);
                }
            }
            return result;
        }

        public bool Delete(int id)
        {
            Park_TariffM model = PELVOTO.BLL.Park_TariffM.Instance().GetModel(id);
            if (model != null)
            {
                // One batch removes rows with this TariffID from Park_ChargePeriod and
                // Park_TariffD3 first, then from Park_TariffM, in the order written. Only the
                // Park_TariffM row is checked for existence beforehand.
                string sqlFormat = @"
                    Delete Park_ChargePeriod where TariffID={0};
                    Delete Park_TariffD3 where TariffID={0};
                    Delete Park_TariffM where TariffID={0};";
                string sql = string.Format(sqlFormat, id);
                TordeNia.CardSystem.Function.DbHelperMSSQL.ExecuteSql(sql);
                return true;
            }
            else throw new Exception("没有找到相应记录");
        }

        public IEnumerable<KeyValuePair<int, string>> GetCarTypes()
        {
            if (_carTypes == null)
            {
                // GetList runs once, at this assignment. The Select projection is deferred, so it
                // is re-run over the fetched items on each enumeration.
                _carTypes = PELVOTO.BLL.Park_CarType.Instance().GetList()
                            .Select(i => new KeyValuePair<int, string>(i.CarTypeID, i.CarTypeName));
            }
            return _carTypes;
        }

        public IEnumerable<KeyValuePair<int, string>> GetChargeModes()
        {
            // A new provider is created on every call and nothing is cached, unlike car types.
            SysTypeProvider provider = new SysTypeProvider();
            return provider.GetSysTypes("ChargeMode");
        }

        public IEnumerable<KeyValuePair<int, string>> GetIsOverDays()
        {
            SysTypeProvider provider = new SysTypeProvider();
            return provider.GetSysTypes("IsOverDay");
        }

        public bool EnableCheckedNoSerarchChargeTab()
        {
            return ChargeUtil.EnableCheckedNoSerarchChargeTab();
        }

        public object Compute(dynamic args)
        {
            // All four values arrive as separate date and time strings. DateTime.Parse throws on
            // malformed text, and Combine joins each date with its time. For example, InDate
            // "2020-01-02" with InTime "08:30" becomes 2020-01-02 08:30.
            DateTime inDate = DateTime.Parse(args.InDate);
            DateTime inTime = DateTime.Parse(args.InTime);
            DateTime inDateTime = DateTimeExtensions.Combine(inDate, inTime);
            DateTime outDate = DateTime.Parse(args.OutDate);
            DateTime outTime = DateTime.Parse(args.OutTime);
            DateTime outDateTime = DateTimeExtensions.Combine(outDate, outTime);
            string areaNo = args.AreaNo;
            // CarType must be a numeric string, or int.Parse throws a FormatException.
            int carType = int.Parse(args.CarType);
            TempChargeRecord record = ChargeUtil.Compute(inDateTime, outDateTime, areaNo, carType);
            // The cast makes PayAmount resolve to the member declared on ChargeRecord. Only the
            // amount and the parked time are returned to the caller.
            return new { ((ChargeRecord)record).PayAmount, record.ParkTime };
        }

        /// <summary>
        /// Same input handling and result shape as Compute, but the fee comes from
        /// ChargeUtil.Compute2.
        /// </summary>
        public object Compute2(dynamic args)
        {
            DateTime inDate = DateTime.Parse(args.InDate);
            DateTime inTime = DateTime.Parse(args.InTime);
            DateTime inDateTime = DateTimeExtensions.Combine(inDate, inTime);
            DateTime outDate = DateTime.Parse(args.OutDate);
            DateTime outTime = DateTime.Parse(args.OutTime);
            DateTime outDateTime = DateTimeExtensions.Combine(outDate, outTime);
            string areaNo = args.AreaNo;
            int carType = int.Parse(args.CarType);
            TempChargeRecord record = ChargeUtil.Compute2(inDateTime, outDateTime, areaNo, carType);
            return new { ((ChargeRecord)record).PayAmount, record.ParkTime };
        }

        /// <summary>
        /// Same input handling and result shape as Compute, but the fee comes from
        /// ChargeUtil.computeSeg.
        /// </summary>
        public object computeSeg(dynamic args)
        {
            DateTime inDate = DateTime.Parse(args.InDate);
            DateTime inTime = DateTime.Parse(args.InTime);
            DateTime inDateTime = DateTimeExtensions.Combine(inDate, inTime);
            DateTime outDate = DateTime.Parse(args.OutDate);
            DateTime outTime = DateTime.Parse(args.OutTime);
            DateTime outDateTime = DateTimeExtensions.Combine(outDate, outTime);
            string areaNo = args.AreaNo;
            int carType = int.Parse(args.CarType);
            TempChargeRecord record = ChargeUtil.computeSeg(inDateTime, outDateTime, areaNo, carType);
            return new { ((ChargeRecord)record).PayAmount, record.ParkTime };
        }

        public IEnumerable<Sys_TypeList> SysArgs
        {
            get
            {
                if (_sysArgs == null)
                {
                    // Keeps only the rows with LangID 1. ToList on the next line runs the query
                    // once, so later reads reuse the stored list.
                    _sysArgs = PELVOTO.BLL.Sys_TypeList.Instance().GetList().Where(i => i.LangID == 1);
                    _sysArgs = _sysArgs != null ? _sysArgs.ToList() : Enumerable.Empty<Sys_TypeList>();
                }
                return _sysArgs;
            }
        }

        public IEnumerable<KeyValuePair<string, string>> GetAreas()
        {
            // Only areas with ChargeSeparate set are offered, each using its area number as both
            // key and text. The sentinel area is always appended last, so the list is never empty.
            IEnumerable<KeyValuePair<string, string>> areas = PELVOTO.BLL.Park_AreaParams.Instance().GetList()
                .Where(i => i.ChargeSeparate)
                .Select(i => new KeyValuePair<string, string>(i.AreaNo, i.AreaNo));
            if (areas == null) areas = Enumerable.Empty<KeyValuePair<string, string>>();
            return areas.Concat(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("FFFFFFFFFF", TordeNia.CardSystem.Role.WebUI.BasePage.T("公共区域"))
            });
        }

        protected override Type ModelType
        {
            // Reports Park_TariffM to the JsonPage base class as this page's entity type.
            get { return typeof(Park_TariffM); }
        }

        /// <summary>
        /// Copies only seven fields. On update, every other column keeps its stored value. On
        /// insert, the others stay at their defaults. Midnight is always overwritten with the 1970
        /// placeholder, whatever the form held.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_TariffM model)
        {
            model.TariffID = args.TariffID;
            model.AreaNo = args.AreaNo;
            model.CarType = args.CarType;
            model.ChargeMode = args.ChargeMode;
            model.Midnight = this.UnixOrigin;
            model.Remark = args.Remark;
            model.MaxCharge = args.MaxCharge;
        }

        /// <summary>
        /// Copies the full set of entity fields back onto the dynamic args object, including the
        /// audit columns and generation state that ArgsToModel does not read.
        /// </summary>
        protected virtual void ModelToArgs(Park_TariffM model, dynamic args)
        {
            args.TariffID = model.TariffID;
            args.AreaNo = model.AreaNo;
            args.ChargeUnit = model.ChargeUnit;
            args.CarType = model.CarType;
            args.ChargeMode = model.ChargeMode;
            args.TimeJumpMode = model.TimeJumpMode;
            args.FreeParkingMinute = model.FreeParkingMinute;
            args.FreeLeaveMinute = model.FreeLeaveMinute;
            args.Midnight = model.Midnight;
            args.StayOver = model.StayOver;
            args.NotUseMax24H = model.NotUseMax24H;
            args.WeekEnd = model.WeekEnd;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
            args.IsOverDay = model.IsOverDay;
            args.MaxCharge = model.MaxCharge;
            args.LastGenTime = model.LastGenTime;
            args.Generated = model.Generated;
        }
    }
}
