namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// This is the sentry box record for a passage. It must be signed through SetSign after its
    /// fields are set, because the signature is computed from the current values.
    /// </summary>
    public class PassagesInfo : SignBase
    {
        /// <summary>
        /// 服务商id
        /// </summary>
        private string _comId;
        /// <summary>
        /// 停车场
        /// </summary>
        private string _parkingLotId;
        /// <summary>
        /// 岗亭
        /// </summary>
        private string _entryId;
        /// <summary>
        /// 0=出 1=入
        /// </summary>
        private int _sentryBoxType;
        /// <summary>
        /// 名称
        /// </summary>
        private string _sentryBoxName;
        /// <summary>
        /// 说明
        /// </summary>
        private string _remark;
        /// <summary>
        /// 时间戳
        /// </summary>
        private long _ms;
        /// <summary>
        /// 数据版本号
        /// </summary>
        private int _ve;
        /// <summary>
        /// 创建时间
        /// </summary>
        private long _createTime;
        /// <summary>
        /// 更新时间
        /// </summary>
        private long _updateTime;
        public string comId
        {
            get { return _comId; }
            set { _comId = value; }
        }
        public string parkingLotId
        {
            get { return _parkingLotId; }
            set { _parkingLotId = value; }
        }
        public string entryId
        {
            get { return _entryId; }
            set { _entryId = value; }
        }
        public int sentryBoxType
        {
            get { return _sentryBoxType; }
            set { _sentryBoxType = value; }
        }
        public string sentryBoxName
        {
            get { return _sentryBoxName; }
            set { _sentryBoxName = value; }
        }
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public long ms
        {
            get { return _ms; }
            set { _ms = value; }
        }
        public int ve
        {
            get { return _ve; }
            set { _ve = value; }
        }
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        public long updateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }
        /// <summary>
        /// The signature is computed over this object by AltevikHelper.GetSign with its flag set to
        /// true, so changing any field afterwards leaves the signature stale.
        /// </summary>
        public override void SetSign()
        {
            sign = AltevikHelper.GetSign(this, true);
        }
    }


    /// <summary>
    /// This is the basic reply, where state 0 means success and -1 means failure.
    /// </summary>
    public class AltevikResult
    {
        /// <summary>
        /// 状态码(0正常 -1异常)
        /// </summary>
        private int _state;
        private string _message;
        /// <summary>
        /// 状态码(0正常 -1异常)
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
    }


    /// <summary>
    /// This reply is like AltevikResult but adds an obj string, which is null when the server does not
    /// send it.
    /// </summary>
    public class AltevikFileInfoResult
    {
        /// <summary>
        /// 状态码(0正常 -1异常)
        /// </summary>
        private int _state;
        /// <summary>
        /// 返回信息(没有传为null)
        /// </summary>
        private string _message;
        /// <summary>
        /// 结果(没有传为null)
        /// </summary>
        private string _obj;
        /// <summary>
        /// 状态码(0正常 -1异常)
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 返回信息(没有传为null)
        /// </summary>
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// 结果(没有传为null)
        /// </summary>
        public string obj
        {
            get { return _obj; }
            set { _obj = value; }
        }
    }

    /// <summary>
    /// This reply's obj holds size and position data, and is null when the server does not send it.
    /// </summary>
    public class AltevikFileDataResult
    {
        /// <summary>
        /// 状态码(0正常 -1异常)
        /// </summary>
        private int _state;
        /// <summary>
        /// 返回信息(没有传为null)
        /// </summary>
        private string _message;
        /// <summary>
        /// 结果(没有传为null)
        /// </summary>
        private FileSize _obj;
        /// <summary>
        /// 状态码(0正常 -1异常)
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 返回信息(没有传为null)
        /// </summary>
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// 结果(没有传为null)
        /// </summary>
        public FileSize obj
        {
            get { return _obj; }
            set { _obj = value; }
        }
    }

    /// <summary>
    /// This holds a file's total size and the position from which transfer starts.
    /// </summary>
    public class FileSize
    {
        private long _size;
        private long _startPosition;
        public long size
        {
            get { return _size; }
            set { _size = value; }
        }
        public long startPosition
        {
            get { return _startPosition; }
            set { _startPosition = value; }
        }
    }
}
