/*
 * Runs the charge calculation on in-memory data services with no database. TariffService supplies
 * the card, the entry records, the default area's tariff tables, a calendar and the free time.
 * Calculate feeds it to DefaultCalculate together with a ComputerFactory whose DefaultComputer and
 * RepeatComputer read the same service. Each table has one quarter-hour period and 96 rows of 96
 * prices that step up by one hourly price every four columns. WeekendTariffService feeds
 * DefaultComputer directly, with distinct prices per table, to show which table priced each part
 * of a long stay.
 */
using System;
using System.Collections.Generic;
using PELVOTO.Charge;
using PELVOTO.Charge.Cards;
using PELVOTO.Charge.Discount;
using PELVOTO.Charge.PeriodComputer;
using PELVOTO.Charge.Services;
using Xunit;

namespace PELVOTO.Tests
{
    public class ChargeTests
    {
        // A temporary car's stay priced on the default area's tariff: 5 for each started hour.
        class TariffService : ICalculateDataService
        {
            /// <summary>
            /// Each test sets these fields to shape the stay: entry time, free time, optional card
            /// and optional earlier record.
            /// </summary>
            public DateTime In;
            public TimeSpan FreeTimeSpan;
            public Card Card;
            public IORecord Earlier;

            public IOContext CreateIOContext(string credential, CredentialType credentialType)
            {
                // A card given by the test is used, and otherwise an HCard keyed by the
                // credential.
                var io = new IOContext { Card = Card ?? new HCard { CardNo = credential } };
                // The earlier record is added before the current stay's record.
                if (Earlier != null) io.Add(Earlier);
                io.Add(new IORecord { CardNo = credential, InTime = In, Area = new Area { AreaNo = "01" } });
                return io;
            }

            public IEnumerable<TariffTable> Search(string areaNo, int carType)
            {
                // Fails the test unless the calculation asks for the tariff of
                // Area.DEFAULT_AREA_NO.
                Assert.Equal(Area.DEFAULT_AREA_NO, areaNo);
                var tables = new List<TariffTable>();
                foreach (TariffType type in new[] { TariffType.LT24, TariffType.GT24 })
                {
                    var table = new TariffTable { Type = type, CalendarType = CalendarType.Normal, AreaNo = areaNo, CarType = carType };
                    // One period from midnight with 15-minute sections, matching the 96
                    // quarter-hour rows and columns below.
                    table.AddPeroid(new TariffPeriod { Start = new DateTime(1970, 1, 1), SectTime = TimeSpan.FromMinutes(15) });
                    for (int slot = 0; slot < 96; slot++)
                    {
                        var row = table.NewRow();
                        row.Start = new DateTime(1970, 1, 1).AddMinutes(15 * slot);
                        row.End = row.Start.AddMinutes(15);
                        // Integer division makes the price step by 5 every four columns. Columns
                        // 0–3 cost 5, columns 4–7 cost 10, and column 9 costs 5*(13/4)=15.
                        for (int i = 0; i < 96; i++) row[i] = 5 * ((i + 4) / 4);
                        table.Add(row);
                    }
                    tables.Add(table);
                }
                return tables;
            }

            public Calendar BuildCalendar() { return new Calendar(false, false); }

            /// <summary>
            /// DefaultCarType 1 is what the calculation can fall back on, since Calculate passes
            /// CarType −1.
            /// </summary>
            public CalculateContext BuildCalculateContext() { return new CalculateContext { FreeTimeSpan = FreeTimeSpan, DefaultCarType = 1 }; }

            /// <summary>
            /// Throws, so none of these tests may reach a discount lookup.
            /// </summary>
            public IDiscountProvider GetDiscountProvider(DiscountCategory category) { throw new NotSupportedException(); }
        }

        static CalcResult Calculate(TariffService service, DateTime exit)
        {
            ICalculate calculate = new DefaultCalculate(service, new ComputerFactory(service));
            // The credential A001 is also the card number of the MCard the monthly-card tests use.
            return calculate.Calculate(new Parameters { Credential = "A001", CarType = -1, CalcEndTime = exit });
        }

        class ComputerFactory : ComputerAbstractFactory
        {
            readonly IComputeDataService _service;
            public ComputerFactory(IComputeDataService service) { _service = service; }
            public override ComputerBase CreateComputer() { return new DefaultComputer(_service); }
            public override ComputerBase CreateRepeatComputer() { return new RepeatComputer(_service); }
        }

        [Fact]
        public void StayOfTwoHoursTwentyPaysThreeStartedHours()
        {
            var service = new TariffService { In = new DateTime(2026, 3, 2, 8, 0, 0) };
            CalcResult result = Calculate(service, new DateTime(2026, 3, 2, 10, 20, 30));

            Assert.Equal(200, result.Status);
            // The stay lasts 2h20 = 140 minutes, which starts the tenth quarter hour (column 9).
            // Column 9 costs 15, which is three started hours at 5.
            Assert.Equal(15m, result.TotalAmount);
            // The calculated end drops the seconds: 10:20:30 is counted as 10:20:00.
            Assert.Equal(new DateTime(2026, 3, 2, 10, 20, 0), result.CalcEndTime);
        }

