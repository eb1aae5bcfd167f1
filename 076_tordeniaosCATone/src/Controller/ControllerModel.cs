using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Controller;
namespace tordenia.os.CATone.Controller
{
    /// <summary>
    /// 管理机数据对象
    /// </summary>
    [DataContract]
    public class ControllerModel : ControllerSimpleModel
    { 

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ControllerModel()
        {
            // New controllers start with intercom status 1; a deserialized object takes whatever
            // value the incoming data carries.
            IntercomStatus = 1;
        }
        #endregion
        #region 成员变量
        /// <summary>
        /// 所属停车场
        /// </summary>
        private int areaId;
        /// <summary>
        /// 开启对讲 0=防盗器就绪,1=防盗器撤防
        /// </summary>
        private int intercomStatus;
        /// <summary>
        /// 创建者
        /// </summary>
        private int createOperID;
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime createDate;
        /// <summary>
        /// 修改者
        /// </summary>
        private int updateOperID;
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime updateDate;
        #endregion
        #region 数据属性
        /// <summary>
        /// 所属停车场
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return areaId; }
            set { areaId = value; }
        }
        /// <summary>
        /// 开启对讲 0=防盗器就绪,1=防盗器撤防
        /// </summary>
        [DataMember]
        public int IntercomStatus
        {
            get { return intercomStatus; }
            set { intercomStatus = value; }
        }
        /// <summary>
        /// 创建者
        /// </summary>
        [DataMember]
        public int CreateOperID
        {
            get { return createOperID; }
            set { createOperID = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            // CreateDate and UpdateDate are non-nullable, so an unset value serializes as
            // DateTime.MinValue.
            get { return createDate; }
            set { createDate = value; }
        }
        /// <summary>
        /// 修改者
        /// </summary>
        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }
        #endregion
    }
}
