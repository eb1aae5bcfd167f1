/*
 * Builds the charge record sent to Kpt, serialized under lowercase camel-case names. It can be
 * built from either of two charge models through the From overloads.
 */
namespace tordenia.os.Custom.Kpt
{
  using System.Web;
  using System.Runtime.Serialization;

  using tordenia.os.Util;
  using tordenia.os.Park.Deal;
  using tordenia.os.Park.Car;
  using tordenia.os.Park.Area;

  [DataContract]
  public class KptParkChargeInfo
  {
    public static KptParkChargeInfo From(InOutChargeCenterModel chargeInfo)
    {
      // Amount.Value throws if Amount is null. With the "N2" format, the text uses two decimals
      // and group separators in the current culture, so 1234.5 becomes "1,234.50" under en-US.
      return new KptParkChargeInfo()
      {
        OrderNo = chargeInfo.BillSN, TotalAmount = chargeInfo.Amount.Value.ToString("N2"), OrderDate = DateUtil.Format(chargeInfo.ChargeDateTime), CarNo = chargeInfo.LicensePlate
      };
    }
    public static KptParkChargeInfo From(CarOutDetailModel chargeInfo)
    {
      // In this overload both Amount and ChargeDateTime must have values, because .Value is read
      // on each.
      return new KptParkChargeInfo()
      {
        OrderNo = chargeInfo.BillNo, TotalAmount = chargeInfo.Amount.Value.ToString("N2"), OrderDate = DateUtil.Format(chargeInfo.ChargeDateTime.Value), CarNo = chargeInfo.LicensePlate
      };
    }
    public const string STATUS_SUCCESS = "success";
    public const string STATUS_FAILED = "fail";

    [DataMember(Name = "orderNo")]
    virtual public string OrderNo { get; set; }
    [DataMember(Name = "totalAmount")]
    virtual public string TotalAmount { get; set; }
    [DataMember(Name = "orderDate")]
    virtual public string OrderDate { get; set; }
    [DataMember(Name = "carNo")]
    virtual public string CarNo { get; set; }
    /// <summary>
    /// Because EmitDefaultValue is false, Remark and PhoneNumber are left out of the output when
    /// they are null.
    /// </summary>
    [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = false)]
    virtual public string Remark { get; set; }
    [DataMember(Name = "phoneNumber", IsRequired = false, EmitDefaultValue = false)]
    virtual public string PhoneNumber { get; set; }
  }
}
