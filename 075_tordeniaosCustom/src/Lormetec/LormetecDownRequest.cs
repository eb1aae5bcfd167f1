/*
 * Defines plain request objects for Lormetec: a base with app id, key, park id, service code,
 * timestamp and request id; a parking-fee payment request built on it; and the FreeDetailData that
 * request can nest. None of them validates or fills anything, because every constructor is empty.
 * Callers must set each field they need, since unset strings stay null and unset numbers stay 0.
 * Amounts, free time and flags are ints, while payTime is text.
 */
namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// Common fields for Lormetec downward requests. There are no DataContract attributes, so the
    /// lowercase property names are the names the serializer sees.
    /// </summary>
    public class LormetecDownRequest
    {
        private string _appId;
        private string _key;
        /// <summary>
        /// An int rather than a string, so a request whose park id was never set still carries 0.
        /// </summary>
        private int _parkId;
        private string _serviceCode;
        /// <summary>
        /// ts and reqId are free text. This class neither generates nor checks them, so the caller
        /// supplies both for each request.
        /// </summary>
        private string _ts;
        private string _reqId;

        public string appId
        {
            get
            {
                return this._appId;
            }
            set
            {
                this._appId = value;
            }
        }

        public string key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        public int parkId
        {
            get
            {
                return this._parkId;
            }
            set
            {
                this._parkId = value;
            }
        }

        public string serviceCode
        {
            get
            {
                return this._serviceCode;
            }
            set
            {
                this._serviceCode = value;
            }
        }

        public string ts
        {
            get
            {
                return this._ts;
            }
            set
            {
                this._ts = value;
            }
        }

        public string reqId
        {
            get
            {
                return this._reqId;
            }
            set
            {
                this._reqId = value;
            }
        }

        public LormetecDownRequest()
        {
        }
    }

    /// <summary>
    /// One payment on one parking order: it inherits the common fields above and adds the amounts,
    /// the payment kind, the free amount and time, and the leave flags.
    /// </summary>
    public class LormetecPayParkingFeeRequest : LormetecDownRequest
    {
        private string _orderNo;
        /// <summary>
        /// payableAmount, amount and freeMoney are ints, so they hold whole numbers only; the
        /// caller has to convert a fractional figure before assigning it.
        /// </summary>
        private int _payableAmount;
        private string _payTime;
        private int _amount;
        /// <summary>
        /// payType and payMethod are plain ints with no enum behind them here, so any code the
        /// caller sets is passed through as is.
        /// </summary>
        private int _payType;
        private int _payMethod;
        private int _freeMoney;
        private int _freeTime;
        /// <summary>
        /// isCarLeave and isNoSense are flags stored as int rather than bool, so they are written
        /// as numbers, 0 when unset.
        /// </summary>
        private int _isCarLeave;
        /// <summary>
        /// A single nested object, not a list. It stays null unless assigned, so a payment without
        /// a free detail carries none.
        /// </summary>
        private FreeDetailData _freeDetail;
        private string _outOrderNo;
        private int _isNoSense;

        public string orderNo
        {
            get
            {
                return this._orderNo;
            }
            set
            {
                this._orderNo = value;
            }
        }

        public int payableAmount
        {
            get
            {
                return this._payableAmount;
            }
            set
            {
                this._payableAmount = value;
            }
        }

        public string payTime
        {
            get
            {
                return this._payTime;
            }
            set
            {
                this._payTime = value;
            }
        }

        public int amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
            }
        }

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

        public int payMethod
        {
            get
            {
                return this._payMethod;
            }
            set
            {
                this._payMethod = value;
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

        public int freeTime
        {
            get
            {
                return this._freeTime;
            }
            set
            {
                this._freeTime = value;
            }
        }

        public int isCarLeave
        {
            get
            {
                return this._isCarLeave;
            }
            set
            {
                this._isCarLeave = value;
            }
        }

        public FreeDetailData freeDetail
        {
            get
            {
                return this._freeDetail;
            }
            set
            {
                this._freeDetail = value;
            }
        }

        public string outOrderNo
        {
            get
            {
                return this._outOrderNo;
            }
            set
            {
                this._outOrderNo = value;
            }
        }

        public int isNoSense
        {
            get
            {
                return this._isNoSense;
            }
            set
            {
                this._isNoSense = value;
            }
        }


        public LormetecPayParkingFeeRequest()
        {
        }
    }

    /// <summary>
    /// One free-of-charge entry nested in a payment request. money, time and type are ints that
    /// default to 0; code and freeName are strings that default to null.
    /// </summary>
    public class FreeDetailData
    {
        private int _money;
        private int _time;
        private string _code;
        private int _type;
        private string _freeName;

        public int money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }

        public int time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }

        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public string freeName
        {
            get
            {
                return this._freeName;
            }
            set
            {
                this._freeName = value;
            }
        }

        public FreeDetailData()
        {
        }
    }

}
