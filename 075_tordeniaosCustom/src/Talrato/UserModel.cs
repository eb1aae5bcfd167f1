/*
 * Holds one user record as plain get/set properties over private fields. The class carries both
 * DataContract and JsonObject(OptOut). Under Json.NET, OptOut means every public property is
 * serialized without needing DataMember, while the private backing fields are not, so the
 * lowercase property names become the JSON keys.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Park;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using System.Timers;

namespace tordenia.os.Custom.Talrato
{
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public  class UserModel
    {
        private DateTime _createTime;
        /// <summary>
        /// id is an int, so incoming JSON that lacks it leaves the value at 0.
        /// </summary>
        private int _id;
        private int _userType;
        private string _loginName;
        private string _userName;
        private string _deptId;
        private int _dbStatus; 


        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createTime { get { return _createTime; }set { _createTime = value; } }

        /// <summary>
        /// 唯一编号
        /// </summary>
        public int id { get { return _id; }set { _id = value; } }

        /// <summary>
        /// 用户类型
        /// </summary>
        public int userType { get { return _userType; }set { _userType = value; } }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string loginName { get { return _loginName; }set { _loginName = value; } }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string userName { get { return _userName; }set { _userName = value; } }

        /// <summary>
        /// 单位主键
        /// </summary>
        public string deptId { get { return _deptId; }set { _deptId = value; } }

        /// <summary>
        /// 是否删除  0正常 -1已删除
        /// </summary>
        public int dbStatus { get { return _dbStatus; }set { _dbStatus = value; } }
    }
}
