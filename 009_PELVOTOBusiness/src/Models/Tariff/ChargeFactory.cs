/*
 * Builds the fee calculator for one tariff. It loads the tariff master record and that tariff's
 * charge periods, turns each period into a fixed, free or stepped timeline, and combines them with
 * a daily cap into an IChargeCompute. The calculator class is named in application settings, and
 * the cross-day one can be replaced through the feeSettings section. When no class can be created
 * from a name, a built-in calculator is used. Create returns null when the tariff has no periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Business.Models.Tariff;
using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.Business.Models.Tariff
{
    ///<summary>
    ///工厂类，负责生产计费对象
    ///</summary>
    public class ChargeFactory
    {
        ///<summary>
        ///生成对象
        ///</summary>
        ///<param name="TariffID"></param>
        ///<param name="isOver">是否过夜费用</param>
        ///<returns></returns>
        public IChargeCompute Create(int TariffID, bool isOver)
        {
            IChargeCompute obj = null;
            var master = BLL.Park_TariffM.Instance().GetModel(TariffID);
            if (master == null) throw new NullReferenceException("park_tariffm");

            // GetList runs once here, but the filter is deferred, so Count() and the loop in
            // GenChargeCompute each enumerate the list again.
            var details = from p in BLL.Park_ChargePeriod.Instance().GetList()
                          where p.TariffID == TariffID
                          select p;

            if (master != null &&
                details != null &&
                details.Count() > 0)
            {
                obj = GenChargeCompute(master, details, isOver);
            }

            return obj;
        }

        private static IChargeCompute GenChargeCompute(Entity.Park_TariffM master, IEnumerable<Entity.Park_ChargePeriod> details, bool isOver)
        {
            // The master's MaxCharge becomes the cap for a whole day, separate from each stepped
            // period's own cap.
            Dayline dayline = new Dayline()
            {
                MaxCharge = (decimal)master.MaxCharge
            };

            List<Timeline> periods = new List<Timeline>();

            TimeSpan s = TimeSpan.FromHours(24);
            foreach (var item in details)
            {
                var StTimeSpan = item.StTime.ToTimeSpan();
                var EndTiemSpan = item.EndTime.ToTimeSpan();
                // An end time at or before the start wraps past midnight: 22:00 to 06:00 gives
                // -16h, so the duration is 24h - 16h = 8h; equal times give a full 24h.
                var d = EndTiemSpan - StTimeSpan <= TimeSpan.Zero ? (s + EndTiemSpan - StTimeSpan) : (EndTiemSpan - StTimeSpan);
                // A positive fixed charge takes priority; a period with no fixed, first-step or
                // step charge is free; any other period is stepped.
                if (item.FixCharge > 0)
                {
                    FixTimeline fix = new FixTimeline(StTimeSpan, d);
                    fix.FixCharge = (decimal)item.FixCharge;
                    fix.FreeTime = new TimeSpan(0, item.FreeMinutes, 0);
                    periods.Add(fix);
                }
                else if (item.FixCharge == 0 && item.SectCharge == 0 && item.FstSectCharge == 0)
                {
                    FreeTimeLine fre = new FreeTimeLine(StTimeSpan, d);
                    fre.FreeTime = new TimeSpan(0, item.FreeMinutes, 0);
                    periods.Add(fre);
                }
                else
                {
                    StepTimeline step = new StepTimeline(StTimeSpan, d);
                    step.FirstCharge = (decimal)item.FstSectCharge;
                    step.FirstTime = new TimeSpan(0, item.FstSectTime, 0);
                    step.SectCharge = (decimal)item.SectCharge;
                    step.SectTime = new TimeSpan(0, item.SectTime, 0);
                    step.FreeTime = new TimeSpan(0, item.FreeMinutes, 0);
                    step.MaxCharge = (decimal)item.MaxCharge;
                    periods.Add(step);
                }
            }

            // "Compute" names the same-day calculator class and "OverCompute" the cross-day one;
            // feeSettings can replace only the latter.
            string second = System.Configuration.ConfigurationManager.AppSettings["Compute"];
            string over = System.Configuration.ConfigurationManager.AppSettings["OverCompute"];
            var section = System.Configuration.ConfigurationManager.GetSection("feeSettings")
                as Configuration.FeeSettingSection;

            if (section != null)
            {
                var param = new Parameters.ParkParameters();
                // The override applies only when a fee mode's key matches the park's cross-day
                // compute mode.
                var fee = section.FeeModes.FirstOrDefault(i => i.Key == param.FeeCrossDaysComputeMode);
                if (fee != null) over = fee.Type;
            }
            IChargeCompute result = null;
            if (isOver)
            {
                result = Create(over, dayline, periods);
                if (result != null) return result;
                return new OverChargeCompute(dayline, periods);
            }
            else
            {
                result = Create(second, dayline, periods);
                if (result != null) return result;
                return new SecondChargeCompute(dayline, periods);
            }
        }

        private static IChargeCompute Create(string config, Dayline dayline, List<Timeline> periods)
        {
            if (!string.IsNullOrWhiteSpace(config))
            {
                // Type.GetType needs an assembly-qualified name unless the type is in this
                // assembly or mscorlib. Activator then needs a constructor taking (Dayline,
                // List<Timeline>) and throws if none exists. A blank name, an unknown type, or a
                // type that is not an IChargeCompute gives null.
                var type = Type.GetType(config);
                if (type != null)
                    return Activator.CreateInstance(type, dayline, periods) as IChargeCompute;
            }

            return null;
        }
    }
}
