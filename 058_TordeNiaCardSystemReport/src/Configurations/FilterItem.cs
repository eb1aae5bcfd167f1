/*
 * Holds a header label paired with a field name.
 */
namespace TordeNia.CardSystem.Report.Configurations
{
    public class FilterItem
    {
        public string Header { get; set; }

        public string Field { get; set; }
    }
}
