using System;

namespace tordenia.os.Custom.MIVOTIA
{
    /// <summary>
    /// This holds the per-lane state of a gate controller. The token received on setup must be
    /// attached to every later upload and download.
    /// </summary>
    public class BayonetInfo
    {
        private string _controllerNo;   //控制器编号
        private string _gateId;         //关闸口标识
        private string _directType;     //0 el 入口 1 el出口
        /// <summary>
        /// The lane number ranges from 0 to 3 and is 0 when the crossing has only one lane.
        /// </summary>
        private int   _driverWayNo;     //如果该路口有多个车道，这个数值表示车道编号，数值 0～3，如果只有1个车道，就设0就行
        private string _initKey;        //休眠的时候的随机串
        private string _status;         //0休眠中    1已  联网认建立
        private string _token;          //后续数据的校验手段，后续所有上传、下行都要加这个数字
        private DateTime _initTime;     //初始化的时间，格式如：2008-01-01 21:11:11

        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }

        /// <summary>
        /// 关闸口标识
        /// </summary>
        public string GateId
        {
            get { return _gateId; }
            set { _gateId = value; }
        }

        /// <summary>
        /// 0 el 入口 1 el出口
        /// </summary>
        public string DirectType
        {
            get { return _directType; }
            set { _directType = value; }
        }

        /// <summary>
        /// 如果该路口有多个车道，这个数值表示车道编号，数值 0～3，如果只有1个车道，就设0就行
        /// </summary>
        public int DriverWayNo
        {
            get { return _driverWayNo; }
            set { _driverWayNo = value; }
        }

        /// <summary>
        /// 休眠的时候的随机串
        /// </summary>
        public string InitKey
        {
            get { return _initKey; }
            set { _initKey = value; }
        }

        /// <summary>
        /// 0休眠中    1已  联网认建立
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 后续数据的校验手段，后续所有上传、下行都要加这个数字
        /// </summary>
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        /// <summary>
        /// 初始化的时间，格式如：2008-01-01 21:11:11
        /// </summary>
        public DateTime InitTime
        {
            get { return _initTime; }
            set { _initTime = value; }
        }
    }
}
