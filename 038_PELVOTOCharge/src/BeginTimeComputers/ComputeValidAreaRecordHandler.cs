/*
 * For a month card, moves the charge begin time later by the parking time that falls before the
 * card's delayed expiry. Only records not yet marked computed, in an area the card allows, are
 * counted, and they are taken in IORecords order. The walk stops at the first record that runs
 * past the expiry, so records after it add nothing. Any other card type adds nothing, and in every
 * case control passes to the successor unless result.IsEnd is set.
 */
using System;
using System.Linq;
using PELVOTO.Charge.Cards;

namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 计算出月卡到过有效车场的时长计算器
    /// </summary>
    public class ComputeValidAreaRecordHandler : Handler
    {
        ///<inheritdoc/>
        public override void Handle(RequestContext context, TimeResult result)
        {
            if (context.IOContext.Card is MCard)
            {
                MCard card = context.IOContext.Card as MCard;
                DateTime expDate = card.DelayExpireDate;

                var calcingRecords = context.IOContext.IORecords.Where(i => !i.Computed && card.IsValidArea(i.Area.AreaNo));
                foreach (var i in calcingRecords)
                {
                    if (i.OutTime != null)
                    {
                        // Example: in at 09:00, out at 11:00 and expiry at 10:00 takes the else
                        // branch and adds one hour; an expiry of 12:00 would add the full two
                        // hours.
                        if (expDate >= i.OutTime)
                        {
                            result.Time += i.ParkTimeSpan;
                            i.Computed = true;
                        }
                        else
                        {
                            // An expiry at or before entry adds nothing, but the record is still
                            // marked computed before the loop stops.
                            if (expDate > i.InTime)
                            {
                                result.Time += expDate - i.InTime;
                            }
                            i.Computed = true;
                            break;
                        }
                    }

                    // Only the still-open record that is the current one counts, and CalcEndTime
                    // serves as its end.
                    if (i.OutTime == null && context.IOContext.Current == i)
                    {
                        if (expDate >= context.Parameters.CalcEndTime)
                        {
                            result.Time += context.Parameters.CalcEndTime - i.InTime;
                        }
                        else
                        {
                            if (expDate > i.InTime)
                            {
                                result.Time += expDate - i.InTime;
                            }
                            // Unlike the closed-record case, this exit leaves the open record
                            // unmarked.
                            break;
                        }
                        i.Computed = true;
                    }
                }
            }

            if (!result.IsEnd && Successor != null)
            {
                Successor.Handle(context, result); //调用下一个handler
            }
        }
    }

}
