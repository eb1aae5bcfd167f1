using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Name = "ParkLotStatusModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.BerthStatus")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class ParkLotStatusModel : ResultData
    {
        [OptionalField]
        private DateTime InDateField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private string ParkLotNoField;
        [OptionalField]
        private int StatusField;

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember]
        public DateTime InDate
        {
            get
            {
                return this.InDateField;
            }
            set
            {
                if ((this.InDateField.Equals(value) != true))
                {
                    this.InDateField = value;
                    this.RaisePropertyChanged("InDate");
                }
            }
        }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get
            {
                return this.LicensePlateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true))
                {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }

        /// <summary>
        /// 车位编号
        /// </summary>
        [DataMember]
        public string ParkLotNo
        {
            get
            {
                return this.ParkLotNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ParkLotNoField, value) != true))
                {
                    this.ParkLotNoField = value;
                    this.RaisePropertyChanged("ParkLotNo");
                }
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
    }
}
