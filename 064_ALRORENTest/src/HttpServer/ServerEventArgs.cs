using System;

namespace ALROREN.Test.HttpServer
{
    /// <summary>
    /// Only Status and Message are set by the constructor; Tag and UploadSuccess stay null unless
    /// assigned.
    /// </summary>
    public class ServerEventArgs : EventArgs
    {
        /// <summary>
        /// 附加信息
        /// </summary>
        public Object Tag { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 发送服务状态
        /// </summary>
        public Boolean? UploadSuccess { get; set; }
        

        /// <summary>
        /// 输出数据
        /// </summary>
        /// <param name="status">状态</param>
        /// <param name="message">消息</param>
        public ServerEventArgs(int status=0, string message="")
        {
            // The defaults give Status 0, which equals ServerStatus.Success, and an empty message.
            this.Message = message;
            this.Status = status;
        }
    }

    /// <summary>
    /// 服务器状态
    /// </summary>
    enum ServerStatus
    {
        /// <summary>
        /// 异常
        /// </summary>
        Fail = 1,

        /// <summary>
        /// 启动正常
        /// </summary>
        Success = 0
    }
}
