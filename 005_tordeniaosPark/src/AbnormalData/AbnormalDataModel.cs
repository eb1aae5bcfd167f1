/*
 * Carries one abnormal-event record from a parking site (device, booth, controller, operator,
 * time, type, photos and remark) as a WCF data contract. Each public property has a DataMember
 * whose Name equals the property name, so the serialized field names stay fixed even if a property
 * is renamed. Each property reads and writes only its own private field below.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.AbnormalData
{
	#region AbnormalDataModel

	/// <summary>
	/// AbnormalDataModel:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [DataContract]
    public class AbnormalDataModel
	{
        /// <summary>
        /// 停车场三级字典 设备IP
        /// </summary>
        [DataMember(Name = "DeviceId")]
        public string DeviceId {
            set { deviceId = value; }
            get { return deviceId; }
        }


        /// <summary>
        /// 停车场三级字典 设备名称
        /// </summary>
        [DataMember(Name = "DeviceName")]
        public string DeviceName {
            set { deviceName = value; }
            get { return deviceName; }
        }

		/// <summary>
		/// 自增序号
		/// </summary>
        [DataMember(Name="AutoId")]
        public int AutoId
		{
            set { autoId = value; }
            get { return autoId; }
		}
		/// <summary>
		/// 岗亭编号
		/// </summary>
        [DataMember(Name = "WorkStationNo")]
		public string WorkStationNo
		{
            set { workStationNo = value; }
            get { return workStationNo; }
		}
		/// <summary>
		/// 控制器编号IP
		/// </summary>
        [DataMember(Name = "ControlAddr")]
        public int ControlAddr
		{
            // Held as an int, while ControllerNo below is a separate string, so the two are set
            // independently and nothing in this class keeps them consistent.
            set { controlAddr = value; }
            get { return controlAddr; }
        }

		/// <summary>
        /// 发生时间
		/// </summary>
        [DataMember(Name = "OccurDateTime")]
		public DateTime OccurDateTime
		{
            set { occurDateTime = value; }
            get { return occurDateTime; }
		}
		/// <summary>
		/// 异常类型
		/// </summary>
        [DataMember(Name = "AbnormalType")]
		public string AbnormalType
		{
            set { abnormalType = value; }
            get { return abnormalType; }
		}
		/// <summary>
		/// 操作员ID
		/// </summary>
        [DataMember(Name = "OperID")]
        public int OperID
		{
            set { operID = value; }
            get { return operID; }
		}
		/// <summary>
		/// 拍照
		/// </summary>
        [DataMember(Name = "Photo")]
		public string Photo
		{
            // Photo and Photo2 are plain strings; this class neither checks nor loads whatever
            // they refer to.
            set { photo = value; }
            get { return photo; }
		}
		/// <summary>
		/// 备注
		/// </summary>
        [DataMember(Name = "Remark")]
		public string Remark
		{
            set { remark = value; }
            get { return remark; }
		}
		/// <summary>
		/// 控制器编号
		/// </summary>
        [DataMember(Name = "ControllerNo")]
		public string ControllerNo
		{
            set { controllerNo = value; }
            get { return controllerNo; }
		}

        /// <summary>
        /// 操作员名称
        /// </summary>
        [DataMember(Name = "OperName")]
        public string OperName {
            get { return operName; }
            set { operName = value; }
        }

        /// <summary>
        /// 摄像头2
        /// </summary>
        [DataMember(Name = "Photo2")]
        public string Photo2 {
            set { photo2 = value; }
            get { return photo2; }
        }
#region Model
        /// <summary>
        /// The backing fields carry no DataMember attribute; under DataContract serialization only
        /// marked members are written, so data travels through the properties alone.
        /// </summary>
        private string deviceId;
        private string deviceName;
        private int autoId;
        private string workStationNo;
        private int controlAddr;
        /// <summary>
        /// Until a setter runs, this field holds DateTime.MinValue and the int fields hold 0; the
        /// string fields stay null.
        /// </summary>
        private DateTime occurDateTime;
        private string abnormalType;
        private int operID;
        private string photo;
        private string remark;
        private string controllerNo;
        private string operName;
        private string photo2;
		#endregion Model

	}

	#endregion
}
