/*
 * Describes one report: its name, its displayed and filter fields, its totals settings, its
 * default filter, and its data source for a Filter.
 */
namespace TordeNia.CardSystem.Report.Providers
{
    using System.Collections.Generic;

    public interface IReportProvider
    {
        string ReportName { get; }

        IEnumerable<Field> DisplayFields { get; }

        IEnumerable<Field> FilterFields { get; }

        TotalConfig TotalConfig { get; }

        ReportSource GetDataSource(Filter filter);

        Filter DefaultFilter { get; }
    }
}
