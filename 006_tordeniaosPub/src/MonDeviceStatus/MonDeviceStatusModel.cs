/*
 * Carries one device-status record: identity and level, creation and update times, a stored
 * photo's path, size and MD5, and the result and time of the last operation. The properties are
 * unchecked field wrappers. Only members marked DataMember go through a data-contract serializer,
 * so IsPrimary, OperName and SendStatus stay in the process that set them.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    /// 设备状态Model
    /// </summary>
    [DataContract]
    public class MonDeviceStatusModel : MonDeviceStatusBase
    {

        private int id;
        private int level;
        /// <summary>
        /// IsPrimary is not serialized, so after deserialization it reads false. A receiver that
        /// needs the Level and IsPrimary check must fill it in itself.
        /// </summary>
        private bool isPrimary;
        private DateTime createDate;
        private DateTime updateDate;
        private string photoFile;
        /// <summary>
        /// PhotoSize and PhotoMD5 are stored as given and nothing here computes them from
        /// PhotoFile. The three agree only if the caller keeps them in step.
        /// </summary>
        private int photoSize;
        private string photoMD5;
        private string operName;
        /// <summary>
        /// OperStatus is a raw int result code; no mapping of its values to meanings is defined
        /// here.
        /// </summary>
        private int operStatus;
        private DateTime operDate;
        /// <summary>
        /// SendStatus has no DataMember, so it never leaves the process with the record.
        /// </summary>
        private Common.DataSendStatus sendStatus;
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 级别，1：主站
        /// </summary>
        [DataMember]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// 是否主要机构，0：非主要机构，1：主要机构
        /// 根据Level和IsPrimary字段进行业务判断
        /// </summary>
        public bool IsPrimary
        {
            get { return isPrimary; }
            set { isPrimary = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        /// <summary>
        /// 更新日期
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        /// <summary>
        /// 当前照片存放路径
        /// </summary>
        [DataMember]
        public string PhotoFile
        {
            get { return photoFile; }
            set { photoFile = value; }
        }

        /// <summary>
        /// 照片文件大小
        /// </summary>
        [DataMember]
        public int PhotoSize
        {
            get { return photoSize; }
            set { photoSize = value; }
        }

        /// <summary>
        /// 照片MD5
        /// </summary>
        [DataMember]
        public string PhotoMD5
        {
            get { return photoMD5; }
            set { photoMD5 = value; }
        }

        /// <summary>
        /// 操作者姓名
        /// </summary>
        public string OperName
        {
            get { return operName; }
            set { operName = value; }
        }
        /// <summary>
        /// 操作结果
        /// </summary>
        [DataMember]
        public int OperStatus
        {
            get { return operStatus; }
            set { operStatus = value; }
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        [DataMember]
        public DateTime OperDate
        {
            get { return operDate; }
            set { operDate = value; }
        }
        /// <summary>
        /// 发送状态：0未发送，1已发送，2发送中
        /// 数据库中不存在这个字段.
        /// </summary>
        public Common.DataSendStatus SendStatus
        {
            get { return sendStatus; }
            set { sendStatus = value; }
        }

    }

}
