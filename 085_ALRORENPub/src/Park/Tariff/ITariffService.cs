// Written for the build: the tariff service as the centre's charge-rule report job calls it.
using System.Collections.Generic;

namespace ALROREN.Park.Tariff
{
    public interface ITariffService
    {
        List<ParkCarTypeModel> GetParkCarTypeModelList();
    }

    public class ParkCarTypeModel
    {
        public int CarTariffID { get; set; }
        public int CarTypeID { get; set; }
        public string CarTypeName { get; set; }
        public string Description { get; set; }
        public int FreeMin { get; set; }
        public int StoredLtd { get; set; }
        public int TimeLtd { get; set; }
    }
}
