/*
 * Event data for a received UDP message: the raw bytes, a status code with its message, and a Tag
 * object a handler can use to carry its own state along.
 */
using System;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// UDP协议接收内容对象
    /// </summary>
    public class UdpEventArgs : EventArgs
    {
        /// <summary>
        /// 原始数据
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// 中间状态
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 状态消息
        /// </summary>
        public string StatusMessage { get; set; }

        #region 构造函数

        public UdpEventArgs()
        { }

        /// <summary>
        /// Sets status, message and data in one step and leaves Tag null.
        /// </summary>
        public UdpEventArgs(int status,
                            string statusMessage,
                            byte[] data)
            : this()
        {
            Status = status;
            StatusMessage = statusMessage;
            Data = data;
        }

        #endregion
    }
}
