/*
 * Declares an empty class with no members or behaviour.
 */
using System.Web;

namespace TordeNia.CardSystem.Report.Configurations
{
    public class ReportConfig
    {
    }
}
