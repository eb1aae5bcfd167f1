/*
 * Represents one record linking a shake id to an area id and a mobile string, with create and
 * update dates, as a data contract. Each setter stores a value and calls RaisePropertyChanged only
 * when it differs from the current one.
 */
using System;

namespace tordenia.CATone.WSModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DataContract(Name = "ShakeAreaModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Shake")]
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable]
    public class ShakeAreaModel : ResultData
    {
        /// <summary>
        /// OptionalField lets a binary stream lacking this field deserialize, with the field left
        /// at its default.
        /// </summary>
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private DateTime CreateDateField;
        [OptionalField]
        private string MobileField;
        [OptionalField]
        private int ShakeIDField;
        [OptionalField]
        private DateTime UpdateDateField;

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
        public DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            set
            {
                // Equality here ignores DateTime.Kind, so changing only the Kind of an unchanged
                // instant neither stores the new value nor notifies.
                if (!this.CreateDateField.Equals(value))
                {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// Mobile is kept exactly as assigned, with no format, length or null check.
        /// </summary>
        [DataMember]
        public string Mobile
        {
            get
            {
                return this.MobileField;
            }
            set
            {
                // Reference comparison means a new string with identical digits still triggers a
                // Mobile notification, while assigning the same instance twice raises only the
                // first time.
                if (!object.ReferenceEquals(this.MobileField, value))
                {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }

        [DataMember]
        public int ShakeID
        {
            get
            {
                return this.ShakeIDField;
            }
            set
            {
                // ShakeID and AreaID are plain ints. Zero is both a valid stored value and what an
                // unset field holds, so the two cannot be told apart.
                if (!this.ShakeIDField.Equals(value))
                {
                    this.ShakeIDField = value;
                    this.RaisePropertyChanged("ShakeID");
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
    }
}
