using System;

namespace NORLALIX.Business {
    /// <summary>
    /// 进度事件参数
    /// </summary>
    public class ReadProgressEventArgs : EventArgs {

        /// <summary>
        /// 进度百分比
        /// </summary>
        public int ProgressPercentage { get; set; }

        /// <summary>
        /// 进度消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否已成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 是否进行取消
        /// </summary>
        public bool Cancel { get; set; }

    }
}
