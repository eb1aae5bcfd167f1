using System;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 服务器登录上线应答
    /// </summary>
    public partial class CatLoginResPackage : ServerResPackage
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

#endregion
#region toString
        #endregion
    }
}
