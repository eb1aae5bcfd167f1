/*
 * Holds one user's settings as a data contract: car locking, which payment messages appear in the
 * Alipay and WeChat lists, which authorization-request messages are received, an app key, audit
 * stamps and report pushing. GetDefaultConfig builds the starting settings for a user who has
 * none. It turns on all four message flags and leaves locking and every report push off. It sets
 * no user, key or audit values, so the caller must fill those before saving.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Only the properties carry DataMember, so each appears on the wire under its property name
    /// rather than its field name.
    /// </summary>
    [DataContract]
    public class UserConfigModel : ResultData
    {
        private int _userID;

        //锁车操作配置
        private bool _isLockCar;//锁车操作
        private bool _isSendMsgOnLockCar;//车辆重新解锁后发送短信

        //收款配置
        private bool _isReceiveMsgInAlipay;//支付宝收款信息列表中显示对应的短独记录 
        private bool _isReceiveMsgInWx;//微信收款信息列表中显示对应的短独记录

        //短信接收配置
        private bool _isReceiveRequestMsg;//接收到来自点击的授权请求
        private bool _isReceiveDiscountMsg;//接收到来自点击的优惠授权请求

        private string _appKey;//密钥

        /// <summary>
        /// Never set by GetDefaultConfig, so a default model keeps 0 and DateTime.MinValue here
        /// until the caller stamps them.
        /// </summary>
        private int _createOperID;
        private DateTime _createDate;
        private int _updateOperID;
        private DateTime _updateDate;

        //报表推送配置
        private bool _isPushDayReport;
        private bool _isPushWeekReport;
        private bool _isPushMonthReport;

        [System.Runtime.Serialization.DataMember]
        public int UserID { get { return _userID; } set { _userID = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsLockCar { get { return _isLockCar; } set { _isLockCar = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsSendMsgOnLockCar { get { return _isSendMsgOnLockCar; } set { _isSendMsgOnLockCar = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsReceiveMsgInAlipay { get { return _isReceiveMsgInAlipay; } set { _isReceiveMsgInAlipay = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsReceiveMsgInWx { get { return _isReceiveMsgInWx; } set { _isReceiveMsgInWx = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsReceiveRequestMsg { get { return _isReceiveRequestMsg; } set { _isReceiveRequestMsg = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsReceiveDiscountMsg { get { return _isReceiveDiscountMsg; } set { _isReceiveDiscountMsg = value; } }

        [System.Runtime.Serialization.DataMember]
        public string AppKey { get { return _appKey; } set { _appKey = value; } }

        [System.Runtime.Serialization.DataMember]
        public int CreateOperID { get { return _createOperID; } set { _createOperID = value; } }

        [System.Runtime.Serialization.DataMember]
        public DateTime CreateDate { get { return _createDate; } set { _createDate = value; } }

        [System.Runtime.Serialization.DataMember]
        public int UpdateOperID { get { return _updateOperID; } set { _updateOperID = value; } }

        [System.Runtime.Serialization.DataMember]
        public DateTime UpdateDate { get { return _updateDate; } set { _updateDate = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsPushDayReport { get { return _isPushDayReport; } set { _isPushDayReport = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsPushWeekReport { get { return _isPushWeekReport; } set { _isPushWeekReport = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool IsPushMonthReport { get { return _isPushMonthReport; } set { _isPushMonthReport = value; } }


        //获取默认的用户配置
        public static UserConfigModel GetDefaultConfig()
        {
            // UserID stays 0 and AppKey stays null in the returned model.
            UserConfigModel model = new UserConfigModel();
            model.IsLockCar = false;
            model.IsSendMsgOnLockCar = false;
            // All four message-receiving flags default to on, unlike the lock and report flags.
            model.IsReceiveMsgInAlipay = true;
            model.IsReceiveMsgInWx = true;
            model.IsReceiveRequestMsg = true;
            model.IsReceiveDiscountMsg = true;

            // The three report flags are written as false explicitly, so no report push is enabled
            // by default.
            model.IsPushDayReport = false;
            model.IsPushWeekReport = false;
            model.IsPushMonthReport = false;
            return model;
        }
    }
}
