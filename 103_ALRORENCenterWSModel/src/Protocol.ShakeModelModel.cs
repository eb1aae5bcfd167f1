/*
 * Shake-device contract that extends ResultData with area id, a BDID string, a device name, a
 * numeric device number and a ShakeDeviceType value. Each setter stores the value and raises the
 * inherited RaisePropertyChanged only on change. Strings compare by reference, while ints and the
 * enum compare by value.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// INotifyPropertyChanged is listed again here, but this class declares no event, so the event
    /// it exposes is the one inherited from ResultData.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ShakeDeviceModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Shake")]
    public class ShakeDeviceModel : ALROREN.Center.WSModel.ResultData, INotifyPropertyChanged
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string BDIDField;
        [OptionalField]
        private string DeviceNameField;
        /// <summary>
        /// DeviceNo is an int in this contract, while IntercomRequestModel carries DeviceNo as a
        /// string.
        /// </summary>
        [OptionalField]
        private int DeviceNoField;
        [OptionalField]
        private ALROREN.Center.WSModel.ShakeDeviceType DeviceTypeField;

        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                if (!this.AreaIDField.Equals(value))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember]
        public string BDID
        {
            get
            {
                return this.BDIDField;
            }
            set
            {
                if (!object.ReferenceEquals(this.BDIDField, value))
                {
                    this.BDIDField = value;
                    this.RaisePropertyChanged("BDID");
                }
            }
        }

        [DataMember]
        public string DeviceName
        {
            get
            {
                return this.DeviceNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.DeviceNameField, value))
                {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }

        [DataMember]
        public int DeviceNo
        {
            get
            {
                return this.DeviceNoField;
            }
            set
            {
                if (!this.DeviceNoField.Equals(value))
                {
                    this.DeviceNoField = value;
                    this.RaisePropertyChanged("DeviceNo");
                }
            }
        }

        [DataMember]
        public ALROREN.Center.WSModel.ShakeDeviceType DeviceType
        {
            get
            {
                return this.DeviceTypeField;
            }
            set
            {
                // Enum Equals compares the underlying values, so reassigning the current device
                // type raises nothing.
                if (!this.DeviceTypeField.Equals(value))
                {
                    this.DeviceTypeField = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }
    }
}
