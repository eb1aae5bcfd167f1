/*
 * Describes one abnormal-order report for Valvotor: parking code, record id, car number, type and
 * colour, abnormal type and remark, all as strings. The constructor stamps SysParkingCode from
 * ValvotorConfig.SysParkingCode, so callers fill only the record fields, and the rest stay null
 * until set.
 */
using tordenia.os.Custom.Valvotor;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor
{
    [DataContract]
    public class ValvotorAbnormalOrderRequest
    {
        private string sysParkingCode;
        private string recordId;
        private string carNumber;
        private string carType;
        private string carColor;
        private string abnormalType;
        private string remark;
        /// <summary>
        /// The DataMember names repeat the field names, so the serialized names match the
        /// lower-camel spellings above.
        /// </summary>
        [DataMember(Name = "sysParkingCode")]
        public string SysParkingCode
        {
            get
            {
                return sysParkingCode;
            }
            set
            {
                sysParkingCode = value;
            }
        }

        [DataMember(Name = "recordId")]
        public string RecordId
        {
            get
            {
                return recordId;
            }
            set
            {
                recordId = value;
            }
        }

        [DataMember(Name = "carNumber")]
        public string CarNumber
        {
            get
            {
                return carNumber;
            }
            set
            {
                carNumber = value;
            }
        }

        [DataMember(Name = "carType")]
        public string CarType
        {
            get
            {
                return carType;
            }
            set
            {
                carType = value;
            }
        }

        [DataMember(Name = "carColor")]
        public string CarColor
        {
            get
            {
                return carColor;
            }
            set
            {
                carColor = value;
            }
        }

        [DataMember(Name = "abnormalType")]
        public string AbnormalType
        {
            get
            {
                return abnormalType;
            }
            set
            {
                abnormalType = value;
            }
        }

        [DataMember(Name="remark")]
        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
            }
        }

        public ValvotorAbnormalOrderRequest()
        {
            // The config value is read once here and its string reference stored, so a later
            // change to ValvotorConfig.SysParkingCode does not reach requests already created; a
            // caller may still overwrite it through the setter.
            this.SysParkingCode= ValvotorConfig.SysParkingCode;
        }
    }
}
