using System.Configuration;
using System.Linq;

namespace TordeNia.Common.Configuration
{
    /// <summary>
    /// Reads a configuration section kept in its own file (declared in that file's configSections).
    /// </summary>
    public class SectionFactory
    {
        /// <summary>
        /// The first section of type T the file declares, or null when it declares none.
        /// </summary>
        public static T Create<T>(string path) where T : ConfigurationSection
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = path };
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return config.Sections.OfType<ConfigurationSection>().OfType<T>().FirstOrDefault();
        }
    }
}
