/*
 * Carries one user's profile as a data contract on top of UserBase. It holds the home address,
 * password, login failure count and status, third-party platform ids and subscription flags,
 * avatar, audit fields, nested config and shake objects, last park-in time, intercom rights,
 * relations and a temporary message id. Each property passes straight through to its backing
 * field, with no validation, copying or lazy creation. Reference members are therefore shared with
 * callers and stay null until assigned. Every public property carries DataMember, so serializers
 * that honour the contract include all of them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization; //使用这个命名空间才可以序列化类的实例
using tordenia.os.CATone.Shake;
using tordenia.os.CATone.Msg;
using tordenia.os.Util;
using Newtonsoft.Json;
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
        /// 居住地址
        /// </summary>
        private string homeAddr;

        /// <summary>
        /// 登录密码
        /// 
        /// </summary>
        private string psw;

        /// <summary>
        /// 用户登录失败次数
        /// 
        /// </summary>
        private int loginFailNum;

        /// <summary>
        /// Status
        /// 
        /// </summary>
        private int status;

        /// <summary>
        /// 微信UserID
        /// 
        /// </summary>
        private string wxUserID;

        /// <summary>
        /// 微信OpenID
        /// 
        /// </summary>
        private string wxOpenID;

        /// <summary>
        /// 微信小程序OpenID
        /// 
        /// </summary>
        private string wxMiniOpenID;

        /// <summary>
        /// 微信是否已关注
        /// 
        /// </summary>
        private bool wxIsSubscribed;

        /// <summary>
        /// 支付宝UserID
        /// 
        /// </summary>
        private string aliUserID;

        /// <summary>
        /// 支付宝是否已关注
        /// 
        /// </summary>
        private bool alipayIsSubscribed;

        /// <summary>
        /// BaiduOpenID
        /// 
        /// </summary>
        private string baiduOpenID;

        /// <summary>
        /// 头像图片
        /// 
        /// </summary>
        private string headPic;

        /// <summary>
        /// EverLogin
        /// 
        /// </summary>
        private bool everLogin;

        /// <summary>
        /// 创建人ID
        /// 
        /// </summary>
        private int createOperID;

        /// <summary>
        /// 创建日期
        /// 
        /// </summary>
        private DateTime createDate;

        /// <summary>
        /// 修改人ID
        /// 
        /// </summary>
        private int updateOperID;

        /// <summary>
        /// 修改日期
        /// 
        /// </summary>
        private DateTime updateDate;

        /// <summary>
        /// 用户配置
        /// 
        /// </summary>
        private UserConfigModel config;

        /// <summary>
        /// 摇一摇信息
        /// 
        /// </summary>
        private ShakeModel shake;

        /// <summary>
        /// 最后的停车时间
        /// 
        /// </summary>
        private DateTime lastParkInDate;

        /// <summary>
        /// 亲友对讲权限
        /// 
        /// </summary>
        private int[] intercomRights;

        /// <summary>
        /// 用户关系
        /// 
        /// </summary>
        private List<UserRelationModel> userRelations;

        /// <summary>
        /// 临时消息ID
        /// 
        /// </summary>
        private long tempMsgID;

        /// <summary>
        /// 居住地址
        /// 
        /// </summary>
        [DataMember] //Get,可读可写属性。
        public string HomeAddr
        {
            // Returns the stored string as is. It is null until set, since no field here has an
            // initializer.
            get{ return this.homeAddr; }
            set{ this.homeAddr = value; }
        }

        /// <summary>
        /// 登录密码
        /// 
        /// </summary>
        [DataMember]
        public string Psw
        {
            // The password is kept and returned exactly as assigned, and nothing in this class
            // hashes or compares it. As a DataMember it is written out with the rest of the
            // contract.
            get{ return this.psw; }
            set{ this.psw = value; }
        }

        /// <summary>
        /// 用户登录失败次数
        /// 
        /// </summary>
        [DataMember]
        public int LoginFailNum
        {
            // Starts at 0 and changes only through this setter. No increment, reset or limit logic
            // lives in this class.
            get{ return this.loginFailNum; }
            set{ this.loginFailNum = value; }
        }

        /// <summary>
        /// Status
        /// 
        /// </summary>
        [DataMember]
        public int Status
        {
            // An uninterpreted int. No status values are defined or checked here.
            get{ return this.status; }
            set{ this.status = value; }
        }

        /// <summary>
        /// 微信UserID
        /// 
        /// </summary>
        [DataMember]
        public string WxUserID
        {
            // The platform ids are independent strings. Nothing links a WeChat user id to an
            // OpenID or requires any of them to be set.
            get{ return this.wxUserID; }
            set{ this.wxUserID = value; }
        }

        /// <summary>
        /// 微信OpenID
        /// 
        /// </summary>
        [DataMember]
        public string WxOpenID
        {
            get{ return this.wxOpenID; }
            set{ this.wxOpenID = value; }
        }

        /// <summary>
        /// 微信小程序OpenID
        /// 
        /// </summary>
        [DataMember]
        public string WxMiniOpenID
        {
            get{ return this.wxMiniOpenID; }
            set{ this.wxMiniOpenID = value; }
        }

        /// <summary>
        /// 微信是否已关注
        /// 
        /// </summary>
        [DataMember]
        public bool WXIsSubscribed
        {
            // False until assigned, and a payload lacking this member also leaves it false.
            get{ return this.wxIsSubscribed; }
            set{ this.wxIsSubscribed = value; }
        }

        /// <summary>
        /// 支付宝UserID
        /// 
        /// </summary>
        [DataMember]
        public string AliUserID
        {
            get{ return this.aliUserID; }
            set{ this.aliUserID = value; }
        }

        /// <summary>
        /// 支付宝是否已关注
        /// 
        /// </summary>
        [DataMember]
        public bool AlipayIsSubscribed
        {
            get{ return this.alipayIsSubscribed; }
            set{ this.alipayIsSubscribed = value; }
        }

        /// <summary>
        /// BaiduOpenID
        /// 
        /// </summary>
        [DataMember]
        public string BaiduOpenID
        {
            get{ return this.baiduOpenID; }
            set{ this.baiduOpenID = value; }
        }

        /// <summary>
        /// 头像图片
        /// 
        /// </summary>
        [DataMember]
        public string HeadPic
        {
            // A plain string; no path or URL format is enforced.
            get{ return this.headPic; }
            set{ this.headPic = value; }
        }

        /// <summary>
        /// EverLogin
        /// 
        /// </summary>
        [DataMember]
        public bool EverLogin
        {
            // False until a caller sets it; this class never changes it on its own.
            get{ return this.everLogin; }
            set{ this.everLogin = value; }
        }

        /// <summary>
        /// 创建人ID
        /// 
        /// </summary>
        [DataMember]
        public int CreateOperID
        {
            // The audit fields are not filled automatically. The operator ids stay 0, and
            // CreateDate and UpdateDate stay DateTime.MinValue until a caller sets them.
            get{ return this.createOperID; }
            set{ this.createOperID = value; }
        }

        /// <summary>
        /// 创建日期
        /// 
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get{ return this.createDate; }
            set{ this.createDate = value; }
        }

        /// <summary>
        /// 修改人ID
        /// 
        /// </summary>
        [DataMember]
        public int UpdateOperID
        {
            get{ return this.updateOperID; }
            set{ this.updateOperID = value; }
        }

        /// <summary>
        /// 修改日期
        /// 
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        {
            get{ return this.updateDate; }
            set{ this.updateDate = value; }
        }

        /// <summary>
        /// 用户配置
        /// 
        /// </summary>
        [DataMember]
        public UserConfigModel Config
        {
            // Returns the same UserConfigModel instance it holds, so edits made through the getter
            // change this user's config. It is null until assigned.
            get{ return this.config; }
            set{ this.config = value; }
        }

        /// <summary>
        /// 摇一摇信息
        /// 
        /// </summary>
        [DataMember]
        public ShakeModel Shake
        {
            // Shares the same instance in the same way as Config does.
            get{ return this.shake; }
            set{ this.shake = value; }
        }

        /// <summary>
        /// 最后的停车时间
        /// 
        /// </summary>
        [DataMember(IsRequired = false)] //设置序列化。
        public DateTime LastParkInDate
        {
            // IsRequired = false is also the DataMember default, so this member behaves like the
            // plain ones. If it is absent from a payload, it stays DateTime.MinValue.
            get{ return this.lastParkInDate; }
            set{ this.lastParkInDate = value; }
        }

        /// <summary>
        /// 亲友对讲权限
        /// 
        /// </summary>
        [DataMember(IsRequired = false)]
        public int[] IntercomRights
        {
            // Returns the array reference itself, not a copy, so changing elements through it
            // changes this user's rights. Null means no array was assigned, which is different
            // from an empty array.
            get{ return this.intercomRights; }
            set{ this.intercomRights = value; }
        }

        /// <summary>
        /// 用户关系
        /// 
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<UserRelationModel> UserRelations
        {
            // Shares the list reference in the same way as IntercomRights, so adding to the
            // returned list alters this user's relations. It is null until assigned.
            get{ return this.userRelations; }
            set{ this.userRelations = value; }
        }

        /// <summary>
        /// TempMsgID
        /// 
        /// </summary>
        [DataMember]
        public long TempMsgID
        {
            // A plain long that is 0 until set; nothing here generates it.
            get{ return this.tempMsgID; }
            set{ this.tempMsgID = value; }
        }
    }
}
