using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 管理机设备信息。
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "IntercomAdminDeviceModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomAdminDevice")]
    public class IntercomAdminDeviceModel : tordenia.CATone.WSModel.ResultData
    {

        [OptionalField()]
        private long AutoIDField;

        [OptionalField()]
        private int AreaIDField;

        [OptionalField()]
        private string AreaNameField;

        [OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeField;

        [OptionalField()]
        private string DeviceNameField;

        [OptionalField()]
        private string DeviceNoField;

        [OptionalField()]
        private int UserIDField;

        [DataMember()]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                this.AutoIDField = value;
            }
        }

        [DataMember()]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                this.AreaIDField = value;
            }
        }

        [DataMember()]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                this.AreaNameField = value;
            }
        }

        [DataMember()]
        public System.Nullable<System.DateTime> CDateTime
        {
            get
            {
                return this.CDateTimeField;
            }
            set
            {
                this.CDateTimeField = value;
            }
        }

        [DataMember()]
        public string DeviceName
        {
            get
            {
                return this.DeviceNameField;
            }
            set
            {
                this.DeviceNameField = value;
            }
        }

        [DataMember()]
        public string DeviceNo
        {
            get
            {
                return this.DeviceNoField;
            }
            set
            {
                this.DeviceNoField = value;
            }
        }

        [DataMember()]
        public int UserID
        {
            get
            {
                return this.UserIDField;
            }
            set
            {
                this.UserIDField = value;
            }
        }
    }
}
