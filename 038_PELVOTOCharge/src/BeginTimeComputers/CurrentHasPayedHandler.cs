/*
 * If the current record is already paid, the begin time becomes its entry time and every other
 * record is marked Computed. The same free-area handling as in the self-charge handler applies,
 * and control passes to the successor unless the result has ended.
 */
namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 本小区已支付处理辅助类
    /// </summary>
    public class CurrentHasPayedHandler : Handler
    {
        public override void Handle(RequestContext context, TimeResult result)
        {
           if (context.IOContext.Current.HasPayed)
           {
               result.Time = context.IOContext.Current.InTime;
               if (context.IOContext.Current.Area.IsFree)
               {
                   result.AddResultException(new ResultException(206,"免费区域"));
                   context.IOContext.Current.Computed = true;
               }
               foreach (var record in context.IOContext.IORecords)
               {
                   if (record != context.IOContext.Current) record.Computed = true;
               }
           }
   
            if (!result.IsEnd&&Successor!=null)
            {
                Successor.Handle(context, result);
            }
        }
    }
}
