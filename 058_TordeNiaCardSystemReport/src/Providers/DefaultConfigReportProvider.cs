/*
 * A ConfigReportProvider that adds no behavior of its own: each constructor passes the config
 * path, and optionally the self-charge flag, operator ID and CannotQueryRedList value, unchanged
 * to the matching base constructor.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using TordeNia.CardSystem.Report.Providers;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.Common;
namespace TordeNia.CardSystem.Report.Providers
{
    public class DefaultConfigReportProvider : ConfigReportProvider
    {
        public DefaultConfigReportProvider(string configPath)
            : base(configPath)
        {
        }
        public DefaultConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID)
            : base(configPath, operCheckSelfCharge, operID)
        {

        }

        public DefaultConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID, Int32 CannotQueryRedList)
            : base(configPath, operCheckSelfCharge, operID,CannotQueryRedList)
        {

        }
    }
}
