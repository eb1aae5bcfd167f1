/*
 * Holds one person pushed to a device, serialized through DataContract, with virtual properties.
 * The constructor with no parameters leaves every field at its default. The message constructor
 * validates a TorbeVioDownMsg and copies DeviceID, Identification, Name and CardNo from its first
 * data entry. PersonID, both timestamps and UserNo are not touched there and keep their defaults
 * until another caller sets them.
 */
namespace tordenia.os.Custom.TorbeVio.PersonInfo {
    using System;

    /// <summary>
    /// 人员信息实体类
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class PersonInfoModel : Util.ResultData
    {
        /// <summary>
        /// The store key. PersonInfoBusiness copies the stored value into updates and uses it to
        /// link card rows to the person.
        /// </summary>
        private int personID;
        /// <summary>
        /// 自增编号
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int PersonID {
            get {
                return this.personID;
            }
            set {
                this.personID = value;
            }
        }
        
        private string deviceID;
        /// <summary>
        /// 设备编号
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string DeviceID {
            get {
                return this.deviceID;
            }
            set {
                this.deviceID = value;
            }
        }
        
        /// <summary>
        /// Together with DeviceID, this is the key PersonInfoBusiness uses to find, update and
        /// delete a person.
        /// </summary>
        private string identification;
        /// <summary>
        /// 界面显示标识
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string Identification {
            get {
                return this.identification;
            }
            set {
                this.identification = value;
            }
        }
        
        private string name;
        /// <summary>
        /// 姓名
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        private string cardNo;
        /// <summary>
        /// 卡号
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string CardNo {
            get {
                return this.cardNo;
            }
            set {
                this.cardNo = value;
            }
        }

        private DateTime cDateTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime CDateTime
        {
            get
            {
                return this.cDateTime;
            }
            set
            {
                this.cDateTime = value;
            }
        }

        private DateTime lMDateTime;
        /// <summary>
        /// 修改时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime LMDateTime {
            get {
                return this.lMDateTime;
            }
            set {
                this.lMDateTime = value;
            }
        }

        private string userNo;
        /// <summary>
        /// 用戶編號
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string UserNo {
            get {
                return this.userNo;
            }
            set {
                this.userNo = value;
            }
        }

        public PersonInfoModel()
        {            
        }

        /// <summary>
        /// Throws an Exception rather than building a partial object when any of these holds: the
        /// message is null, Data is null or empty, the first entry's Value is null, or its DeviceID
        /// is empty. Entries after the first are ignored.
        /// </summary>
        public PersonInfoModel(Custom.TorbeVio.TorbeVioDownMsg msg)
        {
            if (msg == null || msg.Data == null || msg.Data.Count == 0)
            {
                // The cast to object gives both branches of the conditional a common type, so a
                // null message still formats without a second null dereference.
                throw new Exception(string.Format("请求数据为空：[消息:{0}]", msg == null ? null : (object)msg.Sequence));
            }

            var data = msg.Data[0].Value;
            if (data == null)
            {
                throw new Exception(string.Format("请求数据为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }

            // An empty DeviceID is rejected because it would leave the device-and-identification
            // key incomplete.
            if (string.IsNullOrEmpty(msg.Data[0].DeviceID))
            {
                throw new Exception(string.Format("设备ID为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }

            this.DeviceID = msg.Data[0].DeviceID;
            this.Identification = data.Identification;
            this.Name = data.Name;
            this.CardNo = data.CardNo;
        }
    }
}
