/*
 * Event arguments carrying the raw bytes of a received reply package, set once by the constructor
 * and read through RecievedResult.
 */
namespace NORLALIX.Packages {
    using System;

    /// <summary>收到返回包的事件参数</summary>
    public class PackageReceivedEventArgs : EventArgs {
        private byte[] d;

        /// <summary>返回数据包</summary>
        public byte[] RecievedResult {
            get => this.d;
            private set => this.d = value;
        }
        /// <summary>实例化</summary>
        /// <param name="recievedResult">返回数据包</param>
        public PackageReceivedEventArgs(byte[] recievedResult) {
            // The caller's array reference is stored as is, not copied.
            this.RecievedResult = recievedResult;
        }
    }
}
