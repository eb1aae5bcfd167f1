/*
 * Describes one pass event, whether or not the person went through, by adding the pass time, open
 * mode text, captured photo, person, identity, organisation and door point details to
 * IORecordBase. Backup can hold a second record of the same type, nested inside this one when
 * serialized, and OldOpenModeID and OldOpenMode keep an earlier mode alongside the current one.
 * MonDeviceNo derives a monitoring key from the inherited controller and door numbers instead of
 * storing one.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Acss.Door;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 通行记录模型（包括进出和未进出）
    /// </summary>
    [DataContract]
    public class IORecordModel : IORecordBase
    {
        DateTime _IOTime;
        /// <summary>
        /// 通行时间
        /// </summary>
        [DataMember]
        public DateTime IOTime { get { return _IOTime; } set { _IOTime = value; } }

        string _OpenMode;
        /// <summary>
        /// 通行方式
        /// </summary>
        [DataMember]
        public string OpenMode { get { return _OpenMode; } set { _OpenMode = value; } }

        /// <summary>
        /// Holds image data as a Base64 string rather than bytes, so the image adds about a third
        /// more than its raw size to the serialized record.
        /// </summary>
        string _Photo;
        /// <summary>
        /// 摄像头识别图片,Base64编码
        /// </summary>
        [DataMember]
        public string Photo { get { return _Photo; } set { _Photo = value; } }

        DateTime _CollectTime_;
        /// <summary>
        /// 再次入采集时间
        /// </summary>
        [DataMember]
        public DateTime CollectTime { get { return _CollectTime_; } set { _CollectTime_ = value; } }

        string _NumNo_;
        /// <summary>
        /// 家长手机号码
        /// </summary>
        [DataMember]
        public string NumNo { get { return _NumNo_; } set { _NumNo_ = value; } }

        string _OtherID;
        /// <summary>
        /// 人员工号|学号
        /// </summary>
        [DataMember]
        public string OtherID { get { return _OtherID; } set { _OtherID = value; } }


        string _UserName;
        /// <summary>
        /// 人员姓名
        /// </summary>
        [DataMember]
        public string UserName { get { return _UserName; } set { _UserName = value; } }

        string _SndName;
        /// <summary>
        /// 通行人员名称
        /// </summary>
        [DataMember]
        public string SndName { get { return _SndName; } set { _SndName = value; } }

        string _IdentityType;
        /// <summary>
        /// 人员证件类型
        /// </summary>
        [DataMember]
        public string IdentityType { get { return _IdentityType; } set { _IdentityType = value; } }

        string _IdentityNo;
        /// <summary>
        /// 人员证件号码
        /// </summary>
        [DataMember]
        public string IdentityNo { get { return _IdentityNo; } set { _IdentityNo = value; } }

        string _EmployeeType;
        /// <summary>
        /// 人员类型：GRY-个人、MSTER-控制器管理员、STU-学生、TCH-教工、VST-访客、WRK-废弃
        /// </summary>
        [DataMember]
        public string EmployeeType { get { return _EmployeeType; } set { _EmployeeType = value; } }

        /// <summary>
        /// The value is not range-checked here and any int is stored. Readers must map it against
        /// the 0 to 7 list above, because the older 0/1 meaning overlaps the start of that list.
        /// </summary>
        int _IOFlag;
        /// <summary>
        /// 状态（0：待进， 1 ：进入， 2：离开， 3：进未出，4：出未进， 5：待出， 6：临时待进，7：临时待出）
        /// 已弃(0:进, 1:出)
        /// </summary>
        [DataMember]
        public int IOFlag { get { return _IOFlag; } set { _IOFlag = value; } }

        long _CompanyID;
        /// <summary>
        /// 所属组织
        /// </summary>
        [DataMember]
        public long CompanyID { get { return _CompanyID; } set { _CompanyID = value; } }

        string _OtherCompanyID;
        /// <summary>
        /// 所属组织其他编号
        /// </summary>
        [DataMember]
        public string OtherCompanyID { get { return _OtherCompanyID; } set { _OtherCompanyID = value; } }

        string _CompanyName;
        /// <summary>
        /// 所属组织名称
        /// </summary>
        [DataMember]
        public string CompanyName { get { return _CompanyName; } set { _CompanyName = value; } }

        string _DoorSetRemark;
        /// <summary>
        /// 门禁点描述
        /// </summary>
        [DataMember]
        public string DoorSetRemark { get { return _DoorSetRemark; } set { _DoorSetRemark = value; } }

        string _DoorSetOtherID;
        /// <summary>
        /// 门禁点编号
        /// </summary>
        [DataMember]
        public string DoorSetOtherID { get { return _DoorSetOtherID; } set { _DoorSetOtherID = value; } }

        string _Remark;
        /// <summary>
        /// 其他信息
        /// </summary>
        [DataMember]
        public string Remark { get { return _Remark; } set { _Remark = value; } }

        int _OldOpenModeID;
        /// <summary>
        /// 原通行方式代码
        /// </summary>
        [DataMember]
        public int OldOpenModeID { get { return _OldOpenModeID; } set { _OldOpenModeID = value; } }

        string _OldOpenMode;
        /// <summary>
        /// 原通行方式
        /// </summary>
        [DataMember]
        public string OldOpenMode { get { return _OldOpenMode; } set { _OldOpenMode = value; } }

        /// <summary>
        /// This property has the same type as the class, so a backup may carry its own Backup. The
        /// serializer follows each level, and a null Backup ends the chain.
        /// </summary>
        IORecordModel _Backup;
        /// <summary>
        /// 原状态开关记录
        /// </summary>
        [DataMember]
        public IORecordModel Backup { get { return _Backup; } set { _Backup = value; } }

        /// <summary>
        /// This property is not a [DataMember] and has no setter, so it is recomputed on every read
        /// and never serialized. Subclasses may override it.
        /// </summary>
        public virtual string MonDeviceNo
        {
            get
            {
                // Joins a fixed prefix with the inherited ControllerNo and DoorNo in the same
                // format that DoorModel.MonDeviceNo uses, so a record and its door yield equal
                // keys. ControllerNo "C01" with DoorNo 2 gives "3_C01_2", and a null ControllerNo
                // formats as empty, giving "3__2".
                return string.Format("3_{0}_{1}", this.ControllerNo, this.DoorNo); ;
            }
        }
    }
}
