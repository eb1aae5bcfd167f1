/*
 * Maps a command number to a new, empty package object returned to the base PackageParser. The
 * mapping is 129 to HstParkEnterModel, 130 to HstParkLeaveModel, 131 to HstParkingSpotModel, 132
 * to HstChargeSysStatusModel, 5 to HstChargeSysTimeModel and 23 to HstConfirmDataResPackage. Any
 * other number throws a PackageException with PACKAGE_IS_NULL, so an unknown command never yields
 * a package.
 */
using System;

using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstSystem;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 包解析器。
    /// </summary>
    public class PackageParserHst : PackageParser
    {
        /// <summary>
        /// 获取包对象的实例。
        /// </summary>
        /// <param name="commandID">命令号。</param>
        /// <returns>返回包对象的实例。</returns>
        protected override Package GetPackageInstance(Int32 commandID)
        {
            // Every call creates a new instance, so package objects are never shared between
            // parses.
            Package p;
            switch (commandID)
            {
                case 129:
                    p = new HstParkEnterModel();
                    break;
                case 130:
                    p = new HstParkLeaveModel();
                    break;
                case 131:
                    p = new HstParkingSpotModel();
                    break;
                case 132:
                    p = new HstChargeSysStatusModel();
                    break;
                case 5:
                    p = new HstChargeSysTimeModel();
                    break;
                case 23:
                    p = new HstConfirmDataResPackage();
                    break;
                default:
                    throw new PackageException(PackageStatus.PACKAGE_IS_NULL);
            }
            return p;
        }        
    }
}
