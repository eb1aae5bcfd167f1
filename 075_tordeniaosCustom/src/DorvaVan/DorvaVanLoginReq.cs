using System.Runtime.Serialization;

namespace tordenia.os.Custom.DorvaVan
{
    /// <summary>
    /// 广州ggtc数据大脑  登录
    /// </summary>
    [DataContract]
    public class DorvaVanLoginReq : DorvaVanRequest
    {
        /// <summary>
        /// 用户名或邮箱
        /// </summary>
        [DataMember(Name = "userNameOrEmailAddress")]
        public string UserNameOrEmailAddress{get;set;}
	
        /// <summary>
        /// 密码
        /// </summary>
        [DataMember(Name = "password")]
        public string Password{get;set;}
	
    }
}
