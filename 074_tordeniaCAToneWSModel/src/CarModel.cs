namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CarModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Car")]
    [System.SerializableAttribute()]
    public class CarModel : CarBase {

        [System.Runtime.Serialization.OptionalField()]
        private string BrandNameField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime BuyDateField;

        [System.Runtime.Serialization.OptionalField()]
        private string CarTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string ColorNameField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateDateField;

        [System.Runtime.Serialization.OptionalField()]
        private int CreateOperIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;

        [System.Runtime.Serialization.OptionalField()]
        private int EngineCapacityField;

        [System.Runtime.Serialization.OptionalField()]
        private string EngineNoField;

        [System.Runtime.Serialization.OptionalField()]
        private string IntactSituationField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IsInsureField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime UpdateDateField;

        [System.Runtime.Serialization.OptionalField()]
        private int UpdateOperIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string VinField;

        /// <summary>
        /// 品牌名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BrandName {
            get {
                return this.BrandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BrandNameField, value) != true)) {
                    this.BrandNameField = value;
                    this.RaisePropertyChanged("BrandName");
                }
            }
        }

        /// <summary>
        /// 购车日期
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BuyDate {
            get {
                return this.BuyDateField;
            }
            set {
                if ((this.BuyDateField.Equals(value) != true)) {
                    this.BuyDateField = value;
                    this.RaisePropertyChanged("BuyDate");
                }
            }
        }

        /// <summary>
        /// 车型名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarType {
            get {
                return this.CarTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CarTypeField, value) != true)) {
                    this.CarTypeField = value;
                    this.RaisePropertyChanged("CarType");
                }
            }
        }

        /// <summary>
        /// 颜色名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ColorName {
            get {
                return this.ColorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ColorNameField, value) != true)) {
                    this.ColorNameField = value;
                    this.RaisePropertyChanged("ColorName");
                }
            }
        }

        /// <summary>
        /// 注册日期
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
        /// 注册人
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
        /// 车辆描述
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// 排量
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EngineCapacity {
            get {
                return this.EngineCapacityField;
            }
            set {
                if ((this.EngineCapacityField.Equals(value) != true)) {
                    this.EngineCapacityField = value;
                    this.RaisePropertyChanged("EngineCapacity");
                }
            }
        }

        /// <summary>
        /// 发动机编号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngineNo {
            get {
                return this.EngineNoField;
            }
            set {
                if ((object.ReferenceEquals(this.EngineNoField, value) != true)) {
                    this.EngineNoField = value;
                    this.RaisePropertyChanged("EngineNo");
                }
            }
        }

        /// <summary>
        /// 车况描述
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntactSituation {
            get {
                return this.IntactSituationField;
            }
            set {
                if ((object.ReferenceEquals(this.IntactSituationField, value) != true)) {
                    this.IntactSituationField = value;
                    this.RaisePropertyChanged("IntactSituation");
                }
            }
        }

        /// <summary>
        /// 是否保险
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInsure {
            get {
                return this.IsInsureField;
            }
            set {
                if ((this.IsInsureField.Equals(value) != true)) {
                    this.IsInsureField = value;
                    this.RaisePropertyChanged("IsInsure");
                }
            }
        }

        /// <summary>
        /// 修改日期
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
        /// 修改人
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
        /// 车架号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Vin {
            get {
                return this.VinField;
            }
            set {
                if ((object.ReferenceEquals(this.VinField, value) != true)) {
                    this.VinField = value;
                    this.RaisePropertyChanged("Vin");
                }
            }
        }
    }
}
