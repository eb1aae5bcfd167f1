// Written for the build: the car-in, car-out and charge records and their filters, with the members the centre jobs read.
using System;

namespace ALROREN.Park.Car
{
    public class CarInConditionModel
    {
        /// <summary>Upload state of the record (Park_InData.HasSend); null = any.</summary>
        public int? Uploaded { get; set; }
        /// <summary>Upload state of the entry picture (Park_InDataDetail.Uploaded); null = any.</summary>
        public int? MaxPicUploadStatus { get; set; }
        public int? TopCount { get; set; }
        /// <summary>0 = today, 1 = since yesterday ...</summary>
        public int LastDaysIn { get; set; }
        public bool OnlyIncludeBooking { get; set; }
    }

    public class CarInModel
    {
        public long SeqNo { get; set; }
        public DateTime InDate { get; set; }
        public string InControllerNo { get; set; }
        public string InControllerName { get; set; }
        public string LicensePlate { get; set; }
        public string PlateColor { get; set; }
        public int FuncType { get; set; }
        public string VisitReason { get; set; }
        public string InPhoto { get; set; }
        public int InOutFlag { get; set; }
        public DateTime OutDate { get; set; }
        public string OutPhoto { get; set; }
    }

    public class CarOutConditionModel
    {
        /// <summary>Upload state of the record (Park_InOutData.HasSend); null = any.</summary>
        public int? Uploaded { get; set; }
        /// <summary>Upload state of the exit picture (Park_InOutDataDetail2.Uploaded); null = any.</summary>
        public int? MaxPicUploadStatus { get; set; }
        public int? TopCount { get; set; }
        public int LastDaysOut { get; set; }
    }

    public class CarOutModel
    {
        public long? CardInOutID { get; set; }
        public DateTime InDate { get; set; }
        public DateTime OutDate { get; set; }
        public string InControllerNo { get; set; }
        public string InControllerName { get; set; }
        public string OutControllerNo { get; set; }
        public string OutControllerName { get; set; }
        public string LicensePlate { get; set; }
        public string PlateColor { get; set; }
        public int FuncType { get; set; }
        public string VisitReason { get; set; }
        public string OutPhoto { get; set; }
    }

    public class CarOutDetailConditionModel
    {
        /// <summary>Upload state of the charge (Park_InOutDataDetail2.SendFlag); null = any.</summary>
        public int? Uploaded { get; set; }
        public int? TopCount { get; set; }
        public int LastDays { get; set; }
    }

    public class CarOutDetailModel
    {
        public long AutoID { get; set; }
        public long InSeqNo { get; set; }
        public DateTime InDate { get; set; }
        public DateTime ChargeStartDate { get; set; }
        public DateTime ChargeEndDate { get; set; }
        public DateTime? ChargeDateTime { get; set; }
        public string BillNo { get; set; }
        public string LicensePlate { get; set; }
        public decimal? Aeceivable { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Amount { get; set; }
        public int? ParkTime { get; set; }
        public int? PayType { get; set; }
    }

    public class ParkLotSurplusInfo
    {
        public int AreaId { get; set; }
        public string AreaNo { get; set; }
        public int Total { get; set; }
        /// <summary>Berths free now.</summary>
        public int UseLotNow { get; set; }
    }

    /// <summary>A berth and the car standing in it.</summary>
    public class ParkLotStatusInfo
    {
        public string ParkLotNo { get; set; }
        public string ParkLotName { get; set; }
        public string LicensePlate { get; set; }
        public DateTime InDate { get; set; }
    }
}
