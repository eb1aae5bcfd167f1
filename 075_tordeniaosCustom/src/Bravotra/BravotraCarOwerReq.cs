/*
 * Carries one vehicle owner's record as a plain bag of settable values. Every property wraps its
 * own private backing field, and the class adds no validation, conversion or defaulting beyond
 * what the language supplies. Callers fill it property by property and pass it on whole. Nothing
 * in the class ties one field to another, so keeping, say, the type code and its text consistent
 * is up to the caller.
 */
using tordenia.os.Park;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;


namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 车主
    /// </summary>
    public class BravotraCarOwerReq
    {
        private string _personUuid;
        /// <summary>
        /// uuid
        /// </summary>
        public string personUuid
        {
            get { return _personUuid; }
            set { _personUuid = value; }
        }
        private string _personNo;
        /// <summary>
        /// 车主编码
        /// </summary>
        public string personNo
        {
            get { return _personNo; }
            set { _personNo = value; }
        }
        private string _orgUuid;
        /// <summary>
        /// 停车场id
        /// </summary>
        public string orgUuid
        {
            get { return _orgUuid; }
            set { _orgUuid = value; }
        }
        private string _personName;
        /// <summary>
        /// 车主名称
        /// </summary>
        public string personName
        {
            get { return _personName; }
            set { _personName = value; }
        }
        private string _personCard;
        /// <summary>
        /// 车主证件
        /// </summary>
        public string personCard
        {
            get { return _personCard; }
            set { _personCard = value; }
        }
        private string _personPhone;
        /// <summary>
        /// 车主电话
        /// </summary>
        public string personPhone
        {
            get { return _personPhone; }
            set { _personPhone = value; }
        }
        /// <summary>
        /// Being an int, the type code reads 0 when never assigned, so an unset owner cannot be
        /// told apart from one whose code really is 0.
        /// </summary>
        private int _personTypeValue;
        /// <summary>
        /// 人员类型编码
        /// </summary>
        public int personTypeValue
        {
            get { return _personTypeValue; }
            set { _personTypeValue = value; }
        }
        /// <summary>
        /// Text companion of personTypeValue; it is stored separately and not derived from the
        /// code, so the two can disagree if only one of them is set.
        /// </summary>
        private string _personTypeText;
        /// <summary>
        /// 人员类型
        /// </summary>
        public string personTypeText
        {
            get { return _personTypeText; }
            set { _personTypeText = value; }
        }

        private string _address;
        /// <summary>
        /// 住址
        /// </summary>
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// Holds the image as a string; the class does not read, encode or check it, so whatever
        /// form the caller supplies passes through untouched.
        /// </summary>
        private string _drivingLicensePic;
        /// <summary>
        /// 驾驶证图片
        /// </summary>
        public string drivingLicensePic
        {
            get { return _drivingLicensePic; }
            set { _drivingLicensePic = value; }
        }
        private string _drivingLicense;
        /// <summary>
        /// 驾驶证号
        /// </summary>
        public string drivingLicense
        {
            get { return _drivingLicense; }
            set { _drivingLicense = value; }
        }

        private string _factoryCode;
        /// <summary>
        /// 厂商编码
        /// </summary>
        public string factoryCode
        {
            get { return _factoryCode; }
            set { _factoryCode = value; }
        }

        private string _dataSource;
        /// <summary>
        /// 数据来源
        /// </summary>
        public string dataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        /// <summary>
        /// Also an int that reads 0 until assigned; unlike the string members, which stay null when
        /// unset, it always has a value.
        /// </summary>
        private int _operatiorType;
        /// <summary>
        /// 操作类型
        /// </summary>
        public int operatiorType
        {
            get { return _operatiorType; }
            set { _operatiorType = value; }
        }
    }
}
