/*
 * Writes a ReportSource's contents to an output stream supplied by the caller.
 */
namespace TordeNia.CardSystem.Report.Writers
{
    using System.IO;

    public interface IReportWriter
    {
        void WriteReport(ReportSource source, Stream destination);
    }
}
