using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using tordenia.CATone.WSModel;
namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 访客基础参数
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "GuestModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Guest")]
    public class GuestModel : tordenia.CATone.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged
    {

        [OptionalField()]
        private long AutoIDField;

        [OptionalField()]
        private int GenderField;

        [OptionalField()]
        private string IdentityNoField;

        [OptionalField()]
        private int IdentityTypeField;

        [OptionalField()]
        private string LicensePlateField;

        [OptionalField()]
        private string MobileField;

        [OptionalField()]
        private string UserNameField;

        [OptionalField()]
        private string FacePhotoUrlField;

        [OptionalField()]
        private string FacePhotoField;

        [OptionalField()]
        private string IdentityPhotoField;

        [DataMember()]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                if ((this.AutoIDField.Equals(value) != true))
                {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        [DataMember()]
        public int Gender
        {
            get
            {
                return this.GenderField;
            }
            set
            {
                if ((this.GenderField.Equals(value) != true))
                {
                    this.GenderField = value;
                    this.RaisePropertyChanged("Gender");
                }
            }
        }

        [DataMember()]
        public string IdentityNo
        {
            get
            {
                return this.IdentityNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IdentityNoField, value) != true))
                {
                    this.IdentityNoField = value;
                    this.RaisePropertyChanged("IdentityNo");
                }
            }
        }

        [DataMember()]
        public int IdentityType
        {
            get
            {
                return this.IdentityTypeField;
            }
            set
            {
                if ((this.IdentityTypeField.Equals(value) != true))
                {
                    this.IdentityTypeField = value;
                    this.RaisePropertyChanged("IdentityType");
                }
            }
        }

        [DataMember()]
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

        [DataMember()]
        public string Mobile
        {
            get
            {
                return this.MobileField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MobileField, value) != true))
                {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }

        [DataMember()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        [DataMember()]
        public string FacePhotoUrl
        {
            get
            {
                return this.FacePhotoUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FacePhotoUrlField, value) != true))
                {
                    this.FacePhotoUrlField = value;
                    this.RaisePropertyChanged("FacePhotoUrl");
                }
            }
        }

        [DataMember()]
        public string FacePhoto
        {
            get
            {
                return this.FacePhotoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FacePhotoField, value) != true))
                {
                    this.FacePhotoField = value;
                    this.RaisePropertyChanged("FacePhoto");
                }
            }
        }

        [DataMember()]
        public string IdentityPhoto
        {
            get
            {
                return this.IdentityPhotoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IdentityPhotoField, value) != true))
                {
                    this.IdentityPhotoField = value;
                    this.RaisePropertyChanged("IdentityPhoto");
                }
            }
        }
    }
}
