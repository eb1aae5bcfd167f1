namespace tordenia.CATone.WSModel {
    
    /// <summary>
    /// 广告商模型类
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdVendorModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    [System.SerializableAttribute()]
    public class AdVendorModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalField()]
        private string AppIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string CityIDField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateDateField;

        [System.Runtime.Serialization.OptionalField()]
        private int CreateOperIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string DistrictIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string ParkAddressField;

        [System.Runtime.Serialization.OptionalField()]
        private string ParkIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string ParkNameField;

        [System.Runtime.Serialization.OptionalField()]
        private string ProvinceIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string SecretField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime UpdateDateField;

        [System.Runtime.Serialization.OptionalField()]
        private int UpdateOperIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int VendorField;
        
        /// <summary>
        /// AppID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppID {
            get {
                return this.AppIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AppIDField, value) != true)) {
                    this.AppIDField = value;
                    this.RaisePropertyChanged("AppID");
                }
            }
        }
        
        /// <summary>
        /// AreaID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((this.AreaIDField.Equals(value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }
        
        /// <summary>
        /// CityID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CityID {
            get {
                return this.CityIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CityIDField, value) != true)) {
                    this.CityIDField = value;
                    this.RaisePropertyChanged("CityID");
                }
            }
        }
        
        /// <summary>
        /// CreateDate
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((this.CreateDateField.Equals(value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        /// <summary>
        /// CreateOperID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreateOperID {
            get {
                return this.CreateOperIDField;
            }
            set {
                if ((this.CreateOperIDField.Equals(value) != true)) {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }
        
        /// <summary>
        /// DistrictID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DistrictID {
            get {
                return this.DistrictIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DistrictIDField, value) != true)) {
                    this.DistrictIDField = value;
                    this.RaisePropertyChanged("DistrictID");
                }
            }
        }
        
        /// <summary>
        /// ParkAddress
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkAddress {
            get {
                return this.ParkAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkAddressField, value) != true)) {
                    this.ParkAddressField = value;
                    this.RaisePropertyChanged("ParkAddress");
                }
            }
        }
        
        /// <summary>
        /// ParkID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkID {
            get {
                return this.ParkIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkIDField, value) != true)) {
                    this.ParkIDField = value;
                    this.RaisePropertyChanged("ParkID");
                }
            }
        }
        
        /// <summary>
        /// ParkName
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkName {
            get {
                return this.ParkNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkNameField, value) != true)) {
                    this.ParkNameField = value;
                    this.RaisePropertyChanged("ParkName");
                }
            }
        }
        
        /// <summary>
        /// ProvinceID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvinceID {
            get {
                return this.ProvinceIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ProvinceIDField, value) != true)) {
                    this.ProvinceIDField = value;
                    this.RaisePropertyChanged("ProvinceID");
                }
            }
        }
        
        /// <summary>
        /// Secret
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Secret {
            get {
                return this.SecretField;
            }
            set {
                if ((object.ReferenceEquals(this.SecretField, value) != true)) {
                    this.SecretField = value;
                    this.RaisePropertyChanged("Secret");
                }
            }
        }
        
        /// <summary>
        /// UpdateDate
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                if ((this.UpdateDateField.Equals(value) != true)) {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
        
        /// <summary>
        /// UpdateOperID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateOperID {
            get {
                return this.UpdateOperIDField;
            }
            set {
                if ((this.UpdateOperIDField.Equals(value) != true)) {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }
        
        /// <summary>
        /// Vendor
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Vendor {
            get {
                return this.VendorField;
            }
            set {
                if ((this.VendorField.Equals(value) != true)) {
                    this.VendorField = value;
                    this.RaisePropertyChanged("Vendor");
                }
            }
        }
    }
    
    /// <summary>
    /// 遗留车辆类。
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LockCarModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [System.SerializableAttribute()]
    public class LockCarModel : tordenia.CATone.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;

        [System.Runtime.Serialization.OptionalField()]
        private long AutoIDField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime ConfirmDateField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlateField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime LockDateField;

        [System.Runtime.Serialization.OptionalField()]
        private tordenia.CATone.WSModel.LockCarStatus StatusField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime UnlockDateField;

        [System.Runtime.Serialization.OptionalField()]
        private int UserIDField;
        
        /// <summary>
        /// 获取或设置车场ID。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((this.AreaIDField.Equals(value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置自动标识。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                if ((this.AutoIDField.Equals(value) != true)) {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置确认日期。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ConfirmDate {
            get {
                return this.ConfirmDateField;
            }
            set {
                if ((this.ConfirmDateField.Equals(value) != true)) {
                    this.ConfirmDateField = value;
                    this.RaisePropertyChanged("ConfirmDate");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置车牌号。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate {
            get {
                return this.LicensePlateField;
            }
            set {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true)) {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置遗留时间。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LockDate {
            get {
                return this.LockDateField;
            }
            set {
                if ((this.LockDateField.Equals(value) != true)) {
                    this.LockDateField = value;
                    this.RaisePropertyChanged("LockDate");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置状态。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public tordenia.CATone.WSModel.LockCarStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置解锁时间。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UnlockDate {
            get {
                return this.UnlockDateField;
            }
            set {
                if ((this.UnlockDateField.Equals(value) != true)) {
                    this.UnlockDateField = value;
                    this.RaisePropertyChanged("UnlockDate");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置用户ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// 系统通知信息类。
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TollInfoModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.TollInfo")]
    [System.SerializableAttribute()]
    public class TollInfoModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalField()]
        private bool AllReceiveField;

        [System.Runtime.Serialization.OptionalField()]
        private long AutoIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string ContentField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateTimeField;

        [System.Runtime.Serialization.OptionalField()]
        private int CreateUserField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime EndTimeField;

        [System.Runtime.Serialization.OptionalField()]
        private int InfoTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IsValidField;

        [System.Runtime.Serialization.OptionalField()]
        private string PicPathField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime StartTimeField;

        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;

        [System.Runtime.Serialization.OptionalField()]
        private string CreateUserNameField;

        [System.Runtime.Serialization.OptionalField()]
        private string ReceiveNamesField;

        [System.Runtime.Serialization.OptionalField()]
        private string ReceiveIdsField;
        
        /// <summary>
        /// 是否发送给所有的人
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllReceive {
            get {
                return this.AllReceiveField;
            }
            set {
                this.AllReceiveField = value;
            }
        }
        
        /// <summary>
        /// 自动标识。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                this.AutoIDField = value;
            }
        }
        
        /// <summary>
        /// 消息内容
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
        
        /// <summary>
        /// 创建时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTime {
            get {
                return this.CreateTimeField;
            }
            set {
                this.CreateTimeField = value;
            }
        }
        
        /// <summary>
        /// 创建人
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreateUser {
            get {
                return this.CreateUserField;
            }
            set {
                this.CreateUserField = value;
            }
        }
        
        /// <summary>
        /// 截止时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                this.EndTimeField = value;
            }
        }
        
        /// <summary>
        /// 消息类型，见InfoType同样的定义
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InfoType {
            get {
                return this.InfoTypeField;
            }
            set {
                this.InfoTypeField = value;
            }
        }
        
        /// <summary>
        /// 是否有效
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid {
            get {
                return this.IsValidField;
            }
            set {
                this.IsValidField = value;
            }
        }
        
        /// <summary>
        /// 通知图片
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PicPath {
            get {
                return this.PicPathField;
            }
            set {
                this.PicPathField = value;
            }
        }
        
        /// <summary>
        /// 开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }
        
        /// <summary>
        /// 标题
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                this.TitleField = value;
            }
        }
        
        /// <summary>
        /// 创建人姓名
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreateUserName {
            get {
                return this.CreateUserNameField;
            }
            set {
                this.CreateUserNameField = value;
            }
        }
        
        /// <summary>
        /// 接收人姓名，多人以;隔开
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReceiveNames {
            get {
                return this.ReceiveNamesField;
            }
            set {
                this.ReceiveNamesField = value;
            }
        }
        
        /// <summary>
        /// 接收人userid，多人以;隔开
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReceiveIds {
            get {
                return this.ReceiveIdsField;
            }
            set {
                this.ReceiveIdsField = value;
            }
        }
    }
}
