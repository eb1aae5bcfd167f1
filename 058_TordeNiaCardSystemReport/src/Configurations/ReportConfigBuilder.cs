/*
 * Opens the file at path with XmlReader and passes the reader to the static reader-based overload,
 * and the using block closes the reader even if that overload throws.
 */
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml;

namespace TordeNia.CardSystem.Report.Configurations
{
    public class ReportConfigBuilder
    {
        public ReportConfig BuildReportConfig(string path)
        {
            ReportConfig config = null;

            using (XmlReader reader = XmlReader.Create(path))
            {
                config = BuildReportConfig(reader);
            }

            return config;
        }


        public static ReportConfig BuildReportConfig(XmlReader reader)
        {
            return null;
        }
    }
}
