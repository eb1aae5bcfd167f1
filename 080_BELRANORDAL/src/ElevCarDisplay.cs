/*
 * Looks up the display record for one floor of a building, joining ElevCar_Display to ElevCar_Elev
 * so that buildId is matched against the elevator's CellId.
 */
using TordeNia.CardSystem.Function;
using BELRANOR.Entity;

namespace BELRANOR.DAL
{
    public class ElevCarDisplay
    {
        public ElevCar_Display GetDisplay(int buildId, int floorId)
        {
            var ds =  DbHelperMSSQL.Query($@"
select distinct * from dbo.ElevCar_Display d INNER JOIN dbo.ElevCar_Elev e ON e.AutoId = d.ElevId WHERE e.CellId = {buildId} AND d.FloorId = {floorId} ");
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            // Only the first matching row is mapped; no table or no row yields null.
            var m = new ElevCar_Display();
            m.SetFieldsValue(ds.Tables[0].Rows[0]);
            return m;
        }
    }
}
