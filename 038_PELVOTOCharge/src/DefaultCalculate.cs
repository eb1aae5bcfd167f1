/*
 * Computes the charge for a vehicle's current stay by overriding the steps of CalculateBase.
 * ProcessBeginTime asks a begin-time computer for the start of the charged time. It then checks
 * the free and repeat-payment rules, which throw ResultException, and builds discount computers
 * from the request's credentials. Time discounts are applied by pushing the begin time forward.
 * Compute picks an area and car type, prices the span and scales it by Ratio. Discount subtracts
 * amount discounts, and PostProcess caps repeated charges for HCard. The amount discount list is
 * filled only in ProcessBeginTime, so Discount finds none unless that step ran first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Charge.Discount;
using PELVOTO.Charge.Services;
using PELVOTO.Charge.Cards;
using PELVOTO.Charge.PeriodComputer;

namespace PELVOTO.Charge
{
    public class DefaultCalculate : CalculateBase, IDisposable
    {
        private ICalculateDataService _calculateDataService;
        private List<TimeSpanDiscountComputer> _timespanDiscountComputers;
        private List<AmountDiscountComputer> _amountDiscountComputers;

        /// <summary>
        /// Built once in the constructor from the data service. It supplies free spans,
        /// repeat-payment modes, Ratio, the default car type and the through-area switch used by
        /// every step below.
        /// </summary>
        protected CalculateContext CalcContext;
        private PeriodComputer.ComputerAbstractFactory _computerFactory;

        public DefaultCalculate(ICalculateDataService calcService, PeriodComputer.ComputerAbstractFactory computerFactory)
        {
            this._calculateDataService = calcService;
            this.CalcContext = _calculateDataService.BuildCalculateContext();
            this._computerFactory = computerFactory;

            this._timespanDiscountComputers = new List<TimeSpanDiscountComputer>();
            this._amountDiscountComputers = new List<AmountDiscountComputer>();
        }
       
        /// <summary>
        /// Throws when the credential finds no record or no current record. A CarType of -1 keeps
        /// the record's own car type. Repeat status and both times are copied into CalcResult,
        /// truncated to the minute.
        /// </summary>
        protected override IOContext CreateIOContext()
        {
            IOContext ioContext = null;
            ioContext = _calculateDataService.CreateIOContext(Context.Parameters.Credential, Context.Parameters.CredentialType);

            if (ioContext == null || ioContext.Current == null)
                throw new Exception("没有找到场内车记录");

            if(Context.Parameters.CarType != -1)
                ioContext.CarType = Context.Parameters.CarType;

            this.CalcResult.IsRepeated = ioContext.Current.HasPayed;
            this.CalcResult.OriginInTime = ioContext.OriginInTime.RemoveSecond();
            this.CalcResult.CalcEndTime = Context.Parameters.CalcEndTime.RemoveSecond();

            return ioContext;
        }

        /// <summary>
        /// The begin time must be set before Valid, which compares it with the end time. Time
        /// discounts run after validation, so the free-time check uses the undiscounted begin time.
        /// </summary>
        protected override void ProcessBeginTime()
        {
            var beginTime = ComputeBeginTime().RemoveSecond();
            CalcResult.CalcBeginTime = beginTime;

            Valid();

            InitDiscountComputers();

            DiscountTimeSpan();
        }

        protected DateTime ComputeBeginTime()
        {
            BeginTimeComputers.TimeComputerFactory factory = new BeginTimeComputers.TimeComputerFactory();
            BeginTimeComputers.BeginTimeComputer comptuer = factory.Create(Context);

            var result = comptuer.Compute();
            // When the chain reports exceptions, the time it reached is still stored in CalcResult
            // before the first exception is thrown.
            if (result.ResultExceptions.Count() > 0)
            {
                this.CalcResult.CalcBeginTime = result.Time.RemoveSecond();   
                throw result.ResultExceptions.First();
            }
            
            return result.Time;
        }

        /// <summary>
        /// Each computer is given a begin time already shifted by the earlier discounts. The loop
        /// stops at the first computer that returns zero, so the computers after it are not
        /// applied. Example: begin 08:00, first gives 30 minutes, second sees 08:30 and gives 60,
        /// so the begin time becomes 09:30 and DiscountTimeSpan is 90.
        /// </summary>
        private void DiscountTimeSpan()
        {
            if (_timespanDiscountComputers != null && _timespanDiscountComputers.Count() > 0)
            {
                TimeSpan discountTimeSpan = TimeSpan.Zero;

                foreach (TimeSpanDiscountComputer computer in _timespanDiscountComputers)
                {
                    computer.SetParameters(this.CalcResult.CalcBeginTime + discountTimeSpan, this.CalcResult.CalcEndTime);
                    DiscountRecord dr = computer.Compute();
                    if (dr.TotalDiscount == 0)
                    {
                        break;
                    }

                    // TotalDiscount is cast to whole minutes, so any fraction is dropped.
                    discountTimeSpan += TimeSpan.FromMinutes((int)dr.TotalDiscount);
                    this.CalcResult.AddDiscountRecord(dr);
                }

                this.CalcResult.DiscountTimeSpan = (int)discountTimeSpan.TotalMinutes;
                this.CalcResult.CalcBeginTime += discountTimeSpan;
            }
        }

        /// <summary>
        /// The free time applies only to an unpaid current record. A record already paid gets the
        /// free leave span instead, counted from its previous calculation end. The history checks
        /// treat any paid amount above zero, on the same calendar date or within the last 24 hours,
        /// as a repeat.
        /// </summary>
        private void Valid()
        {
            Cards.Card card = Context.IOContext.Card;

            if (!Context.IOContext.Current.HasPayed && CalcResult.CalcBeginTime + this.CalcContext.FreeTimeSpan >= CalcResult.CalcEndTime)
                throw new ResultException(ResultExceptionType.CarIsFree, "免费时长内");

            if (Context.IOContext.Current.HasPayed && Context.IOContext.Current.CalcEndDateTime + CalcContext.FreeLeaveSpan >= CalcResult.CalcEndTime)
                throw new ResultException(ResultExceptionType.CarIsFreeOnRepeat, "免费离场时长内");

            if (card is HCard && CalcContext.HCardRepeatPayType == HCardRepeatPayType.FreeToday
                && Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount) > 0)
                throw new ResultException(ResultExceptionType.CarIsRepeatOnFreeDay, "今天已缴过费");

            if (card is IStorable && CalcContext.SCardRepeatPayType == SCardRepeatPayType.FreeInH24
                && Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime >= CalcResult.CalcEndTime - TimeSpan.FromHours(24)).Sum(i => i.Amount) > 0)
                throw new ResultException(ResultExceptionType.CarIsRepeatInH24, "24小时内已缴过费");

            if (card is IStorable && this.CalcContext.SCardRepeatPayType == SCardRepeatPayType.FreeToday
                && Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount) > 0)
                throw new ResultException(ResultExceptionType.StoredCarIsRepeatOnFreeDay, "今天已缴过费");
        }

        /// <summary>
        /// A DiscountValidException has its description recorded, and its own Valid flag decides
        /// the credential; any other exception from Valid propagates. A computer of both kinds
        /// joins both lists.
        /// </summary>
        private void InitDiscountComputers()
        {           
            List<object> list = new List<object>();
            foreach (DiscountCredential credential in Context.Parameters.DiscountCredentials)
            {
                var provider = _calculateDataService.GetDiscountProvider(credential.Category);

                bool valid = false;
                try
                {
                    valid = provider.Valid(credential, Context);
                }
                catch (DiscountValidException ex)
                {
                    CalcResult.AddMessage(ex.Description);
                    valid = ex.Valid;
                }

                if (valid)
                {
                    IDiscountComputer computer = provider.GetDiscountComputer(credential, Context);
                    
                    if (computer is TimeSpanDiscountComputer)
                    {
                        _timespanDiscountComputers.Add((TimeSpanDiscountComputer)computer);
                    }
                    if (computer is AmountDiscountComputer)
                    {
                        _amountDiscountComputers.Add((AmountDiscountComputer)computer);
                    }
                }
            }
        }

        /// <summary>
        /// The area is the current one if it charges itself, else the default area. With
        /// through-area charging, the last record whose area charges itself wins instead.
        /// </summary>
        protected override void Compute()
        {
            String areaNo = Context.IOContext.Current.Area.IsCalcSelf ? Context.IOContext.Current.Area.AreaNo : Area.DEFAULT_AREA_NO;

            if (CalcContext.ThroughAreaCalcEnabled)
            {
                var enabledAreaIORecords = Context.IOContext.IORecords.Where(i => i.Area != null && i.Area.IsCalcSelf);
                if (enabledAreaIORecords != null && enabledAreaIORecords.Count() > 0)
                    areaNo = enabledAreaIORecords.Last().Area.AreaNo;
            }

            // Car type falls back from the request, to the card's fixed type, to the default when
            // each value is below 1.
            int carType = Context.Parameters.CarType;
            if (carType < 1 && Context.IOContext.Card is IFixedCarType)
                carType = ((IFixedCarType)Context.IOContext.Card).CarType;

            if (carType < 1)
                carType = CalcContext.DefaultCarType;

            // A TCard whose delayed expiry is before the calculation end is priced as the default
            // car type.
            if (Context.IOContext.Card is TCard)
            {
                TCard tCard = Context.IOContext.Card as TCard;
                if (tCard.DelayExpireDate < Context.Parameters.CalcEndTime)
                    carType = CalcContext.DefaultCarType;
            }

            int amount = Computer.Compute(this.CalcResult.CalcBeginTime, this.CalcResult.CalcEndTime, areaNo, carType);

            // Amount keeps the undiscounted charge; TotalAmount is reduced later by Discount and
            // PostProcess.
            this.CalcResult.TotalAmount = this.CalcResult.Amount = amount * CalcContext.Ratio;
        }

        /// <summary>
        /// Each computer sees the amount less the earlier discounts and stops the loop by returning
        /// zero, as in DiscountTimeSpan.
        /// </summary>
        protected override void Discount()
        {
            if (this.CalcResult.TotalAmount == 0)
                return;

            if (_amountDiscountComputers != null && _amountDiscountComputers.Count() > 0)
            {
                decimal discountAmount = 0;

                foreach (AmountDiscountComputer computer in _amountDiscountComputers)
                {
                    computer.SetParameters(this.CalcResult.Amount - discountAmount);
                    DiscountRecord dr = computer.Compute();
                    if (dr.TotalDiscount == 0)
                    {
                        break;
                    }

                    discountAmount += dr.TotalDiscount;
                    this.CalcResult.AddDiscountRecord(dr);
                }

                this.CalcResult.DiscountAmount = discountAmount;
                this.CalcResult.TotalAmount -= discountAmount;
            }
        }

        protected override void PostProcess()
        {
            if (this.CalcResult.TotalAmount == 0)
                return;

            // The daily cap applies only when the stay begins and ends on the same date. It sums
            // paid amounts from the history and the current records on the end date. The cap is
            // the max amount of the last priced day's table times Ratio.
            if (Context.IOContext.Card is HCard && CalcContext.HCardRepeatPayType == HCardRepeatPayType.LimitByMax && CalcResult.CalcBeginTime.Date == CalcResult.CalcEndTime.Date)
            {
                decimal payed = Context.IOContext.Histories.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i=> i.Amount);
                decimal current = Context.IOContext.IORecords.Where(i => i.HasPayed && i.CalcEndDateTime.Date == CalcResult.CalcEndTime.Date).Sum(i => i.Amount);

                decimal maxAmount = Computer.GetMaxAmount() * CalcContext.Ratio;

                if (payed + current + this.CalcResult.TotalAmount > maxAmount)
                {
                    CalcResult.AddMessage("重复进出场每日最高金额限制");
                    // The charge is cut to the headroom left under the cap and floored at zero.
                    // Example: cap 20, paid 15, current 0, charge 10 gives 5; paid 25 gives 0.
                    this.CalcResult.TotalAmount = maxAmount - payed - current;
                    if (this.CalcResult.TotalAmount < 0)
                    {
                        this.CalcResult.TotalAmount = 0;
                    }
                }
            }

            // This works like the daily cap, but uses a 24-hour window back from the end time and
            // applies to stays of at most one day.
            if (Context.IOContext.Card is HCard && CalcContext.HCardRepeatPayType == HCardRepeatPayType.LimitByMaxH24 && CalcResult.CalcEndTime - CalcResult.CalcBeginTime <= TimeSpan.FromDays(1))
            {
                decimal payed = Context.IOContext.Histories.Where(i => i.HasPayed && CalcResult.CalcEndTime - i.CalcEndDateTime <= TimeSpan.FromDays(1)).Sum(i => i.Amount);
                decimal current = Context.IOContext.IORecords.Where(i => i.HasPayed && CalcResult.CalcEndTime - i.CalcEndDateTime <= TimeSpan.FromDays(1)).Sum(i => i.Amount);

                decimal maxAmount = Computer.GetMaxAmount() * CalcContext.Ratio;

                if (payed + current + this.CalcResult.TotalAmount > maxAmount)
                {
                    CalcResult.AddMessage("重复进出场24小时最高金额限制");
                    this.CalcResult.TotalAmount = maxAmount - payed - current;
                    if (this.CalcResult.TotalAmount < 0)
                    {
                        this.CalcResult.TotalAmount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The data service is disposed only if it implements IDisposable.
        /// </summary>
        public void Dispose()
        {
            if (this._calculateDataService is IDisposable)
                (this._calculateDataService as IDisposable).Dispose();
        }

        /// <summary>
        /// A current record that is already paid is priced by the repeat computer.
        /// </summary>
        protected override ComputerBase BuildComputer()
        {
            if (!Context.IOContext.Current.HasPayed)
            {
                return _computerFactory.CreateComputer();
            }
            else
            {
                return _computerFactory.CreateRepeatComputer();
            }
        }
    }

    static class DateTimeExtensions
    {
        /// <summary>
        /// Drops seconds and smaller units; the result's Kind is Unspecified whatever the input's
        /// Kind was.
        /// </summary>
        public static DateTime RemoveSecond(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
        }
    }
}
