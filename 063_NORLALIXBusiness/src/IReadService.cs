using System;

namespace NORLALIX.Business {
    /// <summary>
    /// A download runs synchronously in Download and reports through ProgressChanged.
    /// </summary>
    public interface IControllerDownloadService {

        /// <summary>
        /// 进度改变
        /// </summary>
        event EventHandler<ControllerDownloadProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 执行下载
        /// </summary>
        void Download();
    }

    /// <summary>
    /// Read runs the read and reports progress; handlers can check Cancel in the event args.
    /// </summary>
    public interface IReadService {
        
        /// <summary>
        /// 进度改变
        /// </summary>
        event EventHandler<ReadProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 执行读取
        /// </summary>
        void Read();
    }
}
