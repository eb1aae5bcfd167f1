/*
 * Pushes the chargeable start time forward by time already paid for. Each IO record that has not
 * been counted yet and has at least one payment adds a span to result.Time and is then marked
 * Computed, so a later pass cannot add it twice. As one link in a handler chain, it passes the
 * same context and result on to its successor unless IsEnd is already set.
 */
using System;
using System.Linq;
namespace PELVOTO.Charge.BeginTimeComputers
{
    public class ComputePayedRecordHandler : Handler
    {
        public override void Handle(RequestContext context, TimeResult result)
        {

            var records = context.IOContext.IORecords.Where(i => !i.Computed && i.HasPayed);
            if(records != null && records.Count() > 0)
            {
                foreach(var i in records)
                {
                    // A closed visit contributes its whole stay. An open one contributes only the
                    // time from entry up to its latest payment.
                    if (i.OutTime.HasValue)
                    {
                        result.Time += i.ParkTimeSpan;
                    }
                    else
                    {
                        result.Time += i.ParkSpanPayed;
                    }
                    i.Computed = true;
                }
            }

            if (!result.IsEnd && Successor != null)
            {
                Successor.Handle(context, result);
            }
        }
    }
}
