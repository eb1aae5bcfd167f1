/*
 * Contract for writing a report result into a destination stream.
 */
using System.IO;
using ALROREN.Report.Models;

namespace ALROREN.Report.Writers
{
    public interface IReportWriter
    {
        void WriteReport(ReportResult source, Stream destination);
    }
}
