// Written for the build: the monthly-card payment service as the centre's monthly charge report job calls it.
using System;
using System.Collections.Generic;

namespace ALROREN.Park.MCardCharge
{
    public interface IMonthlyPaymentService
    {
        List<MonthlyPaymentModel> GetMonthlyPaymentList(MonthlyPaymentConditionModel condition);
        /// <summary>The payments with a plate not yet uploaded, at most count of them.</summary>
        List<MonthlyPaymentModel> GetUnuploadMonthlyChargeList(int count);
        /// <summary>Marks the payment as reported.</summary>
        int UpdateMonthlyChargeUploadStatus(int seqNo);
    }

    public class MonthlyPaymentConditionModel
    {
        public int? UploadStatus { get; set; }
        public int? TopCount { get; set; }
        public int LastDays { get; set; }
    }

    public class MonthlyPaymentModel
    {
        public long SeqNo { get; set; }
        public string CardNo { get; set; }
        public string LicensePlate { get; set; }
        public int ChargeTypeID { get; set; }
        public string ChargeType { get; set; }
        public string MonthTypeId { get; set; }
        public string MonthTypeName { get; set; }
        public string GroupName { get; set; }
        public int Berth { get; set; }
        public int PayMonth { get; set; }
        public int PayDay { get; set; }
        public int GiftMonth { get; set; }
        public DateTime PayDate { get; set; }
        public DateTime PreExpiry { get; set; }
        public DateTime CurExpiry { get; set; }
        /// <summary>Amounts in cents.</summary>
        public decimal ReceivableAmount { get; set; }
        public decimal Discount { get; set; }
        public decimal RealAmount { get; set; }
        public string OperName { get; set; }
        public string WorkStationNo { get; set; }
        public int PayType { get; set; }
    }
}
