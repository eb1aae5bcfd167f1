using tordenia.os.CATone.Msg;
using tordenia.os.CATone.Shake;
using tordenia.os.Park.Receipt;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户信息
    /// </summary>
    [DataContract]
    public class UserModel : UserBase
    {
		/// <summary>
		/// 家庭地址
		/// </summary>
		[DataMember]
        public string HomeAddr { get; set; }
        /// <summary>
        /// Psw is a DataMember like every other field, so it goes out whenever this object is
        /// serialized.
        /// </summary>
        [DataMember]
        public string Psw { get; set; }

        /// <summary>
        /// 登陆输错密码次数(超3次账户冻结)
        /// </summary>
        [DataMember]
        public int LoginFailNum { get; set; }

        /// <summary>
        /// 账户状态
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// 微信输入会员卡号为login_name   支付宝输入手机号为login_name
        /// </summary>

        [DataMember]
        public string WxUserID { get; set; }

        /// <summary>
        /// 微信openid
        /// </summary>
        [DataMember]
        public string WxOpenID { get; set; }
        /// <summary>
        /// 微信小程序openid
        /// </summary>
        [DataMember]
        public string WxMiniOpenID { get; set; }

        /// <summary>
        /// 是否关注微信公众号
        /// </summary>
        [DataMember]
        public bool WXIsSubscribed { get; set; }

        /// <summary>
        /// 支付宝id（用户那边生成的）
        /// </summary>
        [DataMember]
        public string AliUserID { get; set; }
        /// <summary>
        /// DataMember defaults to IsRequired=false. A message without this flag deserializes it as
        /// false, and the same holds for the other bool flags here.
        /// </summary>
        [DataMember]
        public bool AlipayIsSubscribed { get; set; }

        /// <summary>
        /// 百度用户id（用户那边生成的）
        /// </summary>
        [DataMember]
        public string BaiduOpenID{get;set;}

        /// <summary>
        /// Null when no picture was supplied; callers must allow for a missing value.
        /// </summary>
        [DataMember]
        public string HeadPic { get; set; }

        /// <summary>
        /// 是否已登录（已登录就不用再绑手机号）
        /// </summary>
        [DataMember]
        public bool EverLogin { get; set; }
  

        /// <summary>
        /// 创操作员ID
        /// </summary>
        [DataMember]
        public int CreateOperID { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 修操作员ID
        /// </summary>
        [DataMember]
        public int UpdateOperID { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Nested contract, serialized with all of its own members. It is null unless it is filled
        /// before sending.
        /// </summary>
        [DataMember]
        public UserConfigModel Config { get; set; }

        /// <summary>
        /// Nested contract like Config. It is null when the user has no shake data loaded.
        /// </summary>
        [DataMember]
        public ShakeModel Shake { get; set; }

        /// <summary>
        /// 上次进场的时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime LastParkInDate { get; set; }

		/// <summary>
		/// 对讲设备权限
		/// </summary>
		[DataMember(IsRequired = false)]
		public int[] IntercomRights { get; set; }


		/// <summary>
		/// 用户关联关系集合
		/// </summary>
		[DataMember(IsRequired = false)]
		public List<UserRelationModel> UserRelations { get; set; }


		/// <summary>
		/// 绑定小程序ID
		/// </summary>
		[DataMember]
		public long TempMsgID { get; set; }
	}
}
