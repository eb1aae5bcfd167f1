/*
 * Sets the begin time to the current record's entry time when the current area charges on its own,
 * then hands the result to the next handler unless it has already ended.
 */
namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 本小区独立运营处理辅助类
    /// </summary>
    public class CurrentAreaSelfChargeHandler : Handler
    {
        public override void Handle(RequestContext context, TimeResult result)
        {
           if (context.Parameters.AreaChargeType==2||context.IOContext.Current.Area.IsChargeSelf)
           {
               result.Time = context.IOContext.Current.InTime;

               // A free current area also adds result code 206 and marks its own record Computed.
               if (context.IOContext.Current.Area.IsFree)
               {
                   result.AddResultException(new ResultException(206, "免费区域"));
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
