/*
 * Holds the result of a token request to the charging platform as a data contract. Each property
 * passes straight through to a backing field and is bound to its wire name by DataMember. SuccStat
 * and FailReason are integer codes whose meanings are listed in their summaries. The class is
 * partial, so other members may be declared alongside.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 充电平台访问的AccessToken类
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class TelaidianAccessToken
    {
        /// <summary>
        /// 返回属性
        /// </summary> 
        private string operatorID;
        /// <summary>
        /// 获取/设置 运营商ID
        /// </summary>
        [DataMember(Name = "OperatorID")]
        public string OperatorID
        {
            get { return operatorID; }
            set { operatorID = value; }
        }


        /// <summary>
        /// 返回属性
        /// </summary>
        private int successState;
        /// <summary>
        /// 获取/设置 get：获取accessToken的操作状态值，0->失败，1->成功.
        /// </summary>
        [DataMember(Name = "SuccStat")]
        public int SuccStat
        {
            // Nothing limits SuccStat to 0 or 1; any integer read from the payload is stored as it
            // is.
            get { return successState; }
            set { successState = value; }
        }
        /// <summary>
        /// 获取/设置 平台服务控制符号，如果校验没有通过，才会给出提示
        /// </summary>
        [DataMember(Name = "AccessToken")]
        public string AccessToken
        {
            get { return accessToken; }
            set { accessToken = value; }
        }


        /// <summary>
        /// 返回属性
        /// </summary>
        private int tokenAvailableTime;
        /// <summary>
        /// 获取/设置  TokenAvailableTime：Token有效时间
        /// </summary>
        [DataMember(Name = "TokenAvailableTime")]
        public int TokenAvailableTime
        {
            // No unit is applied in code; the raw integer from the payload is kept without
            // conversion.
            get { return tokenAvailableTime; }
            set { tokenAvailableTime = value; }
        }


        /// <summary>
        /// 返回属性
        /// </summary>
        private int failReason;
        /// <summary>
        /// 获取/设置 failReason：失败原因：1->运营商ID不存在；2->取Token失败.
        /// </summary>
        [DataMember(Name = "FailReason")]
        public int FailReason
        {
            // Nothing ties FailReason to SuccStat; both are stored independently, exactly as
            // deserialized.
            get { return failReason; }
            set { failReason = value; }
        }
    }
}
