/*
 * Describes one group's time sections for one week number: six Start/End DateTime properties and
 * six nullable AllowType ints, numbered 1 to 6. Every property is virtual, so a subclass can
 * override any accessor. The class stores the values and checks nothing about their order or
 * range.
 */
using System;

namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// The class carries both Serializable and DataContract. DataContractSerializer follows the
    /// DataContract and DataMember marks, while field-based serializers follow Serializable.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FaceTimeSectDModel
    {
        /// <summary>
        /// AutoID is an int here, while CardBase uses a long for its AutoID.
        /// </summary>
        private int _AutoID;
        [System.Runtime.Serialization.DataMember]
        public virtual int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }

        /// <summary>
        /// GroupID is a plain int, so 0 is both its default and a value that can be stored.
        /// </summary>
        private int _GroupID;
        [System.Runtime.Serialization.DataMember]
        public virtual int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        /// <summary>
        /// From WeekNo down, every member has DataMember as well, so DataContractSerializer (as
        /// used by WCF) carries all of them. The
        /// Serializable attribute still lets field-based serializers such as BinaryFormatter take
        /// every field.
        /// </summary>
        private int _WeekNo;
        /// <summary>
        /// WeekNo is a plain int with no range check, so any integer, including 0 or a negative
        /// number, is accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int WeekNo
        {
            get { return _WeekNo; }
            set { _WeekNo = value; }
        }

        /// <summary>
        /// Start and End values are full DateTime values, not time-of-day spans. Nothing requires
        /// Start1 to be earlier than End1. An unset section keeps DateTime.MinValue in both its
        /// Start and its End.
        /// </summary>
        private DateTime _Start1;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime Start1
        {
            get { return _Start1; }
            set { _Start1 = value; }
        }

        private DateTime _End1;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime End1
        {
            get { return _End1; }
            set { _End1 = value; }
        }

        private DateTime _Start2;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime Start2
        {
            get { return _Start2; }
            set { _Start2 = value; }
        }

        private DateTime _End2;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime End2
        {
            get { return _End2; }
            set { _End2 = value; }
        }

        private DateTime _Start3;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime Start3
        {
            get { return _Start3; }
            set { _Start3 = value; }
        }

        private DateTime _End3;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime End3
        {
            get { return _End3; }
            set { _End3 = value; }
        }

        private DateTime _Start4;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime Start4
        {
            get { return _Start4; }
            set { _Start4 = value; }
        }

        private DateTime _End4;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime End4
        {
            get { return _End4; }
            set { _End4 = value; }
        }

        private DateTime _Start5;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime Start5
        {
            get { return _Start5; }
            set { _Start5 = value; }
        }

        private DateTime _End5;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime End5
        {
            get { return _End5; }
            set { _End5 = value; }
        }

        private DateTime _Start6;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime Start6
        {
            get { return _Start6; }
            set { _Start6 = value; }
        }

        private DateTime _End6;
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime End6
        {
            get { return _End6; }
            set { _End6 = value; }
        }

        /// <summary>
        /// The AllowType values are nullable ints, so null stays distinct from 0. They are numbered
        /// 1 to 6 like the Start/End properties, but the code does not link any AllowType to a
        /// Start/End pair.
        /// </summary>
        private int? _AllowType1;
        [System.Runtime.Serialization.DataMember]
        public virtual int? AllowType1
        {
            get { return _AllowType1; }
            set { _AllowType1 = value; }
        }

        private int? _AllowType2;
        [System.Runtime.Serialization.DataMember]
        public virtual int? AllowType2
        {
            get { return _AllowType2; }
            set { _AllowType2 = value; }
        }

        private int? _AllowType3;
        [System.Runtime.Serialization.DataMember]
        public virtual int? AllowType3
        {
            get { return _AllowType3; }
            set { _AllowType3 = value; }
        }

        private int? _AllowType4;
        [System.Runtime.Serialization.DataMember]
        public virtual int? AllowType4
        {
            get { return _AllowType4; }
            set { _AllowType4 = value; }
        }

        private int? _AllowType5;
        [System.Runtime.Serialization.DataMember]
        public virtual int? AllowType5
        {
            get { return _AllowType5; }
            set { _AllowType5 = value; }
        }

        private int? _AllowType6;
        [System.Runtime.Serialization.DataMember]
        public virtual int? AllowType6
        {
            get { return _AllowType6; }
            set { _AllowType6 = value; }
        }
    }
}
