// Written for the build: the temporary-car types and their tariffs (Park_CarType).
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.Tariff
{
    public class TariffService : ParkServiceBase, ITariffService
    {
        public TariffService(DbContext db) : base(db) { }

        /// <summary>
        /// Returns one ParkCarTypeModel per Park_CarType row. An empty table gives an empty list,
        /// not null.
        /// </summary>
        public List<ParkCarTypeModel> GetParkCarTypeModelList()
        {
            var list = new List<ParkCarTypeModel>();
            // Sorting by CarTariffID keeps car types of the same tariff next to each other. Their
            // order within one tariff is left to the database.
            foreach (DataRow row in Query("SELECT CarTariffID, CarTypeID, CarTypeName FROM Park_CarType ORDER BY CarTariffID").Rows)
            {
                list.Add(new ParkCarTypeModel
                {
                    CarTariffID = Get<int>(row, "CarTariffID"),
                    CarTypeID = Get<int>(row, "CarTypeID"),
                    CarTypeName = Get<string>(row, "CarTypeName"),
                });
            }
            return list;
        }
    }
}
