/*
 * Supplies the parking module's map sources: park areas matched against monitor maps, and
 * configured Park device types matched against monitor device types.
 */
using System.Collections.Generic;

namespace MELTERIA.Monitor.Park
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using MELTERIA.Monitor.Configuration;
    /// <summary>
    /// 停车场Source工厂
    /// </summary>
    public class ParkSourceFactory : SourceFactoryBase
    {
        public override MapSource CreateChartSource()
        {
             // Source keys are area IDs with area numbers as values; target keys are monitor map
             // numbers with map names as values.
             return  new MapSource("SELECT AreaID,AreaNo FROM Park_AreaParams", "SELECT MapNo,MapName FROM Pub_MonMapInfo");
        }
        public override MapSource CreateDeviceTypeSource()
        {
            ExportSection exportSection = ConfigurationManager.GetSection("export") as ExportSection;
            var list = exportSection.Types.Where(i => i.ModuleName == "Park").ToList();
            Dictionary<string, string> dic = null;
            if (list.Count>0)
            {
                // ToDictionary throws if two Park entries share a key. The target query keeps
                // top-level types (PID null or 0) whose comma-separated ModuleIDS includes the
                // first entry's ModuleID: ModuleIDS 1,3 becomes ,1,3, and matches %,3,% for
                // ModuleID 3.
                dic = list.ToDictionary(i => i.Key.ToString(), j => j.Name);
                // Source定义为ID（类型）的字典集合
                //[Key]为ID [Value]为Type
                return new MapSource(dic, string.Format(@"select TypeID,TypeName from Pub_MonDeviceTypeInfo where isnull(PID,0)=0 and ','+ModuleIDS+',' like '%,{0},%'", list.First().ModuleID));
            }
            else
            {
                // With no Park types, source and target are the same empty dictionary and no query
                // runs.
                dic = new Dictionary<string, string>();
                return new MapSource(() => dic, () => dic);
            }
        }


    }
}
