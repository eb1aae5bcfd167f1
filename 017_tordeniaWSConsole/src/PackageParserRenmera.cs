/*
 * Maps incoming command IDs to the package classes for health checks, alarm uploads and alarm
 * downloads by overriding PackageParser.GetPackageInstance.
 */
using tordenia.os.Communicator.HealthCheck;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Status;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class PackageParserRenmera : PackageParser
    {
        #region 重写基类方法

        /// <summary>
        /// 获取包实例
        /// </summary>
        protected override Package GetPackageInstance(int commandID)
        {
            Package package;

            // Each request and response has its own ID, and alarm download also has a separate end
            // response; any other ID throws PackageException with ERROR_NOT_FIND_PACKAGE instead
            // of returning null.
            switch (commandID)
            {
                //健康状态检测
                case 16056321:
                    package = new HealthCheckReqPackage();
                    break;
                case 16056322:
                    package = new HealthCheckResPackage();
                    break;

                //报警信息数据上传
                case 15794177:
                    package = new AlarmUploadReqPackage();
                    break;
                case 15794178:
                    package = new AlarmUploadResPackage();
                    break;
                //报警信息数据下载
                case 15794179:
                    package = new AlarmSyncReqPackage();
                    break;
                case 15794180:
                    package = new AlarmSyncResPackage();
                    break;
                case 15794181:
                    package = new AlarmSyncEndResPackage();
                    break;
                default:
                    throw new PackageException(PackageStatus.ERROR_NOT_FIND_PACKAGE);
            }

            return package;
        }
        #endregion
    }
}
