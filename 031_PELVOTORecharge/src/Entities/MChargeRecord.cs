/*
 * Holds the result of one charge as plain mutable auto-properties with no validation or logic.
 * Several fields share names with arguments of MChargerBase.Charge (charge type, pre-expiry date,
 * days, months, receivable, pay, discount, bill number, upload status); the others record card,
 * key, station, currency and upload details.
 */
namespace PELVOTO.Recharge.Entities
{
    using System;

    public class MChargeRecord
    {
        public string OpLogNo
        {
            get;
            set;
        }

        public int Atca_SN
        {
            get;
            set;
        }

        public string CardNo
        {
            get;
            set;
        }

        public int ChargeType
        {
            get;
            set;
        }

        public string KeyNoA
        {
            get;
            set;
        }

        public string KeyNoB
        {
            get;
            set;
        }

        public int ClientType
        {
            get;
            set;
        }

        public int AppType
        {
            get;
            set;
        }

        /// <summary>
        /// PreExpire matches the preExpire argument of Charge; PostExpire has no matching argument.
        /// </summary>
        public DateTime PreExpire
        {
            get;
            set;
        }

        public DateTime PostExpire
        {
            get;
            set;
        }

        /// <summary>
        /// TotalFee has no matching Charge argument, unlike Receivable, Pay and Discount below;
        /// nothing here ties the four amounts together or checks their signs.
        /// </summary>
        public decimal TotalFee
        {
            get;
            set;
        }

        public decimal Receivable
        {
            get;
            set;
        }

        public decimal Pay
        {
            get;
            set;
        }

        public decimal Discount
        {
            get;
            set;
        }

        public string ChargingWatcherId
        {
            get;
            set;
        }

        public string ChargingStationName
        {
            get;
            set;
        }

        public string ChargerId
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        public string CurrencyCode
        {
            get;
            set;
        }

        /// <summary>
        /// UpLoadTime is a non-nullable DateTime, so a new record holds DateTime.MinValue here
        /// until it is set.
        /// </summary>
        public DateTime UpLoadTime
        {
            get;
            set;
        }

        public int UploadStatus
        {
            get;
            set;
        }

        public int Days
        {
            get;
            set;
        }

        public int Months
        {
            get;
            set;
        }

        /// <summary>
        /// Charge's billSN argument defaults to an empty string, but on a new record this property
        /// is null until assigned.
        /// </summary>
        public string BillSN
        {
            get;
            set;
        }
    }
}
