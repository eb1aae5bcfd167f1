/*
 * Carries the details of one vehicle exit event. Identifying and time fields are strings, while
 * the money, payment, ticket and car-type values are ints. Each property is a plain get/set pair
 * over its own private field, with no checks, conversion or link between fields. A new instance
 * holds null for every string and 0 for every int until the caller assigns them, so a 0 here
 * cannot be told apart from a value never set.
 */
namespace tordenia.os.Custom.BRIROTIA
{
    public class CarOutParam
    {
        private string _parkCode;
        private string _plateNo;
        private string _cardNo;
        /// <summary>
        /// entryTime and leaveTime are kept as text; no parsing, ordering check or duration
        /// calculation happens in this class.
        /// </summary>
        private string _entryTime;
        private string _leaveTime;
        /// <summary>
        /// The seven int fields, from _preMoney to _carType, default to 0. Nothing here checks sign
        /// or range, so negative values are stored as given.
        /// </summary>
        private int _preMoney;
        private int _payMoney;
        private int _payType;
        private int _ticketMoney;
        private int _ticketTime;
        private int _freeMoney;
        private int _carType;
        private string _leavePlace;
        private string _imgName;
        private string _eventTime;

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

        public string leaveTime
        {
            get
            {
                return this._leaveTime;
            }

            set
            {
                this._leaveTime = value;
            }
        }

        /// <summary>
        /// preMoney, payMoney, ticketMoney and freeMoney are independent; no property computes one
        /// from the others, so any total or balance must be worked out by the caller.
        /// </summary>
        public int preMoney
        {
            get
            {
                return this._preMoney;
            }

            set
            {
                this._preMoney = value;
            }
        }

        public int payMoney
        {
            get
            {
                return this._payMoney;
            }

            set
            {
                this._payMoney = value;
            }
        }

        /// <summary>
        /// payType is a bare int with no enum or range check, so any value is accepted.
        /// </summary>
        public int payType
        {
            get
            {
                return this._payType;
            }

            set
            {
                this._payType = value;
            }
        }

        public int ticketMoney
        {
            get
            {
                return this._ticketMoney;
            }

            set
            {
                this._ticketMoney = value;
            }
        }

        public int ticketTime
        {
            get
            {
                return this._ticketTime;
            }

            set
            {
                this._ticketTime = value;
            }
        }

        public int freeMoney
        {
            get
            {
                return this._freeMoney;
            }

            set
            {
                this._freeMoney = value;
            }
        }

        /// <summary>
        /// carType likewise accepts any int; this class defines no meaning for its values.
        /// </summary>
        public int carType
        {
            get
            {
                return this._carType;
            }

            set
            {
                this._carType = value;
            }
        }

        public string leavePlace
        {
            get
            {
                return this._leavePlace;
            }

            set
            {
                this._leavePlace = value;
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
