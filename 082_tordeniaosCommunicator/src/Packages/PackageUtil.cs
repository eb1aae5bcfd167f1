/*
 * Static package helpers that map PackageStatus codes to descriptive text, hand out sequence
 * numbers from one counter shared by the whole process, and read the login password from Config.
 * Because the counter is static and guarded by one lock, every caller in the process draws from
 * the same sequence.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;
using System.Security.Cryptography;

namespace tordenia.os.Communicator.Packages
{
    public class PackageUtil
    {
        /// <summary>
        /// This holds the last number issued; it is 0 before the first call, and it is read and
        /// written only under _lockObject.
        /// </summary>
        private static int _currentSeqNo = 0;
        private static object _lockObject = new object();

        #region 报文序号相关方法

        /// <summary>
        /// 获取报文状态说明。
        /// </summary>
        /// <param name="statusCode">报文状态代码。</param>
        /// <returns>报文状态的说明文字。</returns>
        public static string GetPackageStatus(int statusCode)
        {
            try
            {
                // The enum cast accepts any int; an undefined code reaches the default branch of
                // the other overload, and that exception is caught here.
                return GetPackageStatus((PackageStatus)statusCode);
            }
            catch
            {
                // The original exception is replaced by one that carries the raw code.
                throw new Exception(string.Format("无法识别的报文状态代码。[{0}]", statusCode));
            }
        }

        /// <summary>
        /// 获取报文状态说明。
        /// </summary>
        /// <param name="packageStatus">报文状态。</param>
        /// <returns>报文状态的说明文字。</returns>
        public static string GetPackageStatus(PackageStatus packageStatus)
        {
            string statusText;
            // Each defined status maps to fixed text, and any other value throws, so callers must
            // be ready to catch.
            switch (packageStatus)
            {
                case PackageStatus.Success:
                    statusText = "成功";
                    break;
                case PackageStatus.Failed:
                    statusText = "失败";
                    break;
                case PackageStatus.HeadError:
                    statusText = "报文头信息错误";
                    break;
                case PackageStatus.LengthError:
                    statusText = "报文长度错误";
                    break;
                case PackageStatus.BodyFieldError:
                    statusText = "报文体某字段错误";
                    break;
                case PackageStatus.ReceiveExtInfoError:
                    statusText = "接收扩展信息错误";
                    break;
                case PackageStatus.PublicKeyNotExist:
                    statusText = "解码公钥不存在";
                    break;
                case PackageStatus.BodyParseError:
                    statusText = "报文体解码异常";
                    break;
                case PackageStatus.ParkIDNotExist:
                    statusText = "停车场编号不存在";
                    break;
                case PackageStatus.InvalidPassword:
                    statusText = "密码错误";
                    break;
                case PackageStatus.NoLogin:
                    statusText = "未登录";
                    break;
                case PackageStatus.UnknownCmdCode:
                    statusText = "未知的命令代码";
                    break;
                case PackageStatus.UnComplete:
                    statusText = "报文不完整";
                    break;
                case PackageStatus.FooterError:
                    statusText = "报文尾信息错误";
                    break;
                case PackageStatus.ErrorPackage:
                    statusText = "报文格式错误";
                    break;
                default:
                    throw new Exception(string.Format("未定义的报文状态代码。[{0}]", (int)packageStatus));
            }
            return statusText;
        }

        /// <summary>
        /// 产生新的报文序号。
        /// </summary>
        /// <returns>新的报文序号。</returns>
        public static Int32 NewSeqNo()
        {
            lock (_lockObject)
            {
                // The counter wraps after reaching MaxSeqNo: with MaxSeqNo 3, calls return 1, 2,
                // 3, 1, 2, so numbers stay between 1 and MaxSeqNo.
                if (_currentSeqNo == ServerConfig.PackageConfig.MaxSeqNo)
                {
                    _currentSeqNo = 0;
                }

                // The increment comes after the reset check, so 0 is never returned.
                _currentSeqNo++;

                // Read inside the lock, so a concurrent call cannot change the value before it is
                // returned.
                return _currentSeqNo;
            }
        }

        #endregion
        #region 登录报文相关方法

        /// <summary>
        /// 获取登录密码。
        /// </summary>
        /// <returns>登录密码。</returns>
        public static string GetLoginPassword()
        {
            // The value is returned exactly as Config gives it, with no decoding or checks.
            string password = Config.Get("system.user.password");
            return password;
        }
        #endregion
    }
}
