using System;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 服务器登录上线应答
    /// </summary>
    public class CatLoginResPackage : ServerResPackage
    {
        /// <summary>
        /// 包类型
        /// </summary>
        public const int PACKAGE_TYPE = 0X8001;

        #region 属性方法
        /// <summary>
        /// 获得包名称
        /// </summary>
        /// <returns>包名称</returns>
        public override string GetPackageName()
        {
            return "登录上线应答";
        }
        #endregion

        #region 打包解包相关
        /// <summary>
        /// 打包
        /// </summary>
        /// <returns>包体</returns>
        protected override byte[] PackBody()
        {
            // The reply is header-only: no body bytes are packed, and SetBody ignores any received
            // body.
            return null;
        }

        /// <summary>
        /// 解包
        /// </summary>
        /// <param name="body">包体</param>
        public override void SetBody(byte[] body)
        {

        }
        #endregion

        #region 包管理器使用的方法
        /// <summary>
        /// 创建包
        /// </summary>
        public static Package Create()
        {
            // A fresh sequence number is passed as the version argument.
            return Create(PackageUtil.NewSeqNo());
        }

        /// <summary>
        /// 创建包
        /// </summary>
        /// <param name="version">版本号</param>
        public static Package Create(int version)
        {
            // CommandID is fixed to PACKAGE_TYPE, which identifies this reply.
            return new CatLoginResPackage()
            {
                Version = version,
                CommandID = PACKAGE_TYPE
            };
        }
        #endregion

        #region toString
        /// <summary>
        /// Lists only header fields as name = value lines joined by CRLF, with no CRLF after the
        /// last one. There is no body to show.
        /// </summary>
        public override String ToXml()
        {
            string s = string.Empty;

            s += string.Format("{0}: \r\n", "Head");
            s += string.Format("{0} = {1}\r\n", "Version", Version);
            s += string.Format("{0} = {1}\r\n", "Length", Length);
            s += string.Format("{0} = {1}\r\n", "Status", Status);
            s += string.Format("{0} = {1}", "CommandID", CommandID);
            return s;
        }
        #endregion
    }
}
