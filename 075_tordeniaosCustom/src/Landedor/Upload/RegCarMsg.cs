/*
 * Defines four data contracts for uploading vehicle registrations: monthly-rental, stored-value,
 * whitelist and blacklist cars. Each class keeps private backing fields behind plain get/set
 * properties and marks only the properties with DataMember, so the serialized keys are the
 * lower-camel property names and the fields never appear. All four share plate, vehicle type,
 * color, maker, model and certificate members, and each adds its own extras: validity times,
 * balance and parent plate, visit and free-of-charge data, or an entry flag. No member sets Order,
 * Name or IsRequired.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 月租车单元
    /// </summary>
    [DataContract]
    public class monthCarList
    {
        /// <summary>
        /// The field is _CarNo but the property is carNo; only the property carries DataMember, so
        /// the key is "carNo" and renaming the field changes nothing on the wire.
        /// </summary>
        private string _CarNo;
        private string _custCode;
        private string _propertyCode;
        /// <summary>
        /// Unset times stay 0 and are still written as 0, because EmitDefaultValue keeps its
        /// default of true.
        /// </summary>
        private long _startTime;
        private long _endTime;        
        /// <summary>
        /// monthTypeId is a string while the coded members below it are ints, so it is written as a
        /// JSON string and they are written as numbers.
        /// </summary>
        private string _monthTypeId;//词条ID
        private int _carType;//词条ID
        private int _carNoColor;//词条ID
        private int _carColor;//词条ID
        private int _carMaker;//词条ID
        private string _carMakerType;
        private string _certificateId;
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string carNo
        {
            // With no Order set, DataContractSerializer writes members alphabetically, so this
            // class starts with carColor, carMaker, carMakerType and carNo and ends with
            // startTime, whatever the declaration order.
            get { return _CarNo; }
            set { _CarNo = value; }
        }
        /// <summary>
        /// 雇主代码
        /// </summary>
        [DataMember]
        public string custCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }
        /// <summary>
        /// 物业公司编号
        /// </summary>
        [DataMember]
        public string propertyCode
        {
            get { return _propertyCode; }
            set { _propertyCode = value; }
        }
        /// <summary>
        /// 有效起始时间(备案时间)
        /// </summary>
        [DataMember]
        public long startTime
        {
            // IsRequired is false, so a payload without startTime deserializes with 0 here instead
            // of failing, and a missing time cannot be told apart from an explicit 0.
            get { return _startTime; }
            set { _startTime = value; }
        }
        /// <summary>
        /// 有效终止时间（备案到期时间）
        /// </summary>
        [DataMember]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// 月租车类别
        /// </summary>
        [DataMember]
        public string monthTypeId
        {
            get { return _monthTypeId; }
            set { _monthTypeId = value; }
        }
        /// <summary>
        /// 车类型
        /// </summary>
        [DataMember]
        public int carType
        {
            // carType, carNoColor, carColor and carMaker are value types, so they always hold a
            // number; a caller that never sets them sends 0.
            get { return _carType; }
            set { _carType = value; }
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public int carNoColor
        {
            get { return _carNoColor; }
            set { _carNoColor = value; }
        }
        /// <summary>
        /// 车身颜色
        /// </summary>
        [DataMember]
        public int carColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }
        /// <summary>
        /// 制造商
        /// </summary>
        [DataMember]
        public int carMaker
        {
            get { return _carMaker; }
            set { _carMaker = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        [DataMember]
        public string carMakerType
        {
            // carMakerType and certificateId stay null until set, and null is written as a null
            // member rather than being left out.
            get { return _carMakerType; }
            set { _carMakerType = value; }
        }
        /// <summary>
        /// 产权证号
        /// </summary>
        [DataMember]
        public string certificateId
        {
            get { return _certificateId; }
            set { _certificateId = value; }
        }
    }

    /// <summary>
    /// 储值车单元
    /// </summary>
    [DataContract]
    public class depositCarList
    {
        /// <summary>
        /// Same backing-field pattern as monthCarList, but with no validity times; this class adds
        /// balance and parentCarNo instead.
        /// </summary>
        private string _CarNo;
        private string _custCode;
        private string _propertyCode;
        /// <summary>
        /// balance is an int, so it holds whole numbers only; a value such as 12.5 cannot be stored
        /// here.
        /// </summary>
        private int _balance;
        /// <summary>
        /// parentCarNo stays null when no parent plate is set and is then written as null.
        /// </summary>
        private string _parentCarNo;
        /// <summary>
        /// depositTypeId, like monthTypeId, is a string code, while the coded fields after it are
        /// ints.
        /// </summary>
        private string _depositTypeId;//词条ID
        private int _carType;//词条ID
        private int _carNoColor;//词条ID
        private int _carColor;//词条ID
        private int _carMaker;//词条ID    
        private string _carMakerType;
        private string _certificateId;

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string carNo
        {
            // Alphabetical ordering puts balance first in this class, ahead of carColor, and
            // propertyCode last.
            get { return _CarNo; }
            set { _CarNo = value; }
        }
        /// <summary>
        /// 雇主代码
        /// </summary>
        [DataMember]
        public string custCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }
        /// <summary>
        /// 物业公司编号
        /// </summary>
        [DataMember]
        public string propertyCode
        {
            get { return _propertyCode; }
            set { _propertyCode = value; }
        }
        /// <summary>
        /// 余额
        /// </summary>
        [DataMember]
        public int balance
        {
            // A balance of 0 is both the unset default and a real zero; nothing here tells the two
            // apart.
            get { return _balance; }
            set { _balance = value; }
        }

        /// <summary>
        /// 上级车牌
        /// </summary>
        [DataMember]
        public string parentCarNo
        {
            get { return _parentCarNo; }
            set { _parentCarNo = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        [DataMember]
        public string depositTypeId
        {
            get { return _depositTypeId; }
            set { _depositTypeId = value; }
        }
        /// <summary>
        /// 车类型
        /// </summary>
        [DataMember]
        public int carType
        {
            get { return _carType; }
            set { _carType = value; }
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public int carNoColor
        {
            get { return _carNoColor; }
            set { _carNoColor = value; }
        }
        /// <summary>
        /// 车身颜色
        /// </summary>
        [DataMember]
        public int carColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }
        /// <summary>
        /// 制造商
        /// </summary>
        [DataMember]
        public int carMaker
        {
            get { return _carMaker; }
            set { _carMaker = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        [DataMember]
        public string carMakerType
        {
            get { return _carMakerType; }
            set { _carMakerType = value; }
        }
        /// <summary>
        /// 产权证号
        /// </summary>
        [DataMember]
        public string certificateId
        {
            get { return _certificateId; }
            set { _certificateId = value; }
        }

    }

    /// <summary>
    /// 白名单车单元
    /// </summary>
    [DataContract]
    public class whiteCarList
    {
        /// <summary>
        /// This class carries the owner fields custCode and propertyCode, visit data in visitor and
        /// visitTypeId, and a validity window, along with the shared vehicle members.
        /// </summary>
        private string _CarNo;
        private string _custCode;
        private string _propertyCode;
        private string _whiteDescription;//名单描述
        private string _visitor;//被访者
        private int _visitTypeId;
        /// <summary>
        /// isFree is an int rather than a bool, so it is written as a number and defaults to 0 when
        /// not set.
        /// </summary>
        private int _isFree;//免费标志
        /// <summary>
        /// startTime and endTime are longs that are only stored; nothing here checks that endTime
        /// comes after startTime.
        /// </summary>
        private long _startTime;//开始日期
        private long _endTime;//结束日期
        private int _carType;//词条ID
        private int _carNoColor;//词条ID
        private int _carColor;//词条ID
        private int _carMaker;//词条ID    
        private string _carMakerType;
        private string _certificateId;

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string carNo
        {
            get { return _CarNo; }
            set { _CarNo = value; }
        }
        /// <summary>
        /// 雇主代码
        /// </summary>
        [DataMember]
        public string custCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }
        /// <summary>
        /// 物业公司编号
        /// </summary>
        [DataMember]
        public string propertyCode
        {
            get { return _propertyCode; }
            set { _propertyCode = value; }
        }
        /// <summary>
        /// 名单描述
        /// </summary>
        [DataMember]
        public string whiteDescription
        {
            get { return _whiteDescription; }
            set { _whiteDescription = value; }
        }
        /// <summary>
        /// 被访者
        /// </summary>
        [DataMember]
        public string visitor
        {
            get { return _visitor; }
            set { _visitor = value; }
        }
        /// <summary>
        /// 访问类型
        /// </summary>
        [DataMember]
        public int visitTypeId
        {
            // visitTypeId is an int, unlike the string type ids in the monthly and stored-value
            // classes, so it is written as a JSON number.
            get { return _visitTypeId; }
            set { _visitTypeId = value; }
        }

        /// <summary>
        /// 免费标志
        /// </summary>
        [DataMember]
        public int isFree
        {
            get { return _isFree; }
            set { _isFree = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// 车类型
        /// </summary>
        [DataMember]
        public int carType
        {
            get { return _carType; }
            set { _carType = value; }
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public int carNoColor
        {
            get { return _carNoColor; }
            set { _carNoColor = value; }
        }
        /// <summary>
        /// 车身颜色
        /// </summary>
        [DataMember]
        public int carColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }
        /// <summary>
        /// 制造商
        /// </summary>
        [DataMember]
        public int carMaker
        {
            get { return _carMaker; }
            set { _carMaker = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        [DataMember]
        public string carMakerType
        {
            get { return _carMakerType; }
            set { _carMakerType = value; }
        }
        /// <summary>
        /// 产权证号
        /// </summary>
        [DataMember]
        public string certificateId
        {
            // Alphabetical ordering ends this class with whiteDescription; certificateId follows
            // the car* members.
            get { return _certificateId; }
            set { _certificateId = value; }
        }
    }
    /// <summary>
    /// 黑名单车辆单元
    /// </summary>
    [DataContract]
    public class blackCarList
    {
        /// <summary>
        /// Unlike the other three classes, this one has no custCode, propertyCode or validity
        /// times; an entry holds a plate, a description, an entry flag and the shared vehicle
        /// members.
        /// </summary>
        private string _CarNo;
        private string _blackDescription;//备注
        /// <summary>
        /// isAllowEnter is an int flag written as a number, and an entry that never sets it sends
        /// 0.
        /// </summary>
        private int _isAllowEnter;//是否允许进入
        private int _carType;//词条ID
        private int _carNoColor;//词条ID
        private int _carColor;//词条ID
        private int _carMaker;//词条ID    
        private string _carMakerType;
        private string _certificateId;

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string carNo
        {
            get { return _CarNo; }
            set { _CarNo = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string blackDescription
        {
            get { return _blackDescription; }
            set { _blackDescription = value; }
        }
        /// <summary>
        /// 是否允许进入
        /// </summary>
        [DataMember]
        public int isAllowEnter
        {
            get { return _isAllowEnter; }
            set { _isAllowEnter = value; }
        }
        /// <summary>
        /// 车类型
        /// </summary>
        [DataMember]
        public int carType
        {
            get { return _carType; }
            set { _carType = value; }
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public int carNoColor
        {
            get { return _carNoColor; }
            set { _carNoColor = value; }
        }
        /// <summary>
        /// 车身颜色
        /// </summary>
        [DataMember]
        public int carColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }
        /// <summary>
        /// 制造商
        /// </summary>
        [DataMember]
        public int carMaker
        {
            get { return _carMaker; }
            set { _carMaker = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        [DataMember]
        public string carMakerType
        {
            get { return _carMakerType; }
            set { _carMakerType = value; }
        }
        /// <summary>
        /// 产权证号
        /// </summary>
        [DataMember]
        public string certificateId
        {
            // Wire order here is blackDescription, then carColor, carMaker, carMakerType, carNo,
            // carNoColor, carType, certificateId, and isAllowEnter last.
            get { return _certificateId; }
            set { _certificateId = value; }
        }
    }
}
