/*
 * Loads charging data from the database and turns it into the tariff tables, calendar and
 * calculation settings that the charge computation uses. Search reads the tariff headers for an
 * area and car type, then loads their periods and rate rows in two bulk queries and filters them
 * in memory per tariff. BuildCalendar depends on BuildCalculateContext for its weekend and holiday
 * flags. Both results are cached on the instance after the first call, so later database changes
 * are not seen. Dispose releases the database context and the connection manager that created it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Charge.PeriodComputer;
using TordeNia.Common.Data;
using System.Dynamic;
using System.Diagnostics;

namespace PELVOTO.Charge.Default.Services {
    public class DefaultComputeDataService : PELVOTO.Charge.Services.IComputeDataService, IDisposable {
        private ConnectionManager _cm;
        private TordeNia.Common.Data.DbContext _dbContext;
        /// <summary>
        /// Filled by the first BuildCalendar call and returned unchanged by every later call.
        /// </summary>
        private Calendar _calendar;
        /// <summary>
        /// Filled by the first BuildCalculateContext call; BuildCalendar also reads it.
        /// </summary>
        private CalculateContext _context;

        /// <summary>
        /// context querry using a condition 
        /// </summary>
        const string SQL_QUERY_CONTEXT_PARAMS = @"select ItemName,ItemValue 
                from Sys_InfoSet 
                where Systype='Parking'
                    and ItemName in 
                    ('FreeMinutes'
                    ,'HolidayOpen'
                    ,'WeekEndOpen'
                    ,'MExtendDays'
                    ,'TariffCur'
                    ,'FreeLeaveMinute'
                    ,'MExtendDays'
                    ,'HourIterationPay'
                    ,'IOStorageCardRepeat'
                    ,'MOverNoCharge'
                    ,'SubAreaAll'
                    ,'FeeCrossDaysComputeMode'                    
                    )
					union all
					select 'DefaultCarType' ItemName,cast(CarTariffID as varchar(5)) ItemValue
					from Park_CarType
					where DefaultCharge=1
            ";

        /// <summary>
        ///     constructor
        /// </summary>
        /// <param name="cm">db connectin manager</param>
        public DefaultComputeDataService(ConnectionManager cm) {
            _cm = cm;
            // The context comes from the manager passed in, and Dispose releases both.
            _dbContext = _cm.GetDbContext();
        }

        /// <summary>
        ///  search tariff table accoring to area number and car type
        /// </summary>
        /// <param name="areaNo">area number</param>
        /// <param name="carType">car type</param>
        /// <returns></returns>
        public virtual IEnumerable<PELVOTO.Charge.PeriodComputer.TariffTable> Search(string areaNo, int carType) {
            List<TariffTable> result = new List<TariffTable>();

            Stopwatch watch = new Stopwatch();
            watch.Start();

            // Quotes in the area number are doubled and a null area becomes an empty string before
            // it is placed into the SQL text; carType is an int, so it is formatted directly.
            var query = _dbContext.Query(string.Format(
                    @"select TariffID,ChargeMode,MaxCharge from Park_TariffM where areaNo='{0}' and carType={1}"
                    , (areaNo ?? string.Empty).Replace("'", "''"), carType
                ));

            // With no matching tariff this throws, so a successful call never returns an empty
            // list.
            if (query.Count() == 0) {
                throw new Exception(string.Format("找不到收费表,区域编号:{0},车型:{1}", areaNo, carType));
            }

            // The tariff ids become a comma list such as "3,7" for the IN clauses, so periods and
            // rate rows each take one query instead of one per tariff.
            string ids = string.Join(",", query.Select(i => i.TariffID.ToString()));

            var q2 = _dbContext.Query(string.Format(
                @"select TariffID,StTime,EndTime,SectTime from Park_ChargePeriod where TariffID in ({0})", ids
                ));

            var q3 = _dbContext.Query(string.Format(
                  @"select * from Park_TariffD3 where TariffID in ({0})", ids
                ));

            foreach (var item in query) {
                int id = item.TariffID;
                var subQ2 = q2.Where(i => (int)i.TariffID == id);

                // Each tariff yields two tables that share the calendar type, maximum and periods:
                // pass 0 builds the LT24 table and pass 1 builds the GT24 table.
                for (var i = 0; i < 2; i++) {
                    TariffTable table = new TariffTable();
                    table.CalendarType = (CalendarType)(int)item.ChargeMode;
                    table.MaxAmount = (int)item.MaxCharge;
                    BuildPeriods(table, subQ2);

                    IEnumerable<dynamic> subQ3 = null;

                    if (i == 0) {
                        // Rows with CycleNo up to 96 go to LT24 and rows from 97 up go to GT24;
                        // for example cycle 96 lands in the first table and 97 in the second.
                        subQ3 = q3.Where(t => (int)t.TariffID == id && t.CycleNo < 97);
                        table.Type = TariffType.LT24;
                        BuildTable(table, subQ3);
                    }
                    else {
                        subQ3 = q3.Where(t => (int)t.TariffID == id && t.CycleNo > 96);
                        table.Type = TariffType.GT24;
                        BuildTable(table, subQ3);
                    }

                    result.Add(table);
                }
            }

            watch.Stop();
            Debug.WriteLine("load tariff table:" + watch.ElapsedMilliseconds);

            return result;
        }


        /// <summary>
        /// describe period
        /// </summary>
        /// <param name="table">tariff table</param>
        /// <param name="periods">period sequence</param>
        private void BuildPeriods(TariffTable table, IEnumerable<dynamic> periods) {
            // With null or no period rows the table is left without periods.
            if (periods != null && periods.Count() > 0) {
                foreach (var i in periods) {
                    TariffPeriod p = new TariffPeriod();
                    p.Start = i.StTime;
                    p.End = i.EndTime;
                    // SectTime is stored in minutes, so a value of 30 becomes a 30-minute span.
                    p.SectTime = TimeSpan.FromMinutes(i.SectTime);
                    table.AddPeroid(p);
                }
            }
        }


        private void BuildTable(TariffTable table, IEnumerable<dynamic> data) {
            foreach (var i in data) {
                var row = table.NewRow();
                row.No = i.CycleNo;
                row.Start = i.StTime;
                row.End = i.EndTime;

                IDictionary<string, object> dicProperty = i as IDictionary<string, object>;

                // The loop reads 96 columns in 15-minute steps, T0015 through T2400. At 24 hours
                // TimeSpan reports Days=1 and Hours=0, so H is computed as 1*24+0 and gives "24",
                // and the last column is T2400 rather than T0000.
                for (TimeSpan t = TimeSpan.FromMinutes(15); t <= TimeSpan.FromHours(24); t = t.Add(TimeSpan.FromMinutes(15))) {
                    var H = ((int)(t.Days * 24 + t.Hours)).ToString("D2");
                    var mm = (t.Minutes).ToString("D2");
                    var p = "T" + H + mm;
                    // A boxed short can only be unboxed as short, so the value is cast to short
                    // first and then widened to int. A missing column makes the dictionary lookup
                    // throw.
                    row[p] = (int)(short)dicProperty[p];
                }

                table.Add(row);
            }
        }


        /// <summary>
        ///  build calendar object
        /// </summary>
        /// <returns></returns>
        public virtual PELVOTO.Charge.Calendar BuildCalendar() {
            // Returns the cached calendar, so Park_Calendar is read only once per instance.
            if (_calendar != null) return _calendar;

            Stopwatch watch = new Stopwatch();
            watch.Start();

            var context = BuildCalculateContext();
            Calendar result = new Calendar(context.EnableWeekend, context.EnableHodiday);
            var query = _dbContext.Query(
   @"select Year,Month,Day,DayType
                  from Park_Calendar");

            foreach (dynamic i in query) {
                DateTime d = new DateTime((int)i.Year, (int)i.Month, (int)i.Day);
                // The stored DayType is shifted by one before the cast; for example DayType 0
                // becomes CalendarType value 1.
                result.Add(d, (CalendarType)((int)i.DayType + 1));
            }

            watch.Stop();
            Debug.WriteLine("load Calendar table:" + watch.ElapsedMilliseconds);

            _calendar = result;

            return _calendar;
        }

        public virtual PELVOTO.Charge.CalculateContext BuildCalculateContext() {
            if (_context == null) {
                var result = new PELVOTO.Charge.CalculateContext();
                var otherSettings = _dbContext.Query(SQL_QUERY_CONTEXT_PARAMS);
                dynamic settings = new ExpandoObject();
                var param = settings as IDictionary<string, Object>;

                // Each ItemName must come back only once, because Add throws on a repeated key. A
                // name absent from the rows makes the later member access throw.
                foreach (dynamic i in otherSettings) {
                    param.Add(i.ItemName, i.ItemValue);
                }

                // Only the exact string "1" enables holidays or weekends; any other value disables
                // them.
                result.EnableHodiday = settings.HolidayOpen == "1";
                result.EnableWeekend = settings.WeekEndOpen == "1";

                // A blank MExtendDays gives zero days; for example "3" gives three days.
                result.MCardDelayTimeSpan = !string.IsNullOrWhiteSpace(settings.MExtendDays) ? TimeSpan.FromDays(int.Parse(settings.MExtendDays)) : TimeSpan.FromDays(0);

                // These settings have no fallback, so a blank or non-numeric value makes int.Parse
                // throw.
                result.FreeTimeSpan =
                    TimeSpan.FromMinutes(int.Parse(settings.FreeMinutes));

                // A blank TariffCur gives a ratio of 1 and "1" also gives 1; any other non-blank
                // value gives 0.1.
                result.Ratio = !string.IsNullOrWhiteSpace(settings.TariffCur) ? (settings.TariffCur == "1" ? 1 : 0.1M) : 1;

                result.FreeLeaveSpan = TimeSpan.FromMinutes(int.Parse(settings.FreeLeaveMinute));

                result.HCardRepeatPayType = (HCardRepeatPayType)int.Parse(settings.HourIterationPay);

                result.SCardRepeatPayType = (SCardRepeatPayType)int.Parse(settings.IOStorageCardRepeat);

                result.MCardExpireInvalid = int.Parse(settings.MOverNoCharge) == 1;

                result.ThroughAreaCalcEnabled = int.Parse(settings.SubAreaAll) == 1;

                result.TariffComputeType = (TariffComputeType)int.Parse((settings.FeeCrossDaysComputeMode));

                // This value comes from the union branch, which casts the CarTariffID of the
                // Park_CarType row marked DefaultCharge=1.
                result.DefaultCarType = int.Parse(settings.DefaultCarType);

                _context = result;
            }

            return _context;
        }

        /// <summary>
        /// Each field is set to null after disposal, so a second Dispose call does nothing.
        /// </summary>
        public void Dispose() {
            if (_dbContext != null) {
                _dbContext.Dispose();
                _dbContext = null;
            }

            if (_cm != null) {
                _cm.Dispose();
                _cm = null;
            }
        }
    }
}
