/*
 * Holds one vehicle certification record as ten string properties, each a plain wrapper over its
 * own private field, with no validation, parsing or defaults beyond null.
 */
namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// 车辆认证人员信息
    /// </summary>
    public class CarCertPersoninfo
    {
        /// <summary>
        /// 车主姓名
        /// </summary>
        private string _personname;
        /// <summary>
        /// Like every property here, the getter and setter pass the value through unchanged, so
        /// null, empty or untrimmed text is stored and returned as given.
        /// </summary>
        public string personname
        {
            get
            {
                return _personname;
            }

            set
            {
                _personname = value;
            }
        }

        /// <summary>
        /// 车主联系电话
        /// </summary>
        private string _mobile;
        /// <summary>
        /// Kept as a string rather than a number, so leading zeros and any separators survive, but
        /// nothing checks that the text is a phone number.
        /// </summary>
        public string mobile
        {
            get
            {
                return _mobile;
            }

            set
            {
                _mobile = value;
            }
        }

        /// <summary>
        /// 车牌号码
        /// </summary>
        private string _carno;
        /// <summary>
        /// No normalisation is applied, so the same plate written with different case or spacing is
        /// held as two different values.
        /// </summary>
        public string carno
        {
            get
            {
                return _carno;
            }

            set
            {
                _carno = value;
            }
        }

        /// <summary>
        /// 车辆类型
        /// </summary>
        private string _cartype;
        public string cartype
        {
            get
            {
                return _cartype;
            }

            set
            {
                _cartype = value;
            }
        }

        /// <summary>
        /// 通行类型
        /// </summary>
        private string _passtype;
        public string passtype
        {
            get
            {
                return _passtype;
            }

            set
            {
                _passtype = value;
            }
        }

        /// <summary>
        /// 认证类型
        /// </summary>
        private string _validtype;
        /// <summary>
        /// Stored as free text; the class defines no allowed set of values for this or for cartype
        /// and passtype.
        /// </summary>
        public string validtype
        {
            get
            {
                return _validtype;
            }

            set
            {
                _validtype = value;
            }
        }

        /// <summary>
        /// 身份证号码
        /// </summary>
        private string _policeno;
        public string policeno
        {
            get
            {
                return _policeno;
            }

            set
            {
                _policeno = value;
            }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        private string _startdate;
        /// <summary>
        /// Dates are held as text in whatever format the caller supplies; nothing here parses them
        /// or checks that startdate falls before enddate.
        /// </summary>
        public string startdate
        {
            get
            {
                return _startdate;
            }

            set
            {
                _startdate = value;
            }
        }

        /// <summary>
        /// 截至日期
        /// </summary>
        private string _enddate;
        public string enddate
        {
            get
            {
                return _enddate;
            }

            set
            {
                _enddate = value;
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        private string _parkname;
        public string parkname
        {
            get
            {
                return _parkname;
            }

            set
            {
                _parkname = value;
            }
        }
    }
}
