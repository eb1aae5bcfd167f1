using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// 默认的考勤数据结构
    /// </summary>
    [DataContract]
    public class DataAttendance
    {
        /// <summary>
        /// 获取或设置打卡用户信息
        /// </summary>
        [DataMember(Name = "docCreator", IsRequired = true, EmitDefaultValue = true)]
        public DataAttPerson docCreator { get; set; }

        /// <summary>
        /// 获取或设置 打卡时间
        /// String 格式为 yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "createTime", IsRequired = true, EmitDefaultValue = true)]
        public string createTime { get; set; }
    }

    /// <summary>
    /// 考勤个人信息
    /// </summary>
    [DataContract]
    public class DataAttPerson
    {
        /// <summary>
        /// 获取或设置 个人信息中选择的uniqueID字段
        /// </summary>
        [DataMember(Name = "PersonNo", IsRequired = false, EmitDefaultValue = false)]
        public string PersonNo { get; set; }

        /// <summary>
        /// 获取或设置 个人信息中选择的登录名字段
        /// </summary>
        [DataMember(Name = "LoginName", IsRequired = false, EmitDefaultValue = false)]
        public string LoginName { get; set; }
    }
}
