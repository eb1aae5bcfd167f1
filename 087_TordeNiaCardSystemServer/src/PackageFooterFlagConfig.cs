using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Server
{
    /// <summary>
    /// Optional end-of-message delimiter text, read from configuration.
    /// </summary>
    public class PackageFooterFlagConfig
    {
        /// <summary>
        /// 报文尾的分隔符
        /// </summary>
        public string FlatStr { get; private set; }

        /// <summary>
        /// 报文尾的分隔符是否启用
        /// </summary>
        public bool IsExist { get; private set; }

        private PackageFooterFlagConfig()
        {

        }

        public static PackageFooterFlagConfig Read()
        {
            var packageFooterFlagConfig = new PackageFooterFlagConfig();
            // FlatStr is read only when "package.footer.existStr" is exactly "1"; otherwise it
            // stays null. IsExist is true only in that same case, otherwise false.
            if ("1".Equals(Config.Get("package.footer.existStr")))
            {
                packageFooterFlagConfig.FlatStr = Config.Get("package.footer.endFlagStr");
                packageFooterFlagConfig.IsExist = true;
            }
            return packageFooterFlagConfig;

        }
    }
}
