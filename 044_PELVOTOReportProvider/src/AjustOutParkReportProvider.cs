/*
 * Exposes OutParkReportProvider behaviour unchanged under another type, passing the config path
 * straight to the base constructor.
 */
using TordeNia.CardSystem.Report;
using TordeNia.CardSystem.Report.Expressions;
using TordeNia.CardSystem.Report.Providers;

namespace PELVOTO.ReportProvider
{
    public class AjustOutParkReportProvider : OutParkReportProvider
    {

        public AjustOutParkReportProvider(string configPath)
            : base(configPath)
        {
        }



    }
}
