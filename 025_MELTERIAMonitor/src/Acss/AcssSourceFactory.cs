/*
 * Supplies the ACSS module's mapping sources as pairs of SQL queries or dictionaries. The
 * device-type source is built from the "export" configuration section when it has "Acss" entries,
 * and is left empty otherwise.
 */
namespace MELTERIA.Monitor.Acss
{
    using System.Collections.Generic;
    using System.Linq;
    using PELVOTO.Business;

    public class AcssSourceFactory : SourceFactoryBase
    {
        public override MapSource CreateChartSource()
        {
            // The UNION adds a single 'Default' row to the area list, and area numbers serve as
            // both key and display text; the second query supplies map numbers and names.
            return new MapSource("SELECT AreaNo,AreaNo FROM Acss_AreaParams \r\n                union Select 'Default','Default' ", "SELECT MapNo,MapName FROM Pub_MonMapInfo");
        }

        public override MapSource CreateDeviceTypeSource()
        {
            // The "export" section must be configured, because a missing section leaves this null
            // and reading Types then throws.
            var section = System.Configuration.ConfigurationManager.GetSection("export") as Configuration.ExportSection;

            var export = section.Types.Where(i => i.ModuleName == "Acss").ToList();
            IDictionary<string, string> dic = null;
            if (export.Count > 0)
            {
                // ToDictionary throws if two "Acss" entries share a Key.
                dic = export.ToDictionary(i=>i.Key.ToString(),j=>j.Name);
                // Wrapping both sides in commas matches whole list items. For example, ModuleIDS
                // "3,12" becomes ",3,12," and matches '%,12,%' but not '%,1,%'. The PID test keeps
                // only rows whose PID is null or 0.
                var sql = "select TypeID,TypeName from Pub_MonDeviceTypeInfo where isnull(PID,0)=0 and ','+ModuleIDS+',' like '%,{0},%'";

                return new MapSource(dic, string.Format(sql, export.First().ModuleID));
            }
            else
            {
                dic = new Dictionary<string, string>();
                // With no "Acss" entries, both sides return the same empty dictionary.
                return new MapSource(() => dic, () => dic);
            }
        }
    }
}
