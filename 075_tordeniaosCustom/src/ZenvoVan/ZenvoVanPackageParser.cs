/*
 * Parses incoming bytes into packages by delegating to ZenvoVanServerResPackage.GetPackage. That
 * method reads from msgBuffer at pos and receives pos by reference, so it can move the read
 * position.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// 宏伟车场报文解析类
    /// </summary>
    public class ZenvoVanPackageParser : PackageParser
    {
        protected override Package GetPackageInstance(int commandID)
        {

            return null;
        }

        public override Package GetPackage(byte[] msgBuffer, ref int pos)
        {

            return ZenvoVanServerResPackage.GetPackage(msgBuffer, ref pos);
        }
    }
}
