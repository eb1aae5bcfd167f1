/*
 * Holds one in/out record with its entry, exit, photo, charge and invoice fields as
 * auto-properties that implement IDataModel. Most value-type fields are nullable and can hold null
 * where a plain type would default to zero. AutoID, CardInID, InDateTime and the bool flags are
 * not nullable and take their zero or false defaults until set.
 */
using System;
namespace tordenia.os.Park.InOutData
{
    public class InOutAbnormalModel : IDataModel
    {
        public string CardId { get; set; }

        /// <summary>
        /// Both ids are non-nullable longs, so an unset record reads as 0 instead of null.
        /// </summary>
        public long AutoID { get; set; }

        public long CardInID { get; set; }

        public int? ChargeSeqNo { get; set; }

        /// <summary>
        /// Unlike OutDateTime, this is non-nullable, so an unset entry time is DateTime.MinValue.
        /// </summary>
        public DateTime InDateTime { get; set; }

        public int? InControlAddr { get; set; }

        public string Photo_In { get; set; }

        public string InCanvas_In { get; set; }

        public string InLicensePlate { get; set; }

        public int? Watch_In { get; set; }

        public string InRemark { get; set; }

        /// <summary>
        /// Nullable, so a record can exist with no exit time, control address or exit plate.
        /// </summary>
        public DateTime? OutDateTime { get; set; }

        public int? OutControlAddr { get; set; }

        public string Photo_Out { get; set; }

        public string InCanvas_Out { get; set; }

        public string OutLicensePlate { get; set; }

        public int? Watch_Out { get; set; }

        public string OutRemark { get; set; }

        public int? OutRemarkID { get; set; }

        public string Photo_Certificate { get; set; }

        public int? AreaID { get; set; }

        /// <summary>
        /// These three durations are nullable longs; their unit is not set by this type.
        /// </summary>
        public long? ParkTime { get; set; }

        public long? PresentTime { get; set; }

        public int? RecordType { get; set; }

        /// <summary>
        /// Charge and Amount are nullable decimals, so a null amount stays distinct from a recorded
        /// zero.
        /// </summary>
        public decimal? Charge { get; set; }

        public decimal? Amount { get; set; }

        public int? PayType { get; set; }

        public int? CurrencyID { get; set; }

        /// <summary>
        /// Every bool flag here defaults to false when a new instance is created.
        /// </summary>
        public bool IsFree { get; set; }

        public bool IsCenterCharge { get; set; }

        public DateTime? StDateTime { get; set; }

        public DateTime? EndDateTime { get; set; }

        public int? Charger { get; set; }

        public DateTime? ChargeDateTime { get; set; }

        public bool IsOwner { get; set; }

        public int? InOutFlag { get; set; }

        public string Remark { get; set; }

        public long? ChargeTime { get; set; }

        public long? PAutoID { get; set; }

        public int? InPLCType { get; set; }

        public int? InOutPLCType { get; set; }

        public long? TollID { get; set; }

        public bool IsHandIn { get; set; }

        public bool IsHandOut { get; set; }

        public bool IsOffLineIn { get; set; }

        public bool IsOffLineOut { get; set; }

        public string InControllerNo { get; set; }

        public string OutControllerNo { get; set; }

        public string ChargeWorkStationNo { get; set; }

        public string InBusinessNumber { get; set; }

        public string InPOSNumber { get; set; }

        public string OutBusinessNumber { get; set; }

        public string OutPOSNumber { get; set; }

        public bool HasSend { get; set; }

        public bool IsHandsetIn { get; set; }

        public int? HandsetInOperId { get; set; }

        public bool IsHandsetOut { get; set; }

        public int? HandsetOutOperId { get; set; }

        public bool ChargeExchange { get; set; }

        public DateTime? InDBTime { get; set; }

        public DateTime? OutDBTime { get; set; }

        public DateTime? ChargeExchangeTime { get; set; }

        public string ExchangeID { get; set; }

        public int? TaxPrint { get; set; }

        /// <summary>
        /// Only fpzf and zfhsfbk in this group are bools; the other four are strings that default
        /// to null.
        /// </summary>
        public string fpdm { get; set; }
        public string fphm { get; set; }
        public bool fpzf { get; set; }
        public bool zfhsfbk { get; set; }
        public string hcfpdm { get; set; }
        public string hcfphm { get; set; }

        /// <summary>
        /// CarType and the two handset device ids are nullable ints, so null and zero stay
        /// distinct.
        /// </summary>
        public int? CarType { get; set; }
        public int? HandsetDeviceIdIn { get; set; }
        public int? HandsetDeviceIdOut { get; set; }
    }
}
