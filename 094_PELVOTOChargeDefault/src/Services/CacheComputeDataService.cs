/*
 * Loads parking tariff tables, a day-type calendar and calculation settings from the database, and
 * passes them to the charge computation through IComputeDataService. It reads them through a
 * DbContext opened from the given ConnectionManager. Each of the three is built on first access
 * and kept in a static field, so every instance in the process shares that first load and later
 * database changes are not picked up. Building the calendar reads the calculation settings first,
 * because the weekend and holiday flags are needed to construct it. Dispose releases the database
 * objects but leaves the static caches filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using TordeNia.Common.Data;

namespace PELVOTO.Charge.Default.Services
{
    public class CacheComputeDataService : PELVOTO.Charge.Services.IComputeDataService, IDisposable
    {
        private ConnectionManager _cm;
        private DbContext _dbContext;

        /// <summary>
        /// The DbContext is opened at construction; this instance owns both it and cm and releases
        /// both in Dispose.
        /// </summary>
        public CacheComputeDataService(ConnectionManager cm)
        {
            _cm = cm;
            _dbContext = _cm.GetDbContext();
        }

        protected IEnumerable<PeriodComputer.TariffTable> TariffTables
        {
            get
            {
                // _tbs is static, so the first instance to read this property loads the tables for
                // all instances.
                if (_tbs == null)
                {
                    var tbs = new List<PeriodComputer.TariffTable>();

                    string sql = @"select TariffID,ChargeMode,MaxCharge,AreaNo,CarType from Park_TariffM";
                    var heads = _dbContext.Query(sql);
                    // An empty Park_TariffM stops loading with an exception, so the IN lists built
                    // below are never empty.
                    if( heads.Count() == 0 )
                        throw new Exception("找不到收费表");
                    // The comma-joined ids form an IN list, so all periods and all detail rows
                    // come back in two queries rather than one query per head.
                    var sb = string.Join(",", heads.Select(i => i.TariffID.ToString()));
                    var periods = _dbContext.Query(string.Format("select TariffID,StTime,EndTime,SectTime from Park_ChargePeriod where TariffID in ({0})", sb));

                    var details = _dbContext.Query(string.Format("select * from Park_TariffD3 where TariffID in ({0})", sb));
                    foreach (var h in heads)
                    {
                        int id = h.TariffID;
                        var pds = periods.Where(i => (int)i.TariffID == id);
                        // Each head yields two tables. With j = 0 the table is TariffType 0, built
                        // from CycleNo 1 to 96. With j = 1 it is TariffType 1, built from CycleNo
                        // 97 and above. Both share the head's periods, cap, area and car type.
                        for (int j = 0; j <= 1; j++)
                        {
                            var t = new PeriodComputer.TariffTable();
                            t.CalendarType = (CalendarType)(int)h.ChargeMode;
                            t.MaxAmount = (int)h.MaxCharge;
                            BuildPeriods(t, pds);
                            t.CarType = (int)h.CarType;
                            t.AreaNo = h.AreaNo;
                            var tb = (j == 0) ? details.Where(i => (int)i.TariffID == id && i.CycleNo < 97) : details.Where(i => (int)i.TariffID == id && i.CycleNo > 96);
                            t.Type = (PeriodComputer.TariffType)j;
                            BuildTable(t, tb);
                            tbs.Add(t);
                        }
                    }

                    _tbs = tbs;
                }

                return _tbs;
            }
        }
        /// <summary>
        /// Returns a lazy filter over the cached tables; for a matching head, both of its tariff
        /// types are returned.
        /// </summary>
        public virtual IEnumerable<PeriodComputer.TariffTable> Search(string areaNo, int carType)
        {
            return TariffTables.Where(i => i.AreaNo == areaNo && i.CarType == carType);
        }
        private void BuildPeriods(PeriodComputer.TariffTable table, IEnumerable<dynamic> periods)
        {
            // With no period rows the table gets no periods, and no error is raised.
            if (periods != null && periods.Count() > 0)
            {
                foreach (var i in periods)
                {
                    var item = new PeriodComputer.TariffPeriod()
                    {
                        Start = i.StTime,
                        End = i.EndTime,
                        SectTime = TimeSpan.FromMinutes(i.SectTime)
                    };
                    table.AddPeroid(item);
                }
            }
        }
        private void BuildTable(PeriodComputer.TariffTable table, IEnumerable<dynamic> data)
        {
            foreach (var i in data)
            {
                var row = table.NewRow();
                row.No = i.CycleNo;
                row.Start = i.StTime;
                row.End = i.EndTime;
                var rowObj = i as IDictionary<string, object>;
                var step = TimeSpan.FromMinutes(15);
                // Walks 96 quarter-hour marks from 00:15 to 24:00 and copies the column of the
                // same name. At k = 1h45 the name is T0145; at k = 24h, Days is 1 and Hours is 0,
                // which gives T2400 rather than T0000.
                for (var k = step; k <= TimeSpan.FromHours(24); k += step )
                {
                    var part1 = (k.Days * 24 + k.Hours).ToString("D2");
                    var part2 = (k.Minutes).ToString("D2");
                    var name = "T" + part1 + part2;
                    // Each T column must be present in the row and hold a boxed short, otherwise
                    // the lookup or the unboxing cast throws.
                    row[name] = (short)rowObj[name];
                }
                table.Add(row);
            }
        }

        /// <summary>
        /// Static like _context and _tbs, so one calendar is shared by all instances.
        /// </summary>
        private static Calendar _calendar;

        protected Calendar Calendar
        {
            get
            {
                if (_calendar == null)
                {
                    // Settings are read first because the weekend and holiday flags are
                    // constructor arguments. Going through the virtual method lets a subclass
                    // supply them.
                    var context = this.BuildCalculateContext();
                    var cal = new Calendar(context.EnableWeekend, context.EnableHodiday);
                    var sql = @"select Year,Month,Day,DayType
                        from Park_Calendar";
                    var data = _dbContext.Query(sql);
                    foreach (var i in data)
                    {
                        var d = new DateTime((int)i.Year, (int)i.Month, (int)i.Day);
                        // DayType is shifted up by one when it is mapped, so a stored 0 becomes
                        // CalendarType 1.
                        cal.Add(d, (CalendarType)((int)i.DayType + 1));
                    }
                    _calendar = cal;
                }
                return _calendar;
            }
        }
        public virtual Calendar BuildCalendar()
        {
            return this.Calendar;
        }
        /// <summary>
        /// The union appends a DefaultCarType row taken from Park_CarType where DefaultCharge = 1,
        /// so the default car type is read like any other setting.
        /// </summary>
        static string SQL_QUERY_CONTEXT_PARAMS = @"select ItemName,ItemValue 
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

        private static CalculateContext _context;
        private static IEnumerable<PELVOTO.Charge.PeriodComputer.TariffTable> _tbs;

        protected CalculateContext CalculateContext
        {
            get
            {
                if (_context == null)
                {
                    var context = new CalculateContext();
                    var values = _dbContext.Query(SQL_QUERY_CONTEXT_PARAMS);
                    dynamic ctx = new ExpandoObject();
                    var kvCtx = ctx as IDictionary<String, Object>;
                    // Add throws on a repeated ItemName, so each setting, DefaultCarType included,
                    // must come back exactly once.
                    foreach (var i in values)
                        kvCtx.Add(i.ItemName, i.ItemValue);

                    context.EnableHodiday = (ctx.HolidayOpen == "1");
                    context.EnableWeekend = (ctx.WeekEndOpen == "1");
                    // A blank MExtendDays gives zero days. The other numeric settings are parsed
                    // with no fallback and throw if they are absent or not numbers.
                    context.MCardDelayTimeSpan = TimeSpan.FromDays(
                            !string.IsNullOrWhiteSpace(ctx.MExtendDays)
                                ? int.Parse(ctx.MExtendDays)
                                : 0);
                    context.FreeTimeSpan = TimeSpan.FromMinutes(int.Parse(ctx.FreeMinutes));
                    // A TariffCur of "1", or a blank one, gives a ratio of 1.0; any other value
                    // gives 0.1.
                    context.Ratio = ((!string.IsNullOrWhiteSpace(ctx.TariffCur)
                        ? ctx.TariffCur
                        : "1") == "1")
                        ? 1.0M
                        : 0.1M;
                    context.FreeLeaveSpan = TimeSpan.FromMinutes(int.Parse(ctx.FreeLeaveMinute));

                    context.HCardRepeatPayType = (HCardRepeatPayType)int.Parse(ctx.HourIterationPay);
                    context.SCardRepeatPayType = (SCardRepeatPayType)int.Parse(ctx.IOStorageCardRepeat);
                    // MOverNoCharge and SubAreaAll become true only when their value is 1.
                    context.MCardExpireInvalid = int.Parse(ctx.MOverNoCharge) == 1;
                    context.ThroughAreaCalcEnabled = int.Parse(ctx.SubAreaAll) == 1;
                    context.TariffComputeType = (TariffComputeType)int.Parse(ctx.FeeCrossDaysComputeMode);
                    context.DefaultCarType = int.Parse(ctx.DefaultCarType);
                    _context = context;
                }

                return _context;
            }
        }

        public virtual CalculateContext BuildCalculateContext()
        {
            return this.CalculateContext;
        }

        /// <summary>
        /// Nulling the fields makes a second call do nothing. The static caches stay filled for
        /// other instances.
        /// </summary>
        public void Dispose()
        {
            if( this._dbContext != null )
            {
                this._dbContext.Dispose();
                this._dbContext = null;
            }

            if( this._cm != null )
            {
                this._cm.Dispose();
                this._cm = null;
            }
        }
    }
}
