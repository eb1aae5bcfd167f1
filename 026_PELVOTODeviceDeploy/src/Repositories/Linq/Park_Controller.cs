/*
 * Maps one row of the Park_Controller table to an object through LINQ to SQL attribute mapping,
 * with one property per column and DeviceID as the sole key. When rows are read, a DataContext
 * builds instances and fills each property through its setter. On SubmitChanges it reads the
 * getters back to write inserts and updates. The properties only store and return a private field,
 * so the class holds no rules of its own. Ranges, defaults and links between columns come from the
 * database schema or from calling code. Most value columns are nullable, so a database NULL
 * survives the round trip; a few are not, and those need a value in every row.
 */
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// With no Name given, the mapped table name is the class name, so renaming the class points
    /// the mapping at a different table. No association members are declared, so rows that
    /// ShareControllerNo or the area columns refer to are never loaded with a controller; they must
    /// be queried or joined separately. The class does not implement INotifyPropertyChanging, so a
    /// DataContext keeps a copy of each loaded object's original values and compares against it at
    /// SubmitChanges to find what changed.
    /// </summary>
    [Table]
    public class Park_Controller
    {
        /// <summary>
        /// Each backing field starts at its type default: null for strings and nullable members,
        /// and 0 or false for the plain value types. A freshly constructed object inserted
        /// unchanged therefore writes NULL into its nullable columns. Setters store whatever they
        /// receive, without checks or change notification.
        /// </summary>
        string controllerNo;

        /// <summary>
        /// A Column attribute with no Name binds to the database column spelled like the property.
        /// Renaming a property here therefore also changes the column it reads and writes; add a
        /// Name to keep the old column. Non-key columns keep the default update check, so an UPDATE
        /// also compares their original values in its WHERE clause. If another writer changed the
        /// row first, SubmitChanges raises ChangeConflictException.
        /// </summary>
        [Column]
        public string ControllerNo
        {
            get
            {
                return this.controllerNo;
            }
            set
            {
                this.controllerNo = value;
            }
        }

        string workStationNo;

        [Column]
        public string WorkStationNo
        {
            get
            {
                return this.workStationNo;
            }
            set
            {
                this.workStationNo = value;
            }
        }

        string fullName;

        [Column]
        public string FullName
        {
            get
            {
                return this.fullName;
            }
            set
            {
                this.fullName = value;
            }
        }

        /// <summary>
        /// Defaults to 0, so every object whose DeviceID is never assigned carries key 0, and two
        /// such objects share the same key.
        /// </summary>
        short deviceID;

        /// <summary>
        /// This is the only key column. The DataContext identity cache keys objects by it, so
        /// reading the same DeviceID twice in one context yields the same instance, and updates and
        /// deletes locate the row by it. It is not marked IsDbGenerated, so the caller must assign
        /// a value before InsertOnSubmit. Changing it on an object the context already tracks is
        /// refused at SubmitChanges, because LINQ to SQL does not let an identity member change.
        /// The short type limits ids to -32768..32767.
        /// </summary>
        [Column(IsPrimaryKey=true)]
        public short DeviceID
        {
            get
            {
                return this.deviceID;
            }
            set
            {
                this.deviceID = value;
            }
        }

        /// <summary>
        /// This is int? rather than the short? used by most numeric columns here, so it accepts
        /// values beyond 32767.
        /// </summary>
        int? cardDeviceType;

        [Column]
        public int? CardDeviceType
        {
            get
            {
                return this.cardDeviceType;
            }
            set
            {
                this.cardDeviceType = value;
            }
        }

        /// <summary>
        /// Nullable value columns all follow one pattern. A database NULL arrives as a value with
        /// HasValue false, and assigning null writes NULL back. Reading .Value without first
        /// checking HasValue throws InvalidOperationException on a NULL row.
        /// </summary>
        short? commType;

        [Column]
        public short? CommType
        {
            get
            {
                return this.commType;
            }
            set
            {
                this.commType = value;
            }
        }

        string channel;

        [Column]
        public string Channel
        {
            get
            {
                return this.channel;
            }
            set
            {
                this.channel = value;
            }
        }

        /// <summary>
        /// Like the other short? columns, any value must fit -32768..32767. An int cast to short in
        /// an unchecked context wraps before it reaches the database: (short)40000 becomes 40000 -
        /// 65536 = -25536.
        /// </summary>
        short? address;

        [Column]
        public short? Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        short? ctrlGroupID;

        [Column]
        public short? CtrlGroupID
        {
            get
            {
                return this.ctrlGroupID;
            }
            set
            {
                this.ctrlGroupID = value;
            }
        }

        short? location;

        [Column]
        public short? Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        short? inOutFlag;

        [Column]
        public short? InOutFlag
        {
            get
            {
                return this.inOutFlag;
            }
            set
            {
                this.inOutFlag = value;
            }
        }

        /// <summary>
        /// InAreaNo1..3 and OutAreaNo1..3 are three fixed in/out string pairs rather than a
        /// collection, so a fourth pair needs a new column and property. Nothing here requires a
        /// pair to be filled together or in order, so slot 2 may hold a value while slot 1 is null.
        /// </summary>
        string inAreaNo1;

        [Column]
        public string InAreaNo1
        {
            get
            {
                return this.inAreaNo1;
            }
            set
            {
                this.inAreaNo1 = value;
            }
        }

        string outAreaNo1;

        [Column]
        public string OutAreaNo1
        {
            get
            {
                return this.outAreaNo1;
            }
            set
            {
                this.outAreaNo1 = value;
            }
        }

        string inAreaNo2;

        [Column]
        public string InAreaNo2
        {
            get
            {
                return this.inAreaNo2;
            }
            set
            {
                this.inAreaNo2 = value;
            }
        }

        string outAreaNo2;

        [Column]
        public string OutAreaNo2
        {
            get
            {
                return this.outAreaNo2;
            }
            set
            {
                this.outAreaNo2 = value;
            }
        }

        string inAreaNo3;

        [Column]
        public string InAreaNo3
        {
            get
            {
                return this.inAreaNo3;
            }
            set
            {
                this.inAreaNo3 = value;
            }
        }

        string outAreaNo3;

        [Column]
        public string OutAreaNo3
        {
            get
            {
                return this.outAreaNo3;
            }
            set
            {
                this.outAreaNo3 = value;
            }
        }

        /// <summary>
        /// Nullable flags such as this one are three-state. A test written as IsSubParking == true
        /// treats null as false, while IsSubParking != false treats null as true. The form chosen
        /// therefore decides how rows holding NULL behave; GetValueOrDefault() also maps null to
        /// false.
        /// </summary>
        bool? isSubParking;

        [Column]
        public bool? IsSubParking
        {
            get
            {
                return this.isSubParking;
            }
            set
            {
                this.isSubParking = value;
            }
        }

        bool? isCharge;

        [Column]
        public bool? IsCharge
        {
            get
            {
                return this.isCharge;
            }
            set
            {
                this.isCharge = value;
            }
        }

        bool? isCounter;

        [Column]
        public bool? IsCounter
        {
            get
            {
                return this.isCounter;
            }
            set
            {
                this.isCounter = value;
            }
        }

        bool? hasImage;

        [Column]
        public bool? HasImage
        {
            get
            {
                return this.hasImage;
            }
            set
            {
                this.hasImage = value;
            }
        }

        bool? hasCardDevice;

        [Column]
        public bool? HasCardDevice
        {
            get
            {
                return this.hasCardDevice;
            }
            set
            {
                this.hasCardDevice = value;
            }
        }

        bool? checkCard;

        [Column]
        public bool? CheckCard
        {
            get
            {
                return this.checkCard;
            }
            set
            {
                this.checkCard = value;
            }
        }

        bool? mcPhotoPerson;

        [Column]
        public bool? MCPhotoPerson
        {
            get
            {
                return this.mcPhotoPerson;
            }
            set
            {
                this.mcPhotoPerson = value;
            }
        }

        bool? mcPhotoCar;

        [Column]
        public bool? MCPhotoCar
        {
            get
            {
                return this.mcPhotoCar;
            }
            set
            {
                this.mcPhotoCar = value;
            }
        }

        int? cardCount;

        [Column]
        public int? CardCount
        {
            get
            {
                return this.cardCount;
            }
            set
            {
                this.cardCount = value;
            }
        }

        short? controlType;

        [Column]
        public short? ControlType
        {
            get
            {
                return this.controlType;
            }
            set
            {
                this.controlType = value;
            }
        }

        /// <summary>
        /// CtrlDevice, LEDNo and BaudRate repeat in four numbered slots, one column each. The class
        /// does not tie a slot's three values together, so clearing CtrlDevice2 leaves LEDNo2 and
        /// BaudRate2 as they were unless the caller clears them too.
        /// </summary>
        short? ctrlDevice1;

        [Column]
        public short? CtrlDevice1
        {
            get
            {
                return this.ctrlDevice1;
            }
            set
            {
                this.ctrlDevice1 = value;
            }
        }

        string ledNo1;

        [Column]
        public string LEDNo1
        {
            get
            {
                return this.ledNo1;
            }
            set
            {
                this.ledNo1 = value;
            }
        }

        short? baudRate1;

        [Column]
        public short? BaudRate1
        {
            get
            {
                return this.baudRate1;
            }
            set
            {
                this.baudRate1 = value;
            }
        }

        short? ctrlDevice2;

        [Column]
        public short? CtrlDevice2
        {
            get
            {
                return this.ctrlDevice2;
            }
            set
            {
                this.ctrlDevice2 = value;
            }
        }

        string ledNo2;

        [Column]
        public string LEDNo2
        {
            get
            {
                return this.ledNo2;
            }
            set
            {
                this.ledNo2 = value;
            }
        }

        short? baudRate2;

        [Column]
        public short? BaudRate2
        {
            get
            {
                return this.baudRate2;
            }
            set
            {
                this.baudRate2 = value;
            }
        }

        short? ctrlDevice3;

        [Column]
        public short? CtrlDevice3
        {
            get
            {
                return this.ctrlDevice3;
            }
            set
            {
                this.ctrlDevice3 = value;
            }
        }

        string ledNo3;

        [Column]
        public string LEDNo3
        {
            get
            {
                return this.ledNo3;
            }
            set
            {
                this.ledNo3 = value;
            }
        }

        short? baudRate3;

        [Column]
        public short? BaudRate3
        {
            get
            {
                return this.baudRate3;
            }
            set
            {
                this.baudRate3 = value;
            }
        }

        short? ctrlDevice4;

        [Column]
        public short? CtrlDevice4
        {
            get
            {
                return this.ctrlDevice4;
            }
            set
            {
                this.ctrlDevice4 = value;
            }
        }

        string ledNo4;

        [Column]
        public string LEDNo4
        {
            get
            {
                return this.ledNo4;
            }
            set
            {
                this.ledNo4 = value;
            }
        }

        short? baudRate4;

        [Column]
        public short? BaudRate4
        {
            get
            {
                return this.baudRate4;
            }
            set
            {
                this.baudRate4 = value;
            }
        }

        int? posNum;

        [Column]
        public int? POSNum
        {
            get
            {
                return this.posNum;
            }
            set
            {
                this.posNum = value;
            }
        }

        string barCodeHead;

        [Column]
        public string BarCodeHead
        {
            get
            {
                return this.barCodeHead;
            }
            set
            {
                this.barCodeHead = value;
            }
        }

        string remark;

        [Column]
        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                this.remark = value;
            }
        }

        /// <summary>
        /// COperID/CDateTime and LMOperID/LMDateTime are plain columns that nothing in this class
        /// fills. Callers must assign them before an insert or update. None is marked IsVersion, so
        /// LINQ to SQL does not use LMDateTime to detect concurrent edits; it compares the original
        /// values of the checked columns instead.
        /// </summary>
        short? cOperID;

        [Column]
        public short? COperID
        {
            get
            {
                return this.cOperID;
            }
            set
            {
                this.cOperID = value;
            }
        }

        DateTime? cDateTime;

        /// <summary>
        /// System.Nullable&lt;DateTime&gt; is the same type as the DateTime? used for the field, so
        /// the spelling changes nothing in the mapping.
        /// </summary>
        [Column]
        public System.Nullable<DateTime> CDateTime
        {
            get
            {
                return this.cDateTime;
            }
            set
            {
                this.cDateTime = value;
            }
        }

        short? lmOperID;

        [Column]
        public short? LMOperID
        {
            get
            {
                return this.lmOperID;
            }
            set
            {
                this.lmOperID = value;
            }
        }

        DateTime? lmDateTime;

        [Column]
        public System.Nullable<DateTime> LMDateTime
        {
            get
            {
                return this.lmDateTime;
            }
            set
            {
                this.lmDateTime = value;
            }
        }

        short? ctrlVideoGroup;

        [Column]
        public short? CtrlVideoGroup
        {
            get
            {
                return this.ctrlVideoGroup;
            }
            set
            {
                this.ctrlVideoGroup = value;
            }
        }

        short? ctrlCounterType;

        [Column]
        public short? CtrlCounterType
        {
            get
            {
                return this.ctrlCounterType;
            }
            set
            {
                this.ctrlCounterType = value;
            }
        }

        /// <summary>
        /// IOFlag is a separate column from InOutFlag above and CtrlIOType below, and setting one
        /// changes neither of the others.
        /// </summary>
        short? ioFlag;

        [Column]
        public short? IOFlag
        {
            get
            {
                return this.ioFlag;
            }
            set
            {
                this.ioFlag = value;
            }
        }

        /// <summary>
        /// The string area numbers (InAreaNo, OutAreaNo, BelongAreaNo) and the short? area ids
        /// further down (InAreaID, OutAreaID, BelongAreaID) are independent columns. No code here
        /// keeps a number and its id in agreement, so a caller that changes one must update the
        /// other itself.
        /// </summary>
        string inAreaNo;

        [Column]
        public string InAreaNo
        {
            get
            {
                return this.inAreaNo;
            }
            set
            {
                this.inAreaNo = value;
            }
        }

        string outAreaNo;

        [Column]
        public string OutAreaNo
        {
            get
            {
                return this.outAreaNo;
            }
            set
            {
                this.outAreaNo = value;
            }
        }

        string belongAreaNo;

        [Column]
        public string BelongAreaNo
        {
            get
            {
                return this.belongAreaNo;
            }
            set
            {
                this.belongAreaNo = value;
            }
        }

        bool? isParallel;

        [Column]
        public bool? IsParallel
        {
            get
            {
                return this.isParallel;
            }
            set
            {
                this.isParallel = value;
            }
        }

        short? ctrlIOType;

        [Column]
        public short? CtrlIOType
        {
            get
            {
                return this.ctrlIOType;
            }
            set
            {
                this.ctrlIOType = value;
            }
        }

        short? inAreaID;

        [Column]
        public short? InAreaID
        {
            get
            {
                return this.inAreaID;
            }
            set
            {
                this.inAreaID = value;
            }
        }

        short? outAreaID;

        [Column]
        public short? OutAreaID
        {
            get
            {
                return this.outAreaID;
            }
            set
            {
                this.outAreaID = value;
            }
        }

        short? belongAreaID;

        [Column]
        public short? BelongAreaID
        {
            get
            {
                return this.belongAreaID;
            }
            set
            {
                this.belongAreaID = value;
            }
        }

        short? monthConfirm;

        [Column]
        public short? MonthConfirm
        {
            get
            {
                return this.monthConfirm;
            }
            set
            {
                this.monthConfirm = value;
            }
        }

        bool? hourConfirm;

        [Column]
        public bool? HourConfirm
        {
            get
            {
                return this.hourConfirm;
            }
            set
            {
                this.hourConfirm = value;
            }
        }

        bool? inputPlate;

        [Column]
        public bool? InputPlate
        {
            get
            {
                return this.inputPlate;
            }
            set
            {
                this.inputPlate = value;
            }
        }

        bool? monthPsw;

        [Column]
        public bool? MonthPsw
        {
            get
            {
                return this.monthPsw;
            }
            set
            {
                this.monthPsw = value;
            }
        }

        /// <summary>
        /// ToAreaID and FromAreaID are stored alongside InAreaID and OutAreaID with no link among
        /// the four, and each may be null on its own.
        /// </summary>
        short? toAreaID;

        [Column]
        public short? ToAreaID
        {
            get
            {
                return this.toAreaID;
            }
            set
            {
                this.toAreaID = value;
            }
        }

        short? fromAreaID;

        [Column]
        public short? FromAreaID
        {
            get
            {
                return this.fromAreaID;
            }
            set
            {
                this.fromAreaID = value;
            }
        }

        bool? mcInputPlate;

        [Column]
        public bool? MCInputPlate
        {
            get
            {
                return this.mcInputPlate;
            }
            set
            {
                this.mcInputPlate = value;
            }
        }

        short? captureMode;

        [Column]
        public short? CaptureMode
        {
            get
            {
                return this.captureMode;
            }
            set
            {
                this.captureMode = value;
            }
        }

        bool? isQuickPass;

        [Column]
        public bool? IsQuickPass
        {
            get
            {
                return this.isQuickPass;
            }
            set
            {
                this.isQuickPass = value;
            }
        }

        /// <summary>
        /// DisplayAddr, Address and LocalAddr are three distinct short? columns, and assigning one
        /// does not copy into the others.
        /// </summary>
        short? displayAddr;

        [Column]
        public short? DisplayAddr
        {
            get
            {
                return this.displayAddr;
            }
            set
            {
                this.displayAddr = value;
            }
        }

        string ledInfo;

        [Column]
        public string LEDInfo
        {
            get
            {
                return this.ledInfo;
            }
            set
            {
                this.ledInfo = value;
            }
        }

        bool? hourOnController;

        [Column]
        public bool? HourOnController
        {
            get
            {
                return this.hourOnController;
            }
            set
            {
                this.hourOnController = value;
            }
        }

        bool? monthNeedPsw;

        [Column]
        public bool? MonthNeedPsw
        {
            get
            {
                return this.monthNeedPsw;
            }
            set
            {
                this.monthNeedPsw = value;
            }
        }

        bool? pDetect;

        [Column]
        public bool? PDetect
        {
            get
            {
                return this.pDetect;
            }
            set
            {
                this.pDetect = value;
            }
        }

        bool? continueRead;

        [Column]
        public bool? ContinueRead
        {
            get
            {
                return this.continueRead;
            }
            set
            {
                this.continueRead = value;
            }
        }

        short? readerType;

        [Column]
        public short? ReaderType
        {
            get
            {
                return this.readerType;
            }
            set
            {
                this.readerType = value;
            }
        }

        bool? basementCharge;

        [Column]
        public bool? BasementCharge
        {
            get
            {
                return this.basementCharge;
            }
            set
            {
                this.basementCharge = value;
            }
        }

        short? localAddr;

        [Column]
        public short? LocalAddr
        {
            get
            {
                return this.localAddr;
            }
            set
            {
                this.localAddr = value;
            }
        }

        short? displaySeqNo;

        [Column]
        public short? DisplaySeqNo
        {
            get
            {
                return this.displaySeqNo;
            }
            set
            {
                this.displaySeqNo = value;
            }
        }

        bool? monthInCompareDB;

        [Column]
        public bool? MonthInCompareDB
        {
            get
            {
                return this.monthInCompareDB;
            }
            set
            {
                this.monthInCompareDB = value;
            }
        }

        bool? monthOutCompareDB;

        [Column]
        public bool? MonthOutCompareDB
        {
            get
            {
                return this.monthOutCompareDB;
            }
            set
            {
                this.monthOutCompareDB = value;
            }
        }

        bool? monthOutCompareIn;

        [Column]
        public bool? MonthOutCompareIn
        {
            get
            {
                return this.monthOutCompareIn;
            }
            set
            {
                this.monthOutCompareIn = value;
            }
        }

        bool? hourOutCompareIn;

        [Column]
        public bool? HourOutCompareIn
        {
            get
            {
                return this.hourOutCompareIn;
            }
            set
            {
                this.hourOutCompareIn = value;
            }
        }

        bool? notAllowedInNoMessage;

        [Column]
        public bool? NotAllowedInNoMessage
        {
            get
            {
                return this.notAllowedInNoMessage;
            }
            set
            {
                this.notAllowedInNoMessage = value;
            }
        }

        bool? needEditPlate;

        [Column]
        public bool? NeedEditPlate
        {
            get
            {
                return this.needEditPlate;
            }
            set
            {
                this.needEditPlate = value;
            }
        }

        bool? unmanned;

        [Column]
        public bool? Unmanned
        {
            get
            {
                return this.unmanned;
            }
            set
            {
                this.unmanned = value;
            }
        }

        bool? unmannedScanOut;

        [Column]
        public bool? UnmannedScanOut
        {
            get
            {
                return this.unmannedScanOut;
            }
            set
            {
                this.unmannedScanOut = value;
            }
        }

        bool? unmannedFastOut;

        [Column]
        public bool? UnmannedFastOut
        {
            get
            {
                return this.unmannedFastOut;
            }
            set
            {
                this.unmannedFastOut = value;
            }
        }

        /// <summary>
        /// QRpay, QRpayCom and QRpayBaudrate are independent columns. The flag does not require the
        /// other two, and a row may hold a port and rate while QRpay is null or false.
        /// QRpayBaudrate is int?, unlike the short? BaudRate1..4, so it can hold values above 32767
        /// such as 115200.
        /// </summary>
        bool? qrPay;

        [Column]
        public bool? QRpay
        {
            get
            {
                return this.qrPay;
            }
            set
            {
                this.qrPay = value;
            }
        }

        short? qrPayCom;

        [Column]
        public short? QRpayCom
        {
            get
            {
                return this.qrPayCom;
            }
            set
            {
                this.qrPayCom = value;
            }
        }

        int? qrPayBaudrate;

        [Column]
        public int? QRpayBaudrate
        {
            get
            {
                return this.qrPayBaudrate;
            }
            set
            {
                this.qrPayBaudrate = value;
            }
        }

        /// <summary>
        /// Holds another controller's number as plain text. With no association mapped, loading
        /// this row never loads that controller, and nothing here checks that such a controller
        /// exists.
        /// </summary>
        string shareControllerNo;

        [Column]
        public string ShareControllerNo
        {
            get
            {
                return this.shareControllerNo;
            }
            set
            {
                this.shareControllerNo = value;
            }
        }

        int? visitorChargeId;

        [Column]
        public int? VisitorChargeId
        {
            get
            {
                return this.visitorChargeId;
            }
            set
            {
                this.visitorChargeId = value;
            }
        }

        int? chargeId;

        [Column]
        public int? ChargeId
        {
            get
            {
                return this.chargeId;
            }
            set
            {
                this.chargeId = value;
            }
        }

        /// <summary>
        /// A NULL here reads back with HasValue false, not as 0, so code that treats the two alike
        /// must use GetValueOrDefault() or test HasValue explicitly.
        /// </summary>
        int? downloadStatus;

        [Column]
        public int? DownloadStatus
        {
            get
            {
                return this.downloadStatus;
            }
            set
            {
                this.downloadStatus = value;
            }
        }

        bool? monthIteration;

        [Column]
        public bool? MonthIteration
        {
            get
            {
                return this.monthIteration;
            }
            set
            {
                this.monthIteration = value;
            }
        }

        bool? onlyJS;

        [Column]
        public bool? OnlyJS
        {
            get
            {
                return this.onlyJS;
            }
            set
            {
                this.onlyJS = value;
            }
        }

        bool? secondDg;

        [Column]
        public bool? SecondDg
        {
            get
            {
                return this.secondDg;
            }
            set
            {
                this.secondDg = value;
            }
        }

        bool? autoClose;

        [Column]
        public bool? AutoClose
        {
            get
            {
                return this.autoClose;
            }
            set
            {
                this.autoClose = value;
            }
        }

        bool? inGreenOnly;

        [Column]
        public bool? InGreenOnly
        {
            get
            {
                return this.inGreenOnly;
            }
            set
            {
                this.inGreenOnly = value;
            }
        }

        /// <summary>
        /// As with the other string columns, no DbType or length is declared, so any size limit is
        /// enforced only by the database column when SubmitChanges sends the value.
        /// </summary>
        string licensePlateBegin;

        [Column]
        public string LicensePlateBegin
        {
            get
            {
                return this.licensePlateBegin;
            }
            set
            {
                this.licensePlateBegin = value;
            }
        }

        /// <summary>
        /// Stored apart from the AutoClose flag. The class neither requires a time when the flag is
        /// true nor clears it when the flag is false.
        /// </summary>
        int? autoCloseTime;

        [Column]
        public int? AutoCloseTime
        {
            get
            {
                return this.autoCloseTime;
            }
            set
            {
                this.autoCloseTime = value;
            }
        }

        short? soundType;

        [Column]
        public short? SoundType
        {
            get
            {
                return this.soundType;
            }
            set
            {
                this.soundType = value;
            }
        }

        bool? suspend;

        [Column]
        public bool? Suspend
        {
            get
            {
                return this.suspend;
            }
            set
            {
                this.suspend = value;
            }
        }

        bool? booking;

        [Column]
        public bool? Booking
        {
            get
            {
                return this.booking;
            }
            set
            {
                this.booking = value;
            }
        }

        bool? reversibleLanes;

        [Column]
        public bool? ReversibleLanes
        {
            get
            {
                return this.reversibleLanes;
            }
            set
            {
                this.reversibleLanes = value;
            }
        }

        bool? linkGate;

        [Column]
        public bool? LinkGate
        {
            get
            {
                return this.linkGate;
            }
            set
            {
                this.linkGate = value;
            }
        }

        short? gateAddress;

        [Column]
        public short? GateAddress
        {
            get
            {
                return this.gateAddress;
            }
            set
            {
                this.gateAddress = value;
            }
        }

        bool? infrared;

        [Column]
        public bool? Infrared
        {
            get
            {
                return this.infrared;
            }
            set
            {
                this.infrared = value;
            }
        }

        bool? inductionStop;

        [Column]
        public bool? InductionStop
        {
            get
            {
                return this.inductionStop;
            }
            set
            {
                this.inductionStop = value;
            }
        }

        bool? remembrance;

        [Column]
        public bool? Remembrance
        {
            get
            {
                return this.remembrance;
            }
            set
            {
                this.remembrance = value;
            }
        }

        bool? keepShort;

        [Column]
        public bool? KeepShort
        {
            get
            {
                return this.keepShort;
            }
            set
            {
                this.keepShort = value;
            }
        }

        bool? upload;

        [Column]
        public bool? Upload
        {
            get
            {
                return this.upload;
            }
            set
            {
                this.upload = value;
            }
        }

        short? gateLinkType;

        [Column]
        public short? GateLinkType
        {
            get
            {
                return this.gateLinkType;
            }
            set
            {
                this.gateLinkType = value;
            }
        }

        /// <summary>
        /// GateIP is free text, so no address format is checked on assignment. It is independent of
        /// LinkGate, GateAddress and GateLinkType, and any of them may be set without the rest.
        /// </summary>
        string gateIP;

        [Column]
        public string GateIP
        {
            get
            {
                return this.gateIP;
            }
            set
            {
                this.gateIP = value;
            }
        }

        string color;

        [Column]
        public string Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        bool? rechargeChannel;

        [Column]
        public bool? RechargeChannel
        {
            get
            {
                return this.rechargeChannel;
            }
            set
            {
                this.rechargeChannel = value;
            }
        }

        /// <summary>
        /// Of the ETC group (ETCUse, ETCIp, ETCPort, ETCPayType), only ETCPort is a non-nullable
        /// type. The other three may be null in any combination, regardless of whether ETCUse is
        /// true.
        /// </summary>
        bool? etcUse;

        [Column]
        public bool? ETCUse
        {
            get
            {
                return this.etcUse;
            }
            set
            {
                this.etcUse = value;
            }
        }

        string etcIp;

        [Column]
        public string ETCIp
        {
            get
            {
                return this.etcIp;
            }
            set
            {
                this.etcIp = value;
            }
        }

        /// <summary>
        /// Unlike most columns, this is a plain int. A row whose ETCPort column is NULL cannot be
        /// loaded, because LINQ to SQL throws InvalidOperationException when it assigns NULL to a
        /// non-nullable member. A new object inserted without setting it writes 0. The int range
        /// holds the full TCP port range 0..65535.
        /// </summary>
        int etcPort;

        [Column]
        public int ETCPort
        {
            get
            {
                return this.etcPort;
            }
            set
            {
                this.etcPort = value;
            }
        }

        short? etcPayType;

        [Column]
        public short? ETCPayType
        {
            get
            {
                return this.etcPayType;
            }
            set
            {
                this.etcPayType = value;
            }
        }

        bool? tryOut;

        [Column]
        public bool? TryOut
        {
            get
            {
                return this.tryOut;
            }
            set
            {
                this.tryOut = value;
            }
        }

        bool? cmdOpen;

        [Column]
        public bool? CmdOpen
        {
            get
            {
                return this.cmdOpen;
            }
            set
            {
                this.cmdOpen = value;
            }
        }

        /// <summary>
        /// This is a plain bool, so the IsMonitored column must not be NULL in any row read through
        /// this class. A new object writes false unless the property is set. Unlike the bool?
        /// flags, it has no third state.
        /// </summary>
        bool isMonitored;

        [Column]
        public bool IsMonitored
        {
            get
            {
                return this.isMonitored;
            }
            set
            {
                this.isMonitored = value;
            }
        }

        /// <summary>
        /// This is a non-nullable decimal that defaults to 0. As with ETCPort, a NULL in this
        /// column stops the row from loading.
        /// </summary>
        decimal ctrlLat;

        /// <summary>
        /// decimal(10,6) allows 10 digits with 6 after the point, leaving four before it, so the
        /// column holds -9999.999999..9999.999999. A value such as 12.3456789 has seven fractional
        /// digits and cannot be kept exactly, and 12345.0 exceeds the four integer digits.
        /// DataContext.CreateDatabase uses this DbType when it creates the column.
        /// </summary>
        [Column(DbType="decimal(10,6)")]
        public decimal CtrlLat
        {
            get
            {
                return this.ctrlLat;
            }
            set
            {
                this.ctrlLat = value;
            }
        }

        /// <summary>
        /// Uses the same decimal(10,6) mapping and non-null rule as CtrlLat, so the same limits and
        /// example values apply. The two columns are separate, and neither is checked against the
        /// other.
        /// </summary>
        decimal ctrlLng;

        [Column(DbType="decimal(10,6)")]
        public decimal CtrlLng
        {
            get
            {
                return this.ctrlLng;
            }
            set
            {
                this.ctrlLng = value;
            }
        }

        string ctrlRoadName;

        [Column]
        public string CtrlRoadName
        {
            get
            {
                return this.ctrlRoadName;
            }
            set
            {
                this.ctrlRoadName = value;
            }
        }

        string installAddress;

        [Column]
        public string InstallAddress
        {
            get
            {
                return this.installAddress;
            }
            set
            {
                this.installAddress = value;
            }
        }

        int? direction;

        [Column]
        public int? Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        string picture;

        [Column]
        public string Picture
        {
            get
            {
                return this.picture;
            }
            set
            {
                this.picture = value;
            }
        }

        int? vehicleLaneType;

        [Column]
        public int? VehicleLaneType
        {
            get
            {
                return this.vehicleLaneType;
            }
            set
            {
                this.vehicleLaneType = value;
            }
        }

        /// <summary>
        /// UserRFIDReader, RFIDReaderIP and RFIDReaderPort are independent, and the flag does not
        /// require an address. RFIDReaderPort is int?, unlike ETCPort, so a missing port reads back
        /// as null instead of blocking the load.
        /// </summary>
        bool? userRFIDReader;

        [Column]
        public bool? UserRFIDReader
        {
            get
            {
                return this.userRFIDReader;
            }
            set
            {
                this.userRFIDReader = value;
            }
        }

        string rfidReaderIP;

        [Column]
        public string RFIDReaderIP
        {
            get
            {
                return this.rfidReaderIP;
            }
            set
            {
                this.rfidReaderIP = value;
            }
        }

        int? rfidReaderPort;

        [Column]
        public int? RFIDReaderPort
        {
            get
            {
                return this.rfidReaderPort;
            }
            set
            {
                this.rfidReaderPort = value;
            }
        }

        /// <summary>
        /// The FaceRecognition columns from here to FaceRecognitionNucleicTime belong together only
        /// by name. UseFaceRecognition does not gate the others in this class, and each may be null
        /// or filled on its own.
        /// </summary>
        bool? useFaceRecognition;

        [Column]
        public bool? UseFaceRecognition
        {
            get
            {
                return this.useFaceRecognition;
            }
            set
            {
                this.useFaceRecognition = value;
            }
        }

        bool? faceRecognitionNotInPositive;

        [Column]
        public bool? FaceRecognitionNotInPositive
        {
            get
            {
                return this.faceRecognitionNotInPositive;
            }
            set
            {
                this.faceRecognitionNotInPositive = value;
            }
        }

        bool? faceRecognitionCheckTemperature;

        [Column]
        public bool? FaceRecognitionCheckTemperature
        {
            get
            {
                return this.faceRecognitionCheckTemperature;
            }
            set
            {
                this.faceRecognitionCheckTemperature = value;
            }
        }

        bool? faceRecognitionUseNucleic;

        [Column]
        public bool? FaceRecognitionUseNucleic
        {
            get
            {
                return this.faceRecognitionUseNucleic;
            }
            set
            {
                this.faceRecognitionUseNucleic = value;
            }
        }

        string faceRecognitionHint;

        [Column]
        public string FaceRecognitionHint
        {
            get
            {
                return this.faceRecognitionHint;
            }
            set
            {
                this.faceRecognitionHint = value;
            }
        }

        string faceRecognitionIP;

        [Column]
        public string FaceRecognitionIP
        {
            get
            {
                return this.faceRecognitionIP;
            }
            set
            {
                this.faceRecognitionIP = value;
            }
        }

        int? faceRecognitionPort;

        [Column]
        public int? FaceRecognitionPort
        {
            get
            {
                return this.faceRecognitionPort;
            }
            set
            {
                this.faceRecognitionPort = value;
            }
        }

        string faceRecognitionSN;

        [Column]
        public string FaceRecognitionSN
        {
            get
            {
                return this.faceRecognitionSN;
            }
            set
            {
                this.faceRecognitionSN = value;
            }
        }

        string faceRecognitionUserName;

        [Column]
        public string FaceRecognitionUserName
        {
            get
            {
                return this.faceRecognitionUserName;
            }
            set
            {
                this.faceRecognitionUserName = value;
            }
        }

        string faceRecognitionPwd;

        [Column]
        public string FaceRecognitionPwd
        {
            get
            {
                return this.faceRecognitionPwd;
            }
            set
            {
                this.faceRecognitionPwd = value;
            }
        }

        string faceRecognitionNotInCode;

        [Column]
        public string FaceRecognitionNotInCode
        {
            get
            {
                return this.faceRecognitionNotInCode;
            }
            set
            {
                this.faceRecognitionNotInCode = value;
            }
        }

        /// <summary>
        /// No DbType is given, unlike CtrlLat and CtrlLng, so precision and scale come from the
        /// existing database column. CreateDatabase would choose its own default decimal type for
        /// this column.
        /// </summary>
        decimal? faceRecognitionTemperature;

        [Column]
        public decimal? FaceRecognitionTemperature
        {
            get
            {
                return this.faceRecognitionTemperature;
            }
            set
            {
                this.faceRecognitionTemperature = value;
            }
        }

        int? faceRecognitionNucleicTime;

        [Column]
        public int? FaceRecognitionNucleicTime
        {
            get
            {
                return this.faceRecognitionNucleicTime;
            }
            set
            {
                this.faceRecognitionNucleicTime = value;
            }
        }

        bool? thirdDg;

        [Column]
        public bool? ThirdDg
        {
            get
            {
                return this.thirdDg;
            }
            set
            {
                this.thirdDg = value;
            }
        }

        /// <summary>
        /// This is the last mapped column. Adding another means a private field plus a Column
        /// property named for the database column. That column must exist before rows are read,
        /// because a query returning Park_Controller objects selects each mapped column.
        /// </summary>
        bool? bookingConfirm;

        [Column]
        public bool? BookingConfirm
        {
            get
            {
                return this.bookingConfirm;
            }
            set
            {
                this.bookingConfirm = value;
            }
        }
    }
}
