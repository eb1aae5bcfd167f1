/*
 * Works out the charge for a vehicle's current stay and records every step on one CalcResult.
 * CreateIOContext loads the stay by credential. ProcessBeginTime finds the begin time, rejects
 * free or already-paid cases, sorts discount computers into time-span and amount lists, and moves
 * the begin time forward by time-span discounts. Compute prices the stay through ComputeCore,
 * Discount subtracts amount discounts, and PostProcess caps repeat payments for HCard. Compute
 * depends on ProcessBeginTime having filled both lists and set the begin time, and CalcContext
 * supplies the settings used at every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Charge.Cards;
using PELVOTO.Charge.Discount;
using PELVOTO.Charge.PeriodComputer;
using PELVOTO.Charge.Services;

namespace PELVOTO.Charge
{
    public class TwiceCalculate: CalculateBase, IDisposable
    {
        /// <summary>
        /// Gives the IO context, discount providers and calculate context, and is disposed together
        /// with this object.
        /// </summary>
        private ICalculateDataService _calculateDataService;

        /// <summary>
        /// Holds time-span discounts in credential order; these are applied as a chain in
        /// DiscountTimeSpan.
        /// </summary>
        private List<TimeSpanDiscountComputer> _timespanDiscountComputers;

        /// <summary>
        /// Holds amount discounts in credential order; these are applied as a chain in Discount.
        /// </summary>
        private List<AmountDiscountComputer> _amountDiscountComputers;

        /// <summary>
        /// Is built once in the constructor, so every calculation on this instance uses the same
        /// free spans, ratio, default car type and repeat rules.
        /// </summary>
        protected CalculateContext CalcContext;

        private ComputerAbstractFactory _computerFactory;

        public TwiceCalculate(ICalculateDataService calcService, ComputerAbstractFactory computerFactory)
        {
            _calculateDataService = calcService;
            // Runs at construction, so a failure in the service surfaces here rather than during
            // Calculate.
            CalcContext = _calculateDataService.BuildCalculateContext();
            _computerFactory = computerFactory;

            // Both lists are created empty here and are only ever appended to, by
            // InitDiscountComputers.
            _timespanDiscountComputers = new List<TimeSpanDiscountComputer>();
            _amountDiscountComputers = new List<AmountDiscountComputer>();
        }

        protected override IOContext CreateIOContext()
        {
            IOContext ioContext = null;

            ioContext = _calculateDataService.CreateIOContext(Context.Parameters.Credential, Context.Parameters.CredentialType);

            // Fails when the credential matches no stay, or matches one with no current record.
            if (ioContext == null || ioContext.Current == null)
                throw new Exception("没有找到场内车记录");

            // A parameter car type of -1 keeps the car type stored on the record.
            if (Context.Parameters.CarType != -1)
                ioContext.CarType = Context.Parameters.CarType;

            // A current record that is already paid marks this calculation as a repeat, and
            // BuildComputer then picks the repeat computer.
            CalcResult.IsRepeated = ioContext.Current.HasPayed;
            CalcResult.OriginInTime = ioContext.OriginInTime.RemoveSecond();
            CalcResult.CalcEndTime = Context.Parameters.CalcEndTime.RemoveSecond();

            return ioContext;
        }

        protected override void ProcessBeginTime()
        {
            // The begin time must be stored before Valid runs, because the free-span check reads
            // CalcResult.CalcBeginTime.
            DateTime begin = ComputeBeginTime().RemoveSecond();

            CalcResult.CalcBeginTime = begin;

            Valid();

            InitDiscountComputers();

            // When time-span discounts exist, Amount is priced from the undiscounted begin time
            // before DiscountTimeSpan shifts it, so it holds the fee before the time discount;
            // Compute then prices from the shifted time.
            if (_timespanDiscountComputers.Count > 0)
            {
                CalcResult.Amount = ComputeCore();
            }

            DiscountTimeSpan();
        }

        protected DateTime ComputeBeginTime()
        {
            var timeComputerFactory = new BeginTimeComputers.TimeComputerFactory();
            var timeComputer = timeComputerFactory.Create(Context);
            var timeResult = timeComputer.Compute();

            // The begin time is recorded on the result even on failure, so callers still see it
            // when the first exception is rethrown.
            if (timeResult.ResultExceptions.Count() > 0)
            {
                CalcResult.CalcBeginTime = timeResult.Time.RemoveSecond();
                throw timeResult.ResultExceptions.First();
            }

            return timeResult.Time;
        }

        private void DiscountTimeSpan()
        {
            if (_timespanDiscountComputers != null && _timespanDiscountComputers.Count() > 0)
            {
                TimeSpan timeSpan = TimeSpan.Zero;
                DiscountRecord discountRlt;

                // Each computer starts where the previous discount ended. For example, if the
                // first computer grants 30 minutes and the second 15, the second sees begin+30,
                // and the begin time moves forward 45 minutes in total.
                foreach (var computer in _timespanDiscountComputers)
                {
                    computer.SetParameters(CalcResult.CalcBeginTime + timeSpan, CalcResult.CalcEndTime);
                    discountRlt = computer.Compute();

                    // The first zero discount stops the chain, and any later time-span computers
                    // are skipped.
                    if (discountRlt.TotalDiscount == 0)
                    {
                        break;
                    }

                    // TotalDiscount is read as whole minutes, and any fraction is dropped by the
                    // int cast.
                    timeSpan += TimeSpan.FromMinutes((int)discountRlt.TotalDiscount);

                    CalcResult.AddDiscountRecord(discountRlt);
                }

                CalcResult.DiscountTimeSpan = (int)timeSpan.TotalMinutes;
                CalcResult.CalcBeginTime += timeSpan;
            }
        }

        private void Valid()
        {
            var card = Context.IOContext.Card;

            // The comparison is inclusive. For example, with a begin time of 10:00, a free span of
            // 15 minutes and an end time of 10:15, the check throws code 201.
            if (!Context.IOContext.Current.HasPayed && CalcResult.CalcBeginTime + CalcContext.FreeTimeSpan >= CalcResult.CalcEndTime)
                throw new ResultException(201, "免费时长内");

            // For a paid stay, the grace period counts from the last paid calc end rather than
            // from the begin time.
            if (Context.IOContext.Current.HasPayed && Context.IOContext.Current.CalcEndDateTime + CalcContext.FreeLeaveSpan >= CalcResult.CalcEndTime)
                throw new ResultException(202, "免费离场时长内");

            // FreeToday means any paid history with a positive sum on the end date makes this stay
            // free.
            if (card is HCard && CalcContext.HCardRepeatPayType == HCardRepeatPayType.FreeToday && Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount) > 0)
                throw new ResultException(203, "今天已缴过费");

            // The 24-hour window ends at CalcEndTime, so any paid history with a calc end inside
            // it makes the stay free.
            if (card is IStorable && CalcContext.SCardRepeatPayType == SCardRepeatPayType.FreeInH24 && Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime >= CalcResult.CalcEndTime - TimeSpan.FromHours(24)).Sum(i => i.Amount) > 0)
                throw new ResultException(204, "24小时内已缴过费");

            if (card is IStorable && CalcContext.SCardRepeatPayType == SCardRepeatPayType.FreeToday && Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount) > 0)
                throw new ResultException(205, "今天已缴过费");
        }

        private void InitDiscountComputers()
        {
            IDiscountProvider provider;
            bool isValid;
            IDiscountComputer discountComputer;

            foreach (var credential in Context.Parameters.DiscountCredentials)
            {
                provider = _calculateDataService.GetDiscountProvider(credential.Category);
                isValid = false;

                // A DiscountValidException does not abort the calculation: its description becomes
                // a result message and its Valid flag decides whether to use the discount. Other
                // exceptions propagate.
                try
                {
                    isValid = provider.Valid(credential, Context);
                }
                catch (DiscountValidException ex)
                {
                    CalcResult.AddMessage(ex.Description);
                    isValid = ex.Valid;
                }

                if (isValid)
                {
                    discountComputer = provider.GetDiscountComputer(credential, Context);

                    // The runtime type of the computer decides which chain it joins, and a
                    // computer of neither type is dropped.
                    if (discountComputer is TimeSpanDiscountComputer)
                    {
                        _timespanDiscountComputers.Add((TimeSpanDiscountComputer)discountComputer);
                    }

                    if (discountComputer is AmountDiscountComputer)
                    {
                        _amountDiscountComputers.Add((AmountDiscountComputer)discountComputer);
                    }
                }
            }
        }

        protected override void Compute()
        {
            CalcResult.TotalAmount = ComputeCore();

            // With no time-span discounts, ProcessBeginTime never set Amount, so here it equals
            // the full charge.
            if (_timespanDiscountComputers.Count == 0)
            {
                CalcResult.Amount = CalcResult.TotalAmount;
            }
        }

        private decimal ComputeCore()
        {
            //计算来源停车场
            var areaNo = Area.DEFAULT_AREA_NO;
            if (Context.IOContext.Current.Area.IsCalcSelf)
                areaNo = Context.IOContext.Current.Area.AreaNo;
            var areaRecords = Context.IOContext.IORecords.Where(i => i.Area != null && i.Area.IsCalcSelf);
            // When through-area calculation is enabled, the last IO record whose area is
            // calculated on its own overrides the choice above.
            if (CalcContext.ThroughAreaCalcEnabled && areaRecords != null && areaRecords.Count() > 0)
                areaNo = areaRecords.Last().Area.AreaNo;

            //计算车型
            var carType = Context.Parameters.CarType;
            // The car type falls back in order: a parameter value of 1 or more, then the card's
            // fixed car type, then the default.
            if (carType < 1 && Context.IOContext.Card is IFixedCarType)
                carType = ((IFixedCarType)Context.IOContext.Card).CarType;
            if (carType < 1) carType = CalcContext.DefaultCarType;
            if (Context.IOContext.Card is TCard)
            {
                var tCard = (TCard)Context.IOContext.Card;
                // A TCard whose delayed expiry falls before the requested end time is priced as
                // the default car type, whatever was chosen above. This check uses the end time as
                // passed in, not the rounded value.
                if (tCard.DelayExpireDate < Context.Parameters.CalcEndTime)
                    carType = CalcContext.DefaultCarType;
            }

            var fee = Computer.Compute(CalcResult.CalcBeginTime, CalcResult.CalcEndTime, areaNo, carType);
            // The integer fee is scaled by Ratio. For example, a fee of 12 with a ratio of 0.5
            // gives 6.
            return (decimal)fee * CalcContext.Ratio;
        }

        protected override void Discount()
        {
            if (CalcResult.TotalAmount == 0)
                return;

            if (_amountDiscountComputers != null && _amountDiscountComputers.Count() > 0)
            {
                decimal total = 0;
                decimal compute = CalcResult.TotalAmount;
                DiscountRecord discountRlt;

                // Each computer is offered only what is left. For example, on a total of 20, a
                // first discount of 5 leaves 15 for the second.
                foreach (var computer in _amountDiscountComputers)
                {
                    computer.SetParameters(compute - total);
                    discountRlt = computer.Compute();

                    // A zero discount ends the chain, so later amount computers never run.
                    if (discountRlt.TotalDiscount == 0)
                    {
                        break;
                    }
                    
                    total += discountRlt.TotalDiscount;

                    CalcResult.AddDiscountRecord(discountRlt);
                }

                CalcResult.DiscountAmount = total;
                CalcResult.TotalAmount -= total;
            }
        }

        protected override void PostProcess()
        {
            if (CalcResult.TotalAmount == 0)
                return;

            // A same-day cap applies only when the stay begins and ends on the same date. It
            // counts paid history and paid IO records of this stay on the end date.
            if (Context.IOContext.Card is HCard && CalcContext.HCardRepeatPayType == HCardRepeatPayType.LimitByMax && CalcResult.CalcBeginTime.Date == CalcResult.CalcEndTime.Date)
            {
                var forPayed = Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount);
                var forCurrent = Context.IOContext.IORecords.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount);
                var amoutLmt = (decimal)Computer.GetMaxAmount() * CalcContext.Ratio;

                // Reduces the charge to the remaining room under the cap. For example, with a cap
                // of 20, 15 already paid today and a current charge of 10, the total of 25 exceeds
                // 20, so the charge becomes 5. A result below zero becomes zero.
                if (forPayed + forCurrent + CalcResult.TotalAmount > amoutLmt)
                {
                    CalcResult.AddMessage("重复进出场每日最高金额限制");
                    CalcResult.TotalAmount = amoutLmt - forPayed - forCurrent;
                    if (CalcResult.TotalAmount < 0)
                    {
                        CalcResult.TotalAmount = 0;
                    }
                }
            }

            // The 24-hour variant applies to stays of at most one day and counts payments whose
            // calc end lies within one day before CalcEndTime.
            if (Context.IOContext.Card is HCard && CalcContext.HCardRepeatPayType == HCardRepeatPayType.LimitByMaxH24 && CalcResult.CalcEndTime - CalcResult.CalcBeginTime <= TimeSpan.FromDays(1))
            {
                var forPayed = Context.IOContext.Histories.Where(i => i.HasPayed && CalcResult.CalcEndTime - i.CalcEndDateTime <= TimeSpan.FromDays(1)).Sum(i => i.Amount);
                var forCurrent = Context.IOContext.IORecords.Where(i => i.HasPayed && CalcResult.CalcEndTime - i.CalcEndDateTime <= TimeSpan.FromDays(1)).Sum(i => i.Amount);
                var amoutLmt = (decimal)Computer.GetMaxAmount() * CalcContext.Ratio;

                if (forPayed + forCurrent + CalcResult.TotalAmount > amoutLmt)
                {
                    CalcResult.AddMessage("重复进出场24小时最高金额限制");
                    CalcResult.TotalAmount = amoutLmt - forPayed - forCurrent;
                    if (CalcResult.TotalAmount < 0)
                    {
                        CalcResult.TotalAmount = 0;
                    }
                }
            }
        }

        public void Dispose()
        {
            // Only the data service is disposed; the computer factory is left alone.
            if (_calculateDataService is IDisposable)
                (_calculateDataService as IDisposable).Dispose();
        }

        protected override ComputerBase BuildComputer()
        {
            // An unpaid current record is priced by the regular computer, and a paid one by the
            // repeat computer.
            if (!Context.IOContext.Current.HasPayed)
            {
                return _computerFactory.CreateComputer();
            }
            return _computerFactory.CreateRepeatComputer();
        }
    }
}
