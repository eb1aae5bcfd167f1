/*
 * Abstract base for responses produced by the server side: FromClient is fixed to false, while
 * IsRequest stays false.
 */
using System;

namespace tordenia.os.Communicator.Packages
{
    /// <summary>
    /// 平台端的应答报文类
    /// </summary>
    [Serializable]
    public abstract class ServerResPackage : ResPackage
    {
        #region Properties

        /// <summary>
        /// 是否是终端发出的请求
        /// </summary>
        public override bool FromClient
        {
            get { return false; }
        }

        #endregion
    }

}
