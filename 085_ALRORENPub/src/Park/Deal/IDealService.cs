// Written for the build: the centre-payment records (paid at a pay station inside or outside the park) as the
// centre's temporary-car charge report job calls them.
using System;
using System.Collections.Generic;

namespace ALROREN.Park.Deal
{
    /// <summary>
    /// Declares the read-and-mark pairs for payments made at centre pay stations inside and outside
    /// the park. Each list call takes its own condition type, and each update is keyed by AutoId.
    /// </summary>
    public interface IDealService
    {
        List<InChargeCenterModel> GetInChargeCenterModelList(InChargeCenterConditionModel condition);
        int UpdateInChargeCenterUploaded(long autoId, int uploaded);
        List<InOutChargeCenterModel> GetInOutChargeCenterModelList(InOutChargeCenterConditionModel condition);
        int UpdateInOutChargeCenterUploaded(long autoId, int uploaded);
    }

    /// <summary>
    /// Shared filter for both tables. A null Uploaded leaves upload state unfiltered, and 0 also
    /// matches NULL. A null TopCount means no cap, and LastDays sets the earliest ChargeDateTime
    /// through SinceDays.
    /// </summary>
    public class ChargeCenterConditionModel
    {
        public int? Uploaded { get; set; }
        public int? TopCount { get; set; }
        public int LastDays { get; set; }
    }

    public class InChargeCenterConditionModel : ChargeCenterConditionModel { }

    public class InOutChargeCenterConditionModel : ChargeCenterConditionModel { }

    /// <summary>
    /// Shared row shape that DealService's generic reader fills; the derived types only tell the
    /// two sources apart.
    /// </summary>
    public class ChargeCenterModel
    {
        public long AutoId { get; set; }
        public long CardInId { get; set; }
        public string LicensePlate { get; set; }
        public string BillSN { get; set; }
        public DateTime? ChargeInDateTime { get; set; }
        public DateTime? ChargeOutDateTime { get; set; }
        public DateTime? PayDateTime { get; set; }
        public int? ParkTime { get; set; }
        public int? PayType { get; set; }
        public decimal? Aeceivable { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Amount { get; set; }
    }

    public class InChargeCenterModel : ChargeCenterModel { }

    public class InOutChargeCenterModel : ChargeCenterModel { }
}
