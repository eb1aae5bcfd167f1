using System;
namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// Plain holder for one alarm record. A CreateTime that is never set stays at
    /// DateTime.MinValue.
    /// </summary>
    public class FaceAlarmRequest
    {
        /// <summary>
        /// 唯一序列号 
        /// </summary>
        private string _serialNo;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createTime;

        /// <summary>
        /// 0未知1待审核2已审核
        /// </summary>
        private int _status;

        /// <summary>
        /// 过车抓拍图片是否存在
        /// </summary>
        private bool _hasPic;

        /// <summary>
        /// 抓拍图片地址
        /// </summary>
        private string _sanpPic;

        /// <summary>
        /// 事件类型，0：休整抓拍图片
        /// </summary>
        private int _eventType;

        /// <summary>
        /// 唯一序列号 
        /// </summary>
        public string SerialNo { get { return _serialNo; } set { _serialNo = value; } }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get { return _createTime; } set { _createTime = value; } }

        /// <summary>
        /// 0未知1待审核2已审核
        /// </summary>
        public int Status { get { return _status; } set { _status = value; } }

        /// <summary>
        /// 过车抓拍图片是否存在
        /// </summary>
        public bool HasPic { get { return _hasPic; } set { _hasPic = value; } }

        /// <summary>
        /// 抓拍图片地址
        /// </summary>
        public string SanpPic { get { return _sanpPic; } set { _sanpPic = value; } }

        /// <summary>
        /// 事件类型，0：休整抓拍图片
        /// </summary>
        public int EventType { get { return _eventType; } set { _eventType = value; } }
    }
}