        [Fact]
        public void StayWithinFreeTimeIsRejectedAsFree()
        {
            var service = new TariffService { In = new DateTime(2026, 3, 2, 8, 0, 0), FreeTimeSpan = TimeSpan.FromMinutes(15) };
            CalcResult result = Calculate(service, new DateTime(2026, 3, 2, 8, 10, 0));

            // A 10-minute stay within a free time of 15 minutes is answered with status CarIsFree
            // and a total of 0.
            Assert.Equal(ResultExceptionType.CarIsFree, result.Status);
            Assert.Equal(0m, result.TotalAmount);
        }

        [Fact]
        public void MonthlyCardExpiredBeforeEntryPaysFromEntryLikeATemporaryCar()
        {
            // The delayed expiry (1 March 12:00) lies before the entry at 08:00 on 2 March.
            var card = new MCard { CardNo = "A001", ExpireDate = new DateTime(2026, 3, 1, 12, 0, 0) };
            var service = new TariffService { In = new DateTime(2026, 3, 2, 8, 0, 0), Card = card };
            CalcResult result = Calculate(service, new DateTime(2026, 3, 2, 10, 20, 30));

            Assert.Equal(200, result.Status);
            // The card expired before the entry, so charging begins at the 08:00 entry and costs
            // the same 15 as a temporary car.
            Assert.Equal(new DateTime(2026, 3, 2, 8, 0, 0), result.CalcBeginTime);
            Assert.Equal(15m, result.TotalAmount);
        }

        [Fact]
        public void MonthlyCardExpiredBeforeAnEarlierStayPaysFromThatStay()
        {
            // An earlier stay (06:00 to 07:00) in a valid area also began after the delayed expiry.
            var card = new MCard { CardNo = "A001", ExpireDate = new DateTime(2026, 3, 1, 12, 0, 0) };
            var earlier = new IORecord { CardNo = "A001", InTime = new DateTime(2026, 3, 2, 6, 0, 0), OutTime = new DateTime(2026, 3, 2, 7, 0, 0), Area = new Area { AreaNo = "01" } };
            var service = new TariffService { In = new DateTime(2026, 3, 2, 8, 0, 0), Card = card, Earlier = earlier };
            CalcResult result = Calculate(service, new DateTime(2026, 3, 2, 10, 20, 30));

            Assert.Equal(200, result.Status);
            Assert.Equal(new DateTime(2026, 3, 2, 6, 0, 0), result.CalcBeginTime);
            // The stay from 06:00 to 10:20 lasts 4h20 = 260 minutes, which is column 17 (minute
            // 260 falls in the 18th quarter hour). That column costs 5*(21/4)=25.
            Assert.Equal(25m, result.TotalAmount);
        }

        // Each calendar type has an LT24 and a GT24 table, priced per started hour.
        class WeekendTariffService : IComputeDataService
        {
            /// <summary>
            /// Builds a table with perHour*((i+4)/4), so each started hour adds perHour. Unlike
            /// TariffService, the rows set no End.
            /// </summary>
            static TariffTable Table(CalendarType calendar, TariffType type, int perHour)
            {
                var table = new TariffTable { Type = type, CalendarType = calendar };
                table.AddPeroid(new TariffPeriod { Start = new DateTime(1970, 1, 1), SectTime = TimeSpan.FromMinutes(15) });
                for (int slot = 0; slot < 96; slot++)
                {
                    var row = table.NewRow();
                    row.Start = new DateTime(1970, 1, 1).AddMinutes(15 * slot);
                    for (int i = 0; i < 96; i++) row[i] = perHour * ((i + 4) / 4);
                    table.Add(row);
                }
                return table;
            }

            public IEnumerable<TariffTable> Search(string areaNo, int carType)
            {
                // Each of the four tables has its own hourly price: 1, 2, 10 or 20. The total
                // therefore shows which table priced which hours.
                return new[] { Table(CalendarType.Normal, TariffType.LT24, 1), Table(CalendarType.Normal, TariffType.GT24, 2),
                    Table(CalendarType.Weekend, TariffType.LT24, 10), Table(CalendarType.Weekend, TariffType.GT24, 20) };
            }

            public Calendar BuildCalendar() { return new Calendar(true, false); }

            public CalculateContext BuildCalculateContext() { return new CalculateContext(); }
        }

        [Fact]
        public void StayOverTwentyFourHoursPricesItsStartWithTheLT24TableAndTheRestWithGT24()
        {
            // Friday 20:00 to Saturday 22:00: 4 weekday hours on LT24 (1), 22 weekend hours on GT24 (20).
            var computer = new DefaultComputer(new WeekendTariffService());
            Assert.Equal(4 + 22 * 20, computer.Compute(new DateTime(2026, 3, 6, 20, 0, 0), new DateTime(2026, 3, 7, 22, 0, 0), "01", 1));
        }
    }
}
