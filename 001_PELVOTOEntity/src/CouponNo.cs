namespace PELVOTO.Entity
{
   /// <summary>
   /// Unlike Coupon, both limits here are plain ints that default to 0.
   /// </summary>
   public class CouponNo
    {
       /// <summary>
       /// 单批次发放总数
       /// </summary>
       public int MaxNo { get; set; }

       /// <summary>
       /// 每天限制发放数量
       /// </summary>
       public int EveryDayMaxNo { get; set; }
    }
}
