/*
 * Reads from one configuration key whether packets carry a footer.
 */
using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Server
{
    public class PackageFooterConfig
    {
        /// <summary>
        /// 报文尾是否启用
        /// </summary>
        public bool Exist { get; private set; }

        private PackageFooterConfig()
        {

        }

        public static PackageFooterConfig Read()
        {
            var packageFooterConfig = new PackageFooterConfig();
            // Exist is true only for the exact text "1"; values such as "true" or "yes" leave it
            // false.
            packageFooterConfig.Exist = "1".Equals(Config.Get("package.footer.exist"));

            return packageFooterConfig;
        }

    }
}
