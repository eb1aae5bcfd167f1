using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using tordenia.CATone.WSModel;
using System.ComponentModel;
namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 震动设备参数
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "ShakeDeviceModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Shake")]
    public class ShakeDeviceModel : tordenia.CATone.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged
    {

        [OptionalField()]
        private int AreaIDField;

        [OptionalField()]
        private string BDIDField;

        [OptionalField()]
        private string DeviceNameField;

        [OptionalField()]
        private int DeviceNoField;

        [OptionalField()]
        private ShakeDeviceType DeviceTypeField;

        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember()]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                if ((this.AreaIDField.Equals(value) != true))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember()]
        public string BDID
        {
            get
            {
                return this.BDIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BDIDField, value) != true))
                {
                    this.BDIDField = value;
                    this.RaisePropertyChanged("BDID");
                }
            }
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember()]
        public string DeviceName
        {
            get
            {
                return this.DeviceNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true))
                {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }

        /// <summary>
        /// 设备序号
        /// </summary>
        [DataMember()]
        public int DeviceNo
        {
            get
            {
                return this.DeviceNoField;
            }
            set
            {
                if ((this.DeviceNoField.Equals(value) != true))
                {
                    this.DeviceNoField = value;
                    this.RaisePropertyChanged("DeviceNo");
                }
            }
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        [DataMember()]
        public ShakeDeviceType DeviceType
        {
            get
            {
                return this.DeviceTypeField;
            }
            set
            {
                if ((this.DeviceTypeField.Equals(value) != true))
                {
                    this.DeviceTypeField = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
