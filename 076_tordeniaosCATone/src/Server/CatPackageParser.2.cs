using System;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 车机总队TordeNiaOs的报文解析器
    /// </summary>
    public class CatPackageParser : PackageParser
    {

        protected override Package GetPackageInstance(int commandID)
        {
            Package pkg;
            // Request commands sit in the 0x1000 range and their replies in the 0x8000 range with
            // the same low bits, e.g. login is 4097 (0x1001) and its reply 32769 (0x8001).
            if (commandID == 4098)
            {
                pkg = new CatHealthCheckReqPackage();
            }
            else if (commandID == 32770)
            {
                pkg = new CatHealthCheckResPackage();
            }
            else if (commandID == 4097)
            {
                pkg = new CatLoginReqPackage();
            }
            else if (commandID == 32769)
            {
                pkg = new CatLoginResPackage();
            }
            else if (commandID == 4099)
            {
                pkg = new CatServerProxyReqPackage();
            }
            else if (commandID == 32771)
            {
                pkg = new CatServerProxyResPackage();
            }

            else
            {
                // An unknown command is logged and then raised as a PackageException, so this
                // method never returns null.
                Logger.GetRoot().Error(String.Format("无效的报文类型:{0}", commandID));
                throw new PackageException(PackageStatus.ERR_UNKNOWM_CMD);
            }

            return pkg;
        }
    }
}
