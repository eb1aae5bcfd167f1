namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CarBase", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Car")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CarModel))]
    [System.SerializableAttribute()]
    public class CarBase : ResultData {

        [System.Runtime.Serialization.OptionalField()]
        private int BrandIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string CarDotField;

        [System.Runtime.Serialization.OptionalField()]
        private int CarTypeIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string CardNoField;

        [System.Runtime.Serialization.OptionalField()]
        private int ColorIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int GroupIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlateField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlate2Field;

        [System.Runtime.Serialization.OptionalField()]
        private int SyncTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private int SyncVersionField;

        /// <summary>
        /// 车辆品牌ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BrandID {
            get {
                return this.BrandIDField;
            }
            set {
                if ((this.BrandIDField.Equals(value) != true)) {
                    this.BrandIDField = value;
                    this.RaisePropertyChanged("BrandID");
                }
            }
        }

        /// <summary>
        /// 车辆备注	
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarDot {
            get {
                return this.CarDotField;
            }
            set {
                if ((object.ReferenceEquals(this.CarDotField, value) != true)) {
                    this.CarDotField = value;
                    this.RaisePropertyChanged("CarDot");
                }
            }
        }

        /// <summary>
        /// 车型ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CarTypeID {
            get {
                return this.CarTypeIDField;
            }
            set {
                if ((this.CarTypeIDField.Equals(value) != true)) {
                    this.CarTypeIDField = value;
                    this.RaisePropertyChanged("CarTypeID");
                }
            }
        }

        /// <summary>
        /// 关联卡号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNo {
            get {
                return this.CardNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CardNoField, value) != true)) {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }

        /// <summary>
        ///颜色ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ColorID {
            get {
                return this.ColorIDField;
            }
            set {
                if ((this.ColorIDField.Equals(value) != true)) {
                    this.ColorIDField = value;
                    this.RaisePropertyChanged("ColorID");
                }
            }
        }

        /// <summary>
        /// 通行证组别
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupID {
            get {
                return this.GroupIDField;
            }
            set {
                if ((this.GroupIDField.Equals(value) != true)) {
                    this.GroupIDField = value;
                    this.RaisePropertyChanged("GroupID");
                }
            }
        }

        /// <summary>
        /// 车牌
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
        /// 后车牌
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate2 {
            get {
                return this.LicensePlate2Field;
            }
            set {
                if ((object.ReferenceEquals(this.LicensePlate2Field, value) != true)) {
                    this.LicensePlate2Field = value;
                    this.RaisePropertyChanged("LicensePlate2");
                }
            }
        }

        /// <summary>
        /// 同步类型 0新增、1修改、2删除
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SyncType {
            get {
                return this.SyncTypeField;
            }
            set {
                if ((this.SyncTypeField.Equals(value) != true)) {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }

        /// <summary>
        /// 同步版本
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SyncVersion {
            get {
                return this.SyncVersionField;
            }
            set {
                if ((this.SyncVersionField.Equals(value) != true)) {
                    this.SyncVersionField = value;
                    this.RaisePropertyChanged("SyncVersion");
                }
            }
        }
    }
}
