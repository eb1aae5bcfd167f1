/*
 * Data-contract record of parking statistics for one date. It holds money amounts split by payment
 * channel and discount type, vehicle counts in and out, and a total. It only stores values:
 * nothing here computes Total or checks that the parts add up. Decimal and int members left unset
 * serialize as 0.
 */
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
  [DataContract]
  public class CarTrafficModel : ResultData
  {
    /// <summary>
    /// The date is kept as a string, so its format is whatever the caller supplies. It is
    /// serialized under the member name stat_date.
    /// </summary>
    private string statDate;
    /// <summary>
    /// 统计日期
    /// </summary>
    [DataMember]
    public string stat_date
    {
      get { return statDate; }
      set { statDate = value; }
    }

    /// <summary>
    /// Exposed as the lowercase member cash. Unlike most members here, its serialized name differs
    /// from its field's name in style.
    /// </summary>
    private decimal cashAmount;
    /// <summary>
    /// 现金
    /// </summary>
    [DataMember]
    public decimal cash
    {
      get { return cashAmount; }
      set { cashAmount = value; }
    }

    /// <summary>
    /// DiscountRate holds a rate and Discount holds an amount. The class keeps both without
    /// deriving one from the other.
    /// </summary>
    private decimal discountRate;
    /// <summary>
    /// 折扣率
    /// </summary>
    [DataMember]
    public decimal DiscountRate
    {
      get { return discountRate; }
      set { discountRate = value; }
    }

    private decimal discount;
    /// <summary>
    /// 折扣金额
    /// </summary>
    [DataMember]
    public decimal Discount
    {
      get { return discount; }
      set { discount = value; }
    }

    private decimal scoreDiscount;
    /// <summary>
    /// 积分抵扣金额
    /// </summary>
    [DataMember]
    public decimal ScoreDiscount
    {
      get { return scoreDiscount; }
      set { scoreDiscount = value; }
    }

     /// <summary>
     /// The Mobile-prefixed amounts below split takings by channel. Each one is set on its own,
     /// with no cross-check against the others.
     /// </summary>
     private decimal mobileTimeAmount ;
    /// <summary>
    /// 月卡
    /// </summary>
    [DataMember]
    public decimal MobileTimeAmount
    {
      get { return mobileTimeAmount; }
      set { mobileTimeAmount = value; }
    }

    private decimal mobileScoreAmount;
    /// <summary>
    /// 积分
    /// </summary>
    [DataMember]
    public decimal MobileScoreAmount
    {
      get { return mobileScoreAmount; }
      set { mobileScoreAmount = value; }
    }
        
    private decimal mobileWXAmount;
    /// <summary>
    /// 微信
    /// </summary>
    [DataMember]
    public decimal MobileWXAmount
    {
      get { return mobileWXAmount; }
      set { mobileWXAmount = value; }
    }
    
     private decimal mobileAlipayAmount;
    /// <summary>
    /// 支付宝
    /// </summary>
    [DataMember]
    public decimal MobileAlipayAmount
    {
      get { return mobileAlipayAmount; }
      set { mobileAlipayAmount = value; }
    }
        
    private decimal pOSAmount;
    /// <summary>
    /// POS机
    /// </summary>
    [DataMember]
    public decimal POSAmount
    {
      get { return pOSAmount; }
      set { pOSAmount = value; }
    }
        
    private decimal lastPaidAmount;
    /// <summary>
    /// 结算金额
    /// </summary>
    [DataMember]
    public decimal LastPaidAmount
    {
      get { return lastPaidAmount; }
      set { lastPaidAmount = value; }
    }
        
    /// <summary>
    /// DiscountAmount (coupons) is separate from Discount and ScoreDiscount above, so a report can
    /// list three kinds of reduction.
    /// </summary>
    private decimal discountAmount;
    /// <summary>
    /// 优惠卷
    /// </summary>
    [DataMember]
    public decimal DiscountAmount
    {
      get { return discountAmount; }
      set { discountAmount = value; }
    }
        
    private decimal freeAmount;
    /// <summary>
    /// 免费
    /// </summary>
    [DataMember]
    public decimal FreeAmount
    {
      get { return freeAmount; }
      set { freeAmount = value; }
    }
    
       /// <summary>
       /// A vehicle count, not a money amount, unlike the decimal members around it.
       /// </summary>
       private int selfPayCount;
    /// <summary>
    /// 自营收费车辆数
    /// </summary>
    [DataMember]
    public int SelfPayCount
    {
      get { return selfPayCount; }
      set { selfPayCount = value; }
    }
        
      private int inCount;
    /// <summary>
    /// 入库数
    /// </summary>
    [DataMember]
    public int InCount
    {
      get { return inCount; }
      set { inCount = value; }
    }
        
    private int outCount;
    /// <summary>
    /// 出库数
    /// </summary>
    [DataMember]
    public int OutCount
    {
      get { return outCount; }
      set { outCount = value; }
    }
      /// <summary>
      /// Set independently. No getter derives it from the amounts above, so it can disagree with
      /// them.
      /// </summary>
      private decimal total;
    /// <summary>
    /// 合计
    /// </summary>
    [DataMember]
    public decimal Total
    {
      get { return total; }
      set { total = value; }
    }
  }
}
