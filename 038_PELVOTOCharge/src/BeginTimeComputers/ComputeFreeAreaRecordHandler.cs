/*
 * Adds the time a vehicle spent in free areas to the running begin time, as one link in a handler
 * chain. Records already marked Computed are skipped, each counted record is marked Computed, and
 * control passes on only while the result is not ended.
 */
using System;
using System.Linq;

namespace PELVOTO.Charge.BeginTimeComputers
{
    public class ComputeFreeAreaRecordHandler : Handler
    {
        public override void Handle(RequestContext context, TimeResult result)
        {
            var freeAreaRecords = context.IOContext.IORecords.Where(i =>
                i.Computed == false && i.Area.IsFree);

            if (freeAreaRecords != null && freeAreaRecords.Count() > 0)
            {
                foreach (IORecord io in freeAreaRecords)
                {
                    if (io.OutTime.HasValue)
                    {
                        // A closed record in any free area adds its whole park span.
                        result.Time += io.ParkTimeSpan;
                        io.Computed = true;                     
                    }
                    else
                    {
                        // An open record counts only if it is in the current area, adding from
                        // entry to the calculation end; an open record in another free area adds
                        // nothing and stays uncomputed.
                        if (!io.OutTime.HasValue && io.Area == context.IOContext.Current.Area)
                        {
                            result.Time += context.Parameters.CalcEndTime - io.InTime;
                            io.Computed = true;

                        }
                    }                   
                }
            }

            if (!result.IsEnd && Successor!=null)
            {
                Successor.Handle(context, result);
            }
        }
    }
}
