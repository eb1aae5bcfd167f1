namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// Plain holder for one device status entry. A picture can come as raw bytes in ImgData, as a
    /// path in ImgPath, or both; neither is required, and either may be null.
    /// </summary>
    public class MonDeviceStatusInfoModel
    {
        /// <summary>
        /// 自增标识
        /// </summary>
        private int _AutoID;

        /// <summary>
        /// 状态ID 
        /// </summary>
        private int _StateID;

        /// <summary>
        /// 状态名称
        /// </summary>
        private string _StateName;

        /// <summary>
        /// 类型ID 
        /// </summary>
        private int _TypeID ;

        /// <summary>
        /// 图片byte数据
        /// </summary>
        private byte[] _ImgData;

        /// <summary>
        /// 图片路径
        /// </summary>
        private string _ImgPath;

        /// <summary>
        /// 自增标识
        /// </summary>
        public int AutoID
        {
            get
            {
                return this._AutoID;
            }
            set
            {
                 this._AutoID = value;
            }
        }


        /// <summary>
        /// 状态ID
        /// </summary>
        public int StateID
        {
            get
            {
                return this._StateID;
            }
            set
            {
                this._StateID = value;
            }
        }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string StateName
        {
            get
            {
                return this._StateName;
            }
            set
            {
                this._StateName = value;
            }
        }

        /// <summary>
        /// 类型ID
        /// </summary>
        public int TypeID
        {
            get
            {
                return this._TypeID;
            }
            set
            {
                this._TypeID = value;
            }
        }

        /// <summary>
        /// 图片byte数据
        /// </summary>
        public byte[] ImgData
        {
            get
            {
                return this._ImgData;
            }
            set
            {
                this._ImgData = value;
            }
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgPath
        {
            get
            {
                return this._ImgPath;
            }
            set
            {
                this._ImgPath = value;
            }
        }
 
    }
}
