/*
 * Defines a data-contract record that adds nine plain values (ids, a creation time, text fields
 * and status and tariff codes) to whatever ResultData carries. Each value sits in a private field
 * and is reached through a [DataMember] property whose getter and setter only read and write that
 * field, with no checks or conversion.
 */
namespace tordenia.os.CATone.Card
{
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Under [DataContract] only members marked [DataMember] are serialized, so the backing fields
    /// below travel only through their properties. No Name is given, so the property names are the
    /// names used in the serialized form.
    /// </summary>
    [DataContract]
    public class MonthlyCardOnlinePayModel : ResultData
    {
        /// <summary>
        /// Int fields start at 0, the DateTime at DateTime.MinValue and the strings at null. No
        /// property sets EmitDefaultValue=false, so these defaults are written out rather than
        /// omitted.
        /// </summary>
        private int _AreaId;
        private int _AutoId;
        private DateTime _CDateTime;
        private string _LicensePlate;
        private string _Mobile;
        private string _Name;
        private int _Status;
        private int _TariffID;
        private string _TariffName;

        [DataMember]
        public int AreaId
        {
            get
            {
                return this._AreaId;
            }
            set
            {
                this._AreaId = value;
            }
        }

        [DataMember]
        public int AutoId
        {
            get
            {
                return this._AutoId;
            }
            set
            {
                this._AutoId = value;
            }
        }

        [DataMember]
        public DateTime CDateTime
        {
            get
            {
                return this._CDateTime;
            }
            set
            {
                this._CDateTime = value;
            }
        }

        [DataMember]
        public string LicensePlate
        {
            get
            {
                return this._LicensePlate;
            }
            set
            {
                this._LicensePlate = value;
            }
        }

        [DataMember]
        public string Mobile
        {
            get
            {
                return this._Mobile;
            }
            set
            {
                this._Mobile = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// Status is a bare int; this class gives its values no meaning and accepts any int.
        /// </summary>
        [DataMember]
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        /// <summary>
        /// TariffID and TariffName are set separately; nothing here keeps the name in step with the
        /// id.
        /// </summary>
        [DataMember]
        public int TariffID
        {
            get
            {
                return this._TariffID;
            }
            set
            {
                this._TariffID = value;
            }
        }

        [DataMember]
        public string TariffName
        {
            get
            {
                return this._TariffName;
            }
            set
            {
                this._TariffName = value;
            }
        }
    }
}
