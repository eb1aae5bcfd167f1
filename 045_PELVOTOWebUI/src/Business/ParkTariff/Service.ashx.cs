/*
 * Answers authorized JSON calls for park tariff setup. GetPackages is a lazy iterator that turns a
 * tariff, the other tariffs with the same area and charge mode, its charge periods and the car
 * type list into packed request strings. Its lookups and exceptions run only as the caller
 * enumerates, and it yields in a fixed order: settings, period starts, car type names, then rate
 * rows. The remaining methods list controllers and read or save the holiday, weekend and cross-day
 * fee parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.Business.Models.Tariff;
using PELVOTO.WebUI.Base;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Server.Packages;

namespace PELVOTO.WebUI.Business.ParkTariff
{
    [Authorize("11020300")]
    public class Service : JsonPage
    {
        public IEnumerable<string> GetPackages(dynamic args)
        {
            var tariffID = args.TariffID;
            var list = Park_TariffM.Instance().GetList() ?? Enumerable.Empty<PELVOTO.Entity.Park_TariffM>();
            var t = list.FirstOrDefault(i => i.TariffID == tariffID);
            if (t == null) throw new Exception("未找到相应收费表");
            // Every tariff with the found tariff's area and charge mode is sent, not just the
            // requested one, and they keep the list's order.
            var tariffs = list.Where(i => i.AreaNo == t.AreaNo && i.ChargeMode == t.ChargeMode).ToList();
            if (tariffs == null || tariffs.Count == 0) throw new NullReferenceException("没有相应收费表");
            var count = tariffs.Count();

            var charges = new ChargeFactory();
            // Charge periods are filtered by the requested tariff only, not by each tariff in the
            // group.
            var cps = Park_ChargePeriod.Instance().GetList().ProcessNull().Where(i => i.TariffID == t.TariffID);
            if (cps == null || cps.Count() == 0)
                throw new Exception("没有设置收费时段");
            var p2102 = new X2102ReqPackage();
            var s = new SystemParameters();
            var p = new ParkParameters();

            // The byte is the character '1' or '0' depending on the ICAsID setting.
            p2102.ICReadWriteMode = s.ICAsID ? (byte)'1' : (byte)'0';
            p2102.ICSectorNo = (byte)s.PSector1;
            p2102.FreeMinutes = (byte)p.FreeMinutes;
            p2102.FreeLeaveMinute = (byte)p.FreeLeaveMinute;
            p2102.FeeMode = 8;
            p2102.SetSerial();
            yield return new ParkStringPack().Pack(p2102);

            var p2121 = new X2121ReqPackage();
            p2121.SetSerial();
            var ni = 0;
            // When only one period exists, no slot is written and the package carries only its
            // serial.
            if (cps.Count() > 1)
                foreach (var cp in cps)
                {
                    // A period start becomes a 15-minute slot index, for example 07:30 is 450
                    // minutes and 450 / 15 = 30.
                    var td = (int)cp.StTime.ToTimeSpan().TotalMinutes / 15;
                    p2121[ni] = (byte)td;
                    ni++;
                }
            p2121.SetSerial();
            yield return new ParkStringPack().Pack(p2121);

            var p2122 = new X2122ReqPackage();
            p2122.SetSerial();
            // The position of a car type in this ordered list is both its name slot in p2122 and
            // the CarType byte stamped on its rate rows.
            var carTypes = Park_CarType.Instance().GetList().ProcessNull().OrderBy(i => i.CarTariffID).Select(i => new
            {
                CarTariffID = i.CarTariffID,
                Name = i.CarTypeName,
                CarTypeID = i.CarTypeID
            }).ToList();
            // At most eight names are written, and fewer when the list is shorter.
            for (var n = 0; n < 8; n++)
            {
                if (n >= carTypes.Count)
                    break;
                p2122[n] = carTypes[n].Name;
            }
            p2122.SetSerial();
            yield return new ParkStringPack().Pack(p2122);
            var i1 = 0;
            for (i1 = 0; i1 < count; i1++)
            {
                var item = tariffs[i1];
                var tt = TariffTable.CreateTariffTable(item.TariffID);
                // First throws if a tariff's car type is not in the car type list, which ends the
                // enumeration.
                var ct = carTypes.First(m => m.CarTypeID == item.CarType);
                var index = carTypes.IndexOf(ct);
                foreach (var p2142 in tt.PackRows())
                {
                    p2142.SetSerial();
                    // The index is set after SetSerial, so each row carries the car type's list
                    // position, for example 2 for the third type.
                    p2142.CarType = (byte)index;
                    yield return new ParkStringPack().Pack(p2142);
                }
            }
        }

        public object GetControllersByAreaNo(string areaNo)
        {
            var controllers = DeviceBase.Gets<ControllerDevice>().ProcessNull();
            var area = Park_AreaParams.Instance().GetList().ProcessNull().FirstOrDefault(i => i.AreaNo == areaNo);

            var values = controllers.Where(i => i.BelongAreaID == (area.AreaID)).ToList();
            if (values == null)
                return null;
            return values.Select(i => new { caNo = i.ControllerNo });
        }

        public object GetControllers()
        {
            var controllers = DeviceBase.Gets<ControllerDevice>();
            if (controllers == null)
                return null;
            // An InOutFlag of 1 gets the entrance label and any other value gets the exit label.
            return controllers.Select(i => new { caNo = i.ControllerNo, name = T(i.FullName), inOut = ((i.InOutFlag == (short)1) ?T("入口") : T("出口")) });
        }

        public object GetParams()
        {
            var p = new ParkParameters();
            return new { EnableHoliday = p.EnableHoliday, EnableWeekend = p.EnableWeekend, FeeCrossDaysComputeMode = p.FeeCrossDaysComputeMode };
        }

        public bool SaveParams(dynamic args)
        {
            var ret = false;
            var p = new ParkParameters();
            // A flag is true only when the argument equals the string "true".
            p.EnableHoliday = args.EnableHoliday == "true";
            p.EnableWeekend = args.EnableWeekend == "true";
            // A non-numeric value makes int.Parse throw before anything is saved.
            p.FeeCrossDaysComputeMode = int.Parse(args.FeeCrossDaysComputeMode.ToString());
            ret = p.Save();
            return ret;
        }
    }
}
