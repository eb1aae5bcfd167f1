/*
 * Supplies the parking guidance module's map sources: its maps matched against monitor maps, and
 * configured ParkLot device types matched against monitor device types.
 */
using System.Collections.Generic;

namespace MELTERIA.Monitor.ParkLot
{
    using System.Linq;
    using System.Configuration;
    using MELTERIA.Monitor.Configuration;
    /// <summary>
    /// 车位引导Source工厂
    /// </summary>
    public class ParkLotSourceFactory : SourceFactoryBase
    {
        public override MapSource CreateChartSource()
        {
            // Both sides are keyed by map number, with the map name as value.
            return new MapSource("SELECT MapNo,MapName FROM PLS_MapInfo", "SELECT MapNo,MapName FROM Pub_MonMapInfo");
        }
        public override MapSource CreateDeviceTypeSource()
        {
            ExportSection exportSection = ConfigurationManager.GetSection("export") as ExportSection;
            var list = exportSection.Types.Where(i => i.ModuleName == "ParkLot").ToList();
            Dictionary<string, string> dic = null;
            if (list.Count > 0)
            {
                // Keys must be unique among ParkLot entries or ToDictionary throws; as in
                // ParkSourceFactory, only the first entry's ModuleID filters the target device
                // types.
                dic = list.ToDictionary(i => i.Key.ToString(), j => j.Name);
                // Source定义为ID（类型）的字典集合
                //[Key]为ID [Value]为Type
                return new MapSource(dic, string.Format(@"select TypeID,TypeName from Pub_MonDeviceTypeInfo where isnull(PID,0)=0 and ','+ModuleIDS+',' like '%,{0},%'", list.First().ModuleID));
            }
            else
            {
                // With no ParkLot types, both sides share one empty dictionary and the database is
                // not queried.
                dic = new Dictionary<string, string>();
                return new MapSource(() => dic, () => dic);
            }
        }
    }
}
