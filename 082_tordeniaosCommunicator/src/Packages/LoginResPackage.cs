/*
 * Builds the login response sent by the server side, with command ID PACKAGE_TYPE, the configured
 * success status and no body. Create builds it, and ToXml renders its header as text.
 */
using System;

namespace tordenia.os.Communicator.Packages
{
    /// <summary>
    /// 平台端的登录应答报文。
    /// </summary>
    public class LoginResPackage : ServerResPackage
    {
        /// <summary>
        /// 报文标识
        /// </summary>
        public const int PACKAGE_TYPE = 32769;

        public override string GetPackageName()
        {
            return "登录上线应答";
        }

        /// <summary>
        /// Returns null because the login response has no body to pack.
        /// </summary>
        protected override byte[] PackBody()
        {
            //包体为空
            return null;
        }
        public override void SetBody(byte[] body)
        {
            //登录接收报文没有body体
        }

        /// <summary>
        /// 登录应答
        /// </summary>
        /// <returns>登录应答报文</returns>
        public static Package Create()
        {
            // A fresh sequence number from PackageUtil is used as the Version value.
            return Create(PackageUtil.NewSeqNo());
        }

        /// <summary>
        /// 登录应答
        /// </summary>
        /// <param name="version">版本号</param>
        /// <returns>登录应答报文</returns>
        public static Package Create(int version)
        {
            // Status is always the configured success flag, so this factory cannot build a failed
            // login response.
            LoginResPackage package = new LoginResPackage
            {
                Version = version, 
                Status = ServerConfig.PackageConfig.SuccessFlag, 
                CommandID = PACKAGE_TYPE
            };

               return package;
           
        }

        /// <summary>
        /// 输出报文信息
        /// </summary>
        /// <returns>报文信息文本</returns>
        public override string ToXml()
        {
            // Despite the method name, the output is plain "name = value" lines rather than XML
            // and covers only the four header fields, e.g. "Version = 7\r\n".
            string strXml = string.Empty;
            strXml += (string.Format("{0}: \r\n", "Head"));
            strXml += (string.Format("{0} = {1}\r\n", "Version", this.Version));
            strXml += (string.Format("{0} = {1}\r\n", "Length", this.Length));
            strXml += (string.Format("{0} = {1}\r\n", "Status", this.Status));
            strXml += (string.Format("{0} = {1}\r\n", "CommandID", this.CommandID)); 
            return strXml;
        }
    }
}
