using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub;


namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Only [DataMember] properties travel over WCF. Members inherited from ResultData are carried
    /// only if that type marks them too.
    /// </summary>
    [DataContract]
    public class UserConfigModel : ResultData
    {
        [DataMember]
        public int UserID { get; set; }
        [DataMember]
        public bool IsLockCar { get; set; }
        [DataMember]
        public bool IsSendMsgOnLockCar { get; set; }
        [DataMember]
        public bool IsReceiveMsgInAlipay { get; set; }
        [DataMember]
        public bool IsReceiveMsgInWx { get; set; }
        [DataMember]
        public bool IsReceiveRequestMsg { get; set; }
        [DataMember]
        public bool IsReceiveDiscountMsg { get; set; }
        [DataMember]
        public string AppKey { get; set; }
        [DataMember]
        public int CreateOperID { get; set; }
        [DataMember]
        public DateTime CreateDate { get; set; }
        [DataMember]
        public int UpdateOperID { get; set; }
        [DataMember]
        public DateTime UpdateDate { get; set; }
        [DataMember]
        public bool IsPushDayReport { get; set; }
        [DataMember]
        public bool IsPushWeekReport { get; set; }
        [DataMember]
        public bool IsPushMonthReport { get; set; }

        /// <summary>
        /// Preferences for a user with no saved config: both message channels, request and discount
        /// messages on; car locking and day, week and month reports off. UserID, AppKey, operator
        /// IDs and dates keep their type defaults (0, null, DateTime.MinValue), so callers must set
        /// them before saving.
        /// </summary>
        public static UserConfigModel GetDefaultConfig()
        {
            return new UserConfigModel()
            {
                IsLockCar = false,
                IsSendMsgOnLockCar = false,
                IsReceiveMsgInAlipay = true,
                IsReceiveMsgInWx = true,
                IsReceiveRequestMsg = true,
                IsReceiveDiscountMsg = true,
                IsPushDayReport = false,
                IsPushWeekReport = false,
                IsPushMonthReport = false,
            };
        }
    }
}
