/*
 * Holds the outcome of a download for one device: a success flag, a message, and a list of child
 * results of the same type, so results can nest into a tree.
 */
using System.Collections.Generic;

namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// 设备的下载结果
    /// </summary>
    public class DeviceDownloadResult
    {
        private bool status;
        private string message;
        private List<DeviceDownloadResult> details;

        /// <summary>
        /// 获取或设置下载结果
        /// </summary>
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 获取或设置提示消息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 获取或设置子项的下载结果列表
        /// </summary>
        public List<DeviceDownloadResult> Details
        {
            get { return details; }
            set { details = value; }
        }
            
        /// <summary>
        /// 初始化一个空下载结果
        /// </summary>
        public DeviceDownloadResult()
        {
            // Both constructors create an empty Details list, so callers can add child results
            // straight away. It is null only if a caller later sets it to null.
            Details = new List<DeviceDownloadResult>();
        }

        /// <summary>
        /// 初始化一个指定下载结果值及描述信息的下载结果
        /// </summary>
        /// <param name="status">下载结果状态</param>
        /// <param name="message">描述信息</param>
        public DeviceDownloadResult(bool status, string message)
        {
            Details = new List<DeviceDownloadResult>();
            Status = status;
            Message = message;
        }
    }
}
