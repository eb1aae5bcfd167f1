/*
 * Carries one vehicle in/out record over a data contract, adding card type, in and out dates,
 * status, user, a search number, parking time and two start/end time pairs to what CarInBase
 * provides. Every setter compares the new value with the stored one. Only when they differ does it
 * store the value and call RaisePropertyChanged with the property's name, so listeners get one
 * notification per real change. The fixed contract name and namespace set the wire identity
 * independently of the CLR class name.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [DataContract(Name = "CarInOutModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable]
    public class CarInOutModel : CarInBase
    {
        /// <summary>
        /// OptionalField lets binary deserialization of a stream that lacks this field succeed
        /// instead of failing. The field is left at its default: 0 for the ints, DateTime.MinValue
        /// for the dates and null for the string.
        /// </summary>
        [OptionalField]
        private int CardTypeField;
        [OptionalField]
        private DateTime InDateField;
        [OptionalField]
        private DateTime OutDateField;
        [OptionalField]
        private int StatusField;
        [OptionalField]
        private int UserIDField;
        [OptionalField]
        private string SearchNoField;

        [OptionalField]
        private DateTime ChargeTimeStartField;
        [OptionalField]
        private DateTime ChargeTimeEndField;

        [OptionalField]
        private DateTime OutTimeStartField;
        [OptionalField]
        private DateTime OutTimeEndField;

        [OptionalField]
        private int ParkingTimeField;

        /// <summary>
        /// ParkingTime is a bare int with no range check, so negative values are stored like any
        /// other.
        /// </summary>
        [DataMember]
        public int ParkingTime
        {
            get
            {
                return this.ParkingTimeField;
            }
            set
            {
                // Equals on the int compares values, so setting 5 twice raises only one
                // notification. The string passed must match the property name exactly for
                // listeners that filter by name.
                if (!this.ParkingTimeField.Equals(value))
                {
                    this.ParkingTimeField = value;
                    this.RaisePropertyChanged("ParkingTime");
                }
            }
        }

        [DataMember]
        public int CardType
        {
            get
            {
                return this.CardTypeField;
            }
            set
            {
                if (!this.CardTypeField.Equals(value))
                {
                    this.CardTypeField = value;
                    this.RaisePropertyChanged("CardType");
                }
            }
        }

        [DataMember]
        public DateTime InDate
        {
            get
            {
                return this.InDateField;
            }
            // DateTime.Equals compares ticks only and ignores Kind. Assigning the same instant
            // marked Utc over a Local value is therefore treated as no change, and the stored Kind
            // stays the old one.
            set
            {
                if (!this.InDateField.Equals(value))
                {
                    this.InDateField = value;
                    this.RaisePropertyChanged("InDate");
                }
            }
        }

        [DataMember]
        public DateTime OutDate
        {
            get
            {
                return this.OutDateField;
            }
            set
            {
                if (!this.OutDateField.Equals(value))
                {
                    this.OutDateField = value;
                    this.RaisePropertyChanged("OutDate");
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
                if (!this.StatusField.Equals(value))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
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
                if (!this.UserIDField.Equals(value))
                {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        [DataMember]
        public string SearchNo
        {
            get
            {
                return this.SearchNoField;
            }
            set
            {
                // Strings are compared by reference, not by text. A new string with the same
                // characters is still stored and raises SearchNo, while assigning null over null
                // does nothing.
                if (!object.ReferenceEquals(this.SearchNoField, value))
                {
                    this.SearchNoField = value;
                    this.RaisePropertyChanged("SearchNo");
                }
            }
        }

        /// <summary>
        /// ChargeTimeStart/End and OutTimeStart/End are independent fields, and nothing here checks
        /// that a start precedes its end.
        /// </summary>
        [DataMember]
        public DateTime ChargeTimeStart
        {
            get
            {
                return this.ChargeTimeStartField;
            }
            set
            {
                if (!this.ChargeTimeStartField.Equals(value))
                {
                    this.ChargeTimeStartField = value;
                    this.RaisePropertyChanged("ChargeTimeStart");
                }
            }
        }

        [DataMember]
        public DateTime ChargeTimeEnd
        {
            get
            {
                return this.ChargeTimeEndField;
            }
            set
            {
                if (!this.ChargeTimeEndField.Equals(value))
                {
                    this.ChargeTimeEndField = value;
                    this.RaisePropertyChanged("ChargeTimeEnd");
                }
            }
        }

        [DataMember]
        public DateTime OutTimeStart
        {
            get
            {
                return this.OutTimeStartField;
            }
            set
            {
                if (!this.OutTimeStartField.Equals(value))
                {
                    this.OutTimeStartField = value;
                    this.RaisePropertyChanged("OutTimeStart");
                }
            }
        }

        [DataMember]
        public DateTime OutTimeEnd
        {
            get
            {
                return this.OutTimeEndField;
            }
            set
            {
                if (!this.OutTimeEndField.Equals(value))
                {
                    this.OutTimeEndField = value;
                    this.RaisePropertyChanged("OutTimeEnd");
                }
            }
        }
    }
}
