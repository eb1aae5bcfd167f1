/*
 * Carries the details of one vehicle entry event as nine string properties. Each property is a
 * plain get/set pair over its own private field, with no checks or conversion. Callers fill an
 * instance by assignment. Every value starts null, so unset fields stay null, and times and codes
 * are kept as text without parsing.
 */
namespace tordenia.os.Custom.BRIROTIA
{
    public class CarInParam
    {
        /// <summary>
        /// No constructor sets these backing fields, so a new instance has every property null
        /// until a caller assigns it.
        /// </summary>
        private string _parkCode;
        private string _plateNo;
        private string _cardNo;
        /// <summary>
        /// entryTime and eventTime are separate fields; nothing here ties one to the other or
        /// checks their text form.
        /// </summary>
        private string _entryTime;
        private string _entryPlace;
        private string _imgName;
        /// <summary>
        /// vplType and vplColor are plain strings like the rest; no value set or range is enforced
        /// here.
        /// </summary>
        private string _vplType;
        private string _vplColor;
        private string _eventTime;

        /// <summary>
        /// Each setter stores the value exactly as given, including null or empty text, with no
        /// trimming.
        /// </summary>
        public string parkCode
        {
            get
            {
                return this._parkCode;
            }

            set
            {
                this._parkCode = value;
            }
        }

        public string plateNo
        {
            get
            {
                return this._plateNo;
            }

            set
            {
                this._plateNo = value;
            }
        }

        public string cardNo
        {
            get
            {
                return this._cardNo;
            }

            set
            {
                this._cardNo = value;
            }
        }

        public string entryTime
        {
            get
            {
                return this._entryTime;
            }

            set
            {
                this._entryTime = value;
            }
        }

        public string entryPlace
        {
            get
            {
                return this._entryPlace;
            }

            set
            {
                this._entryPlace = value;
            }
        }

        public string imgName
        {
            get
            {
                return this._imgName;
            }

            set
            {
                this._imgName = value;
            }
        }

        public string vplType
        {
            get
            {
                return this._vplType;
            }

            set
            {
                this._vplType = value;
            }
        }

        public string vplColor
        {
            get
            {
                return this._vplColor;
            }

            set
            {
                this._vplColor = value;
            }
        }

        public string eventTime
        {
            get
            {
                return this._eventTime;
            }

            set
            {
                this._eventTime = value;
            }
        }
    }
}
