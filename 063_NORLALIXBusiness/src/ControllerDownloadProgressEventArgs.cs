namespace NORLALIX.Business
{
    using MELTERIA.Entity;
    using NORLALIX.BLL;
    using NORLALIX.Entity;
    using NORLALIX.Packages;
    using NORLALIX.Util;
    using log4net;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// 设备简易升级
    /// </summary>
    public class ControllerDownloadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// 进度
        /// </summary>
        public int ProgressPercentage { get; set; }

        /// <summary>
        /// 信息提示
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否执行完成
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel { get; set; }

    }
}
