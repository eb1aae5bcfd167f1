// Written for the build: the park's berths and free berths, summed over its areas (Park_AreaParams).
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.States
{
    public class StateProvider : ParkServiceBase, IStateProvider
    {
        public StateProvider(DbContext db) : base(db) { }

        public State GetState()
        {
            DataRow row = Query("SELECT ISNULL(SUM(Total), 0) AS Total, ISNULL(SUM(Available), 0) AS Remain FROM Park_AreaParams").Rows[0];
            return new State { Total = Get<int>(row, "Total"), Remain = Get<int>(row, "Remain") };
        }
    }
}
