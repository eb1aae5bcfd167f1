/*
 * Abstract base for response packages: IsRequest is fixed to false, so the queue listener saves
 * these packages.
 */
using System;

namespace tordenia.os.Communicator.Packages
{
    /// <summary>
    /// 应答报文类。
    /// </summary>
    [Serializable]
    public abstract class ResPackage : Package
    {   
        #region Properties

        /// <summary>
        /// 是否是请求报文
        /// </summary>
        public override bool IsRequest
        {
            get { return false; }
        }

        #endregion
    }

}
