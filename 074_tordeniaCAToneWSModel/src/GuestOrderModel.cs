using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 访客申请模型
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GuestOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Guest")]
    public class GuestOrderModel : ResultData, INotifyPropertyChanged
    {
        [OptionalField]
        private string ApplyCausationField;
        [OptionalField]
        private DateTime ApplyDateField;
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private long AutoIDField;
        [OptionalField]
        private DateTime? CreateDateField;
        [OptionalField]
        private int CreateOperIDField;
        [OptionalField]
        private string CreateOperNameField;
        [OptionalField]
        private string GuestCompanyField;
        [OptionalField]
        private string QrcodeField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string CustomSmsField;
        [OptionalField]
        private GuestModel[] GuestListField;
        [OptionalField]
        private int GuestedCompanyIDField;
        [OptionalField]
        private string GuestedCompanyNameField;
        [OptionalField]
        private int VisitedCellIDField;
        [OptionalField]
        private string VisitedCellNameField;
        [OptionalField]
        private int GuestedUserIDField;
        [OptionalField]
        private DateTime InvaliDateField;
        [OptionalField]
        private string OrderNoField;
        [OptionalField]
        private DateTime? UpdateDateField;
        [OptionalField]
        private int UpdateOperIDField;
        [OptionalField]
        private DateTime UsefulDateField;
        [OptionalField]
        private int IsNeedApproveField;
        [OptionalField]
        private int OrderStatusField;
        [OptionalField]
        private int RecordTypeField;
        [OptionalField]
        private string AreaIDsField;
        [OptionalField]
        private bool VisitByCarField;
        [OptionalField]
        private bool IsGuestRequestField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private string ParkBookingOrderNoField;

        /// <summary>
        /// 申请事由
        /// </summary>
        [DataMember]
        public string ApplyCausation
        {
            get { return ApplyCausationField; }
            set
            {
                if (!object.ReferenceEquals(ApplyCausationField, value))
                {
                    ApplyCausationField = value;
                    RaisePropertyChanged("ApplyCausation");
                }
            }
        }

        /// <summary>
        /// 申请时间
        /// </summary>
        [DataMember]
        public DateTime ApplyDate
        {
            get { return ApplyDateField; }
            set
            {
                if (!ApplyDateField.Equals(value))
                {
                    ApplyDateField = value;
                    RaisePropertyChanged("ApplyDate");
                }
            }
        }

        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return AreaIDField; }
            set
            {
                if (!AreaIDField.Equals(value))
                {
                    AreaIDField = value;
                    RaisePropertyChanged("AreaID");
                }
            }
        }

        /// <summary>
        /// 自定义唯一ID
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return AutoIDField; }
            set
            {
                if (!AutoIDField.Equals(value))
                {
                    AutoIDField = value;
                    RaisePropertyChanged("AutoID");
                }
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime? CreateDate
        {
            get { return CreateDateField; }
            set
            {
                if (!CreateDateField.Equals(value))
                {
                    CreateDateField = value;
                    RaisePropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// 创建人ID
        /// </summary>
        [DataMember]
        public int CreateOperID
        {
            get { return CreateOperIDField; }
            set
            {
                if (!CreateOperIDField.Equals(value))
                {
                    CreateOperIDField = value;
                    RaisePropertyChanged("CreateOperID");
                }
            }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public string CreateOperName
        {
            get { return CreateOperNameField; }
            set
            {
                if (!object.ReferenceEquals(CreateOperNameField, value))
                {
                    CreateOperNameField = value;
                    RaisePropertyChanged("CreateOperName");
                }
            }
        }

        /// <summary>
        /// 访客公司
        /// </summary>
        [DataMember]
        public string GuestCompany
        {
            get { return GuestCompanyField; }
            set
            {
                if (!object.ReferenceEquals(GuestCompanyField, value))
                {
                    GuestCompanyField = value;
                    RaisePropertyChanged("GuestCompany");
                }
            }
        }

        /// <summary>
        /// 访客申请ID生成的二维码
        /// </summary>
        [DataMember]
        public string Qrcode
        {
            get { return QrcodeField; }
            set
            {
                if (!object.ReferenceEquals(QrcodeField, value))
                {
                    QrcodeField = value;
                    RaisePropertyChanged("Qrcode");
                }
            }
        }

        #region 显示对象用
        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember]
        public string AreaName
        {
            get { return AreaNameField; }
            set
            {
                if (!object.ReferenceEquals(AreaNameField, value))
                {
                    AreaNameField = value;
                    RaisePropertyChanged("AreaName");
                }
            }
        }

        /// <summary>
        /// 自定义短信
        /// </summary>
        [DataMember]
        public string CustomSms
        {
            get { return CustomSmsField; }
            set
            {
                if (!object.ReferenceEquals(CustomSmsField, value))
                {
                    CustomSmsField = value;
                    RaisePropertyChanged("CustomSms");
                }
            }
        }

        /// <summary>
        /// 访客列表
        /// </summary>
        [DataMember]
        public GuestModel[] GuestList
        {
            get { return GuestListField; }
            set
            {
                if (!object.ReferenceEquals(GuestListField, value))
                {
                    GuestListField = value;
                    RaisePropertyChanged("GuestList");
                }
            }
        }

        /// <summary>
        /// 被访公司ID
        /// </summary>
        [DataMember]
        public int GuestedCompanyID
        {
            get { return GuestedCompanyIDField; }
            set
            {
                if (!GuestedCompanyIDField.Equals(value))
                {
                    GuestedCompanyIDField = value;
                    RaisePropertyChanged("GuestedCompanyID");
                }
            }
        }

        /// <summary>
        /// 被访公司名称
        /// </summary>
        [DataMember]
        public string GuestedCompanyName
        {
            get { return GuestedCompanyNameField; }
            set
            {
                if (!object.ReferenceEquals(GuestedCompanyNameField, value))
                {
                    GuestedCompanyNameField = value;
                    RaisePropertyChanged("GuestedCompanyName");
                }
            }
        }

        /// <summary>
        /// 被访客区域ID
        /// </summary>
        [DataMember]
        public int VisitedCellID
        {
            get { return VisitedCellIDField; }
            set
            {
                if (!VisitedCellIDField.Equals(value))
                {
                    VisitedCellIDField = value;
                    RaisePropertyChanged("VisitedCellID");
                }
            }
        }

        /// <summary>
        /// 被访客区域
        /// </summary>
        [DataMember]
        public string VisitedCellName
        {
            get { return VisitedCellNameField; }
            set
            {
                if (!object.ReferenceEquals(VisitedCellNameField, value))
                {
                    VisitedCellNameField = value;
                    RaisePropertyChanged("VisitedCellName");
                }
            }
        }

        /// <summary>
        /// 部门编号
        /// </summary>
        [DataMember]
        public string DeptNo { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        [DataMember]
        public string DeptName { get; set; }
        #endregion

        /// <summary>
        /// 被访人ID
        /// </summary>
        [DataMember]
        public int GuestedUserID
        {
            get { return GuestedUserIDField; }
            set
            {
                if (!GuestedUserIDField.Equals(value))
                {
                    GuestedUserIDField = value;
                    RaisePropertyChanged("GuestedUserID");
                }
            }
        }

        /// <summary>
        /// 失效时间
        /// </summary>
        [DataMember]
        public DateTime InvaliDate
        {
            get { return InvaliDateField; }
            set
            {
                if (!InvaliDateField.Equals(value))
                {
                    InvaliDateField = value;
                    RaisePropertyChanged("InvaliDate");
                }
            }
        }

        /// <summary>
        /// 访客申请编号
        /// </summary>
        [DataMember]
        public string OrderNo
        {
            get { return OrderNoField; }
            set
            {
                if (!object.ReferenceEquals(OrderNoField, value))
                {
                    OrderNoField = value;
                    RaisePropertyChanged("OrderNo");
                }
            }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        public DateTime? UpdateDate
        {
            get { return UpdateDateField; }
            set
            {
                if (!UpdateDateField.Equals(value))
                {
                    UpdateDateField = value;
                    RaisePropertyChanged("UpdateDate");
                }
            }
        }

        /// <summary>
        /// 修改人ID
        /// </summary>
        [DataMember]
        public int UpdateOperID
        {
            get { return UpdateOperIDField; }
            set
            {
                if (!UpdateOperIDField.Equals(value))
                {
                    UpdateOperIDField = value;
                    RaisePropertyChanged("UpdateOperID");
                }
            }
        }

        /// <summary>
        /// 有效时间
        /// </summary>
        [DataMember]
        public DateTime UsefulDate
        {
            get { return UsefulDateField; }
            set
            {
                if (!UsefulDateField.Equals(value))
                {
                    UsefulDateField = value;
                    RaisePropertyChanged("UsefulDate");
                }
            }
        }

        #region 赋值有用 7300
        /// <summary>
        /// 是否需要审批
        /// </summary>
        [DataMember]
        public int IsNeedApprove
        {
            get { return IsNeedApproveField; }
            set
            {
                if (!IsNeedApproveField.Equals(value))
                {
                    IsNeedApproveField = value;
                    RaisePropertyChanged("IsNeedApprove");
                }
            }
        }

        /// <summary>
        /// 访客申请状态
        /// </summary>
        [DataMember]
        public int OrderStatus
        {
            get { return OrderStatusField; }
            set
            {
                if (!OrderStatusField.Equals(value))
                {
                    OrderStatusField = value;
                    RaisePropertyChanged("OrderStatus");
                }
            }
        }

        /// <summary>
        ///  申请记录类型 1普通申请记录 2被访客申请
        /// </summary>
        [DataMember(IsRequired = false)]
        public int RecordType
        {
            get { return RecordTypeField; }
            set
            {
                if (!RecordTypeField.Equals(value))
                {
                    RecordTypeField = value;
                    RaisePropertyChanged("RecordType");
                }
            }
        }

        /// <summary>
        /// 区域ID列表
        /// </summary>
        [DataMember]
        public string AreaIDs
        {
            get { return AreaIDsField; }
            set
            {
                if (!object.ReferenceEquals(AreaIDsField, value))
                {
                    AreaIDsField = value;
                    RaisePropertyChanged("AreaIDs");
                }
            }
        }

        /// <summary>
        /// 车辆进入并登记，2019/09/24 增加
        /// </summary>
        [DataMember]
        public bool VisitByCar
        {
            get { return VisitByCarField; }
            set
            {
                if (!VisitByCarField.Equals(value))
                {
                    VisitByCarField = value;
                    RaisePropertyChanged("VisitByCar");
                }
            }
        }

        /// <summary>
        /// 是否访客申请
        /// </summary>
        [DataMember]
        public bool IsGuestRequest
        {
            get { return IsGuestRequestField; }
            set
            {
                if (!IsGuestRequestField.Equals(value))
                {
                    IsGuestRequestField = value;
                    RaisePropertyChanged("IsGuestRequest");
                }
            }
        }

        /// <summary>
        /// 临时申请车辆车牌号，2019/09/25增加
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get { return LicensePlateField; }
            set
            {
                if (!object.ReferenceEquals(LicensePlateField, value))
                {
                    LicensePlateField = value;
                    RaisePropertyChanged("LicensePlate");
                }
            }
        }

        /// <summary>
        /// 预约订单
        /// </summary>
        [DataMember]
        public string ParkBookingOrderNo
        {
            get { return ParkBookingOrderNoField; }
            set
            {
                if (!object.ReferenceEquals(ParkBookingOrderNoField, value))
                {
                    ParkBookingOrderNoField = value;
                    RaisePropertyChanged("ParkBookingOrderNo");
                }
            }
        }

        /// <summary>
        /// 访客短信是否中英合并
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorDoubleLang { get; set; }
        #endregion
    }
}
