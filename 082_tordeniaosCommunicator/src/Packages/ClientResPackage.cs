/*
 * Abstract base for response packages that come from the client: FromClient is fixed to true, and
 * the inherited IsRequest is false.
 */
using System;

namespace tordenia.os.Communicator.Packages
{
    /// <summary>
    /// 终端的应答报文
    /// </summary>
    [Serializable]
    public abstract class ClientResPackage : ResPackage
    {
        #region Properties

        /// <summary>
        /// 是否是终端发出的请求
        /// </summary>
        public override bool FromClient
        {
            get { return true; }
        }

        #endregion
    }
}
