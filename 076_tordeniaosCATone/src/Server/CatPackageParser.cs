/*
 * Maps a command ID read from the wire to an empty package object of the matching CAT type, which
 * the PackageParser base then fills. It knows three request/response pairs, and each response ID
 * sets the 0x8000 bit where its request has 0x1000: 0x1001/0x8001 login, 0x1002/0x8002 health
 * check, 0x1003/0x8003 server proxy. Any other ID is logged and rejected with a PackageException.
 */
using tordenia.os.Communicator;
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
            Package package;
            if (commandID == 4098)
            {
                package = new CatHealthCheckReqPackage();
            }
            else
            {
                if (commandID == 32770)
                {
                    package = new CatHealthCheckResPackage();
                }
                else
                {
                    if (commandID == 4097)
                    {
                        package = new CatLoginReqPackage();
                    }
                    else
                    {
                        if (commandID == 32769)
                        {
                            package = new CatLoginResPackage();
                        }
                        else
                        {
                            if (commandID == 4099)
                            {
                                package = new CatServerProxyReqPackage();
                            }
                            else
                            {
                                if (commandID == 32771)
                                {
                                    package = new CatServerProxyResPackage();
                                }
                                else
                                {
                                    // The ID is logged before throwing, so the unknown value stays
                                    // visible even if the caller reports only the status.
                                    Logger.GetRoot().Error(string.Format("无效的报文类型:{0}", commandID));
                                    throw new PackageException(PackageStatus.UnknownCmdCode);
                                }
                            }
                        }
                    }
                }
            }
            return package;
        }
    }
}
