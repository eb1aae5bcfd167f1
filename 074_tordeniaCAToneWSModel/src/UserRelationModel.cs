/*
 * Models a relation between a user and a related user within an area as a data contract. It holds
 * ids, names, head pictures, a request id, status, relate and update dates, a user type, and a
 * department number and name. Every setter checks whether the incoming value differs from the
 * stored one, and only then stores it and calls RaisePropertyChanged with the exact property name.
 * Value-type members compare by value and string members by reference, which decides when a
 * notification fires.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name = "UserRelationModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    public class UserRelationModel : ResultData
    {
        /// <summary>
        /// OptionalField means a binary stream written without this field still deserializes,
        /// leaving the field at its default. The same holds for every field below.
        /// </summary>
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private DateTime RelateDateField;
        /// <summary>
        /// Two parallel sets of fields describe the two sides: UserID, UserName and HeadPic for one
        /// user, and RelateUserID, RelateUserName and RelateHeadPic for the other. Nothing here
        /// keeps a name or picture consistent with its id.
        /// </summary>
        [OptionalField]
        private int RelateUserIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string HeadPicField;
        /// <summary>
        /// RequestID is long while the user and area ids are int, so it can exceed the int range
        /// without overflow.
        /// </summary>
        [OptionalField]
        private long RequestIDField;
        [OptionalField]
        private int StatusField;
        [OptionalField]
        private DateTime UpdateDateField;
        [OptionalField]
        private int UserIDField;
        [OptionalField]
        private string UserNameField;
        [OptionalField]
        private string RelateUserNameField;
        [OptionalField]
        private string RelateHeadPicField;
        [OptionalField]
        private UserType UserTypeField;

        [OptionalField]
        private string DeptNoField;

        [OptionalField]
        private string DeptNameField;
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
        public DateTime RelateDate
        {
            get
            {
                return this.RelateDateField;
            }
            set
            {
                // DateTime equality ignores Kind, so re-setting the same instant with another Kind
                // neither replaces the stored value nor raises RelateDate.
                if (!this.RelateDateField.Equals(value))
                {
                    this.RelateDateField = value;
                    this.RaisePropertyChanged("RelateDate");
                }
            }
        }

        [DataMember]
        public int RelateUserID
        {
            get
            {
                return this.RelateUserIDField;
            }
            set
            {
                if (!this.RelateUserIDField.Equals(value))
                {
                    this.RelateUserIDField = value;
                    this.RaisePropertyChanged("RelateUserID");
                }
            }
        }

        [DataMember]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                // A new AreaName string equal in text to the current one still counts as a change,
                // because the comparison is by reference, and is stored and announced.
                if (!object.ReferenceEquals(this.AreaNameField, value))
                {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
            }
        }

        [DataMember]
        public string HeadPic
        {
            get
            {
                return this.HeadPicField;
            }
            set
            {
                // HeadPic is stored as a plain string with no format check, as is RelateHeadPic.
                if (!object.ReferenceEquals(this.HeadPicField, value))
                {
                    this.HeadPicField = value;
                    this.RaisePropertyChanged("HeadPic");
                }
            }
        }

        [DataMember]
        public long RequestID
        {
            get
            {
                return this.RequestIDField;
            }
            set
            {
                if (!this.RequestIDField.Equals(value))
                {
                    this.RequestIDField = value;
                    this.RaisePropertyChanged("RequestID");
                }
            }
        }

        [DataMember]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                // Status is a raw int with no set of allowed values enforced here, and 0 is both
                // the default and a storable value.
                if (!this.StatusField.Equals(value))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                if (!this.UpdateDateField.Equals(value))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        [DataMember]
        public int UserID
        {
            get
            {
                return this.UserIDField;
            }
            set
            {
                // UserID and RelateUserID can be set to the same number; nothing here prevents a
                // user relating to itself.
                if (!this.UserIDField.Equals(value))
                {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        [DataMember]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.UserNameField, value))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        [DataMember]
        public string RelateUserName
        {
            get
            {
                return this.RelateUserNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.RelateUserNameField, value))
                {
                    this.RelateUserNameField = value;
                    this.RaisePropertyChanged("RelateUserName");
                }
            }
        }

        [DataMember]
        public string RelateHeadPic
        {
            get
            {
                return this.RelateHeadPicField;
            }
            set
            {
                if (!object.ReferenceEquals(this.RelateHeadPicField, value))
                {
                    this.RelateHeadPicField = value;
                    this.RaisePropertyChanged("RelateHeadPic");
                }
            }
        }

        [DataMember]
        public UserType UserType
        {
            get
            {
                return this.UserTypeField;
            }
            set
            {
                // The comparison uses the Equals of the UserType type, so that type decides
                // whether two values count as equal and a notification fires.
                if (!this.UserTypeField.Equals(value))
                {
                    this.UserTypeField = value;
                    this.RaisePropertyChanged("UserType");
                }
            }
        }

        /// <summary>
        /// IsRequired = false is the DataMember default. Incoming data without DeptNo or DeptName
        /// still deserializes, leaving null in these fields rather than failing.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DeptNo
        {
            get
            {
                return this.DeptNoField;
            }
            set
            {
                // Assigning null over a set department number counts as a change and raises
                // DeptNo; null over null does not.
                if (!object.ReferenceEquals(this.DeptNoField, value))
                {
                    this.DeptNoField = value;
                    this.RaisePropertyChanged("DeptNo");
                }
            }
        }
        [DataMember(IsRequired = false)]
        public string DeptName
        {
            get
            {
                return this.DeptNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.DeptNameField, value))
                {
                    this.DeptNameField = value;
                    this.RaisePropertyChanged("DeptName");
                }
            }
        }
    }
}
