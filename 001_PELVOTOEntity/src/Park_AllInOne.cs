/*
 * Holds one row of display-controller settings and builds it from untyped row data. Both the
 * IDataReader constructor and GetList first copy a row into a Hashtable keyed by column name, then
 * pass it to ConvertEntity, the one place where column names are mapped to fields. ConvertEntity
 * reads columns in two styles. The earlier fields are each wrapped in a try/catch that leaves the
 * field unchanged on any failure. The later ones are guarded by a DBNull check, written through
 * their properties, and have no exception handling. The public properties are plain pass-throughs
 * with no validation, so callers can also build or edit an instance by hand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Serializable lets the runtime serializer copy the whole instance; every field is a
    /// primitive, a string or a nullable int, so no member type needs its own marking.
    /// </summary>
    [Serializable]
    
    public class Park_AllInOne
    {
        #region 数据库字段名绑定

        #region Variables
        /// <summary>
        /// Fields in this first group are filled by try/catch blocks in ConvertEntity, so a missing
        /// or unconvertible column leaves them at their defaults of 0, false or null.
        /// </summary>
        private int _id;
        private string _controllerno;
        private int _ledaddress;
        private string _platedevip;
        private string _fixinfo1;
        private string _fixinfo2;
        private string _fixInfo3;
        private string _fixInfo4;
        private string _ControllerName;
        /// <summary>
        /// _useLCD, _lcdIP and _showTime are read twice by ConvertEntity: once in the try/catch
        /// group and again through their properties in the DBNull-checked group.
        /// </summary>
        private bool _useLCD;
        private string _lcdIP;
        private bool _showTime;
        private int _systemType;
        private int _lcdSize;  
        private bool _useCom1; //是否启用串口通讯模式
        private string _comName1; //使用的串口名
        private int _baudRate1;   //使用的波特率
        private bool _lcdSpeak;
        private int _payType;
        private string _upgradePath;
        private int _volume;
        private int _speechRate;
        private string _inOutMessage;
        private int _inOutFlag;


        #region Variables
        /// <summary>
        /// Every field from here to the end of the group is filled by the DBNull-checked block of
        /// ConvertEntity, which assigns through the matching property rather than the field.
        /// </summary>
        private string _lcdIp2;
        private bool _allInOne4;
        private bool _showParkingSpace;
        private bool _onlyShowTime1;
        private int _delaySecond;
        private string _frontStatic1;
        private string _frontAreaNo1;
        /// <summary>
        /// Nullable so a database NULL can be kept: ConvertEntity skips DBNull and leaves null, but
        /// a column absent from the hashtable yields a null lookup, which passes the DBNull check
        /// and Convert.ToInt32 turns into 0.
        /// </summary>
        private System.Nullable<int> _frontContent1;
        private System.Nullable<int> _displayType;
        private string _backStatic1;
        private string _backAreaNo1;
        private System.Nullable<int> _backContent1;
        private string _frontStatic2;
        private System.Nullable<int> _frontContent2;
        private string _backStatic2;

        private string _frontAreaNo2;

        private string _backAreaNo2;

        private System.Nullable<int> _backContent2;
        private string _tempcarHint1;
        private string _tempcarHint2;
        private string _monthcarHint1;
        private string _monthcarHint2;
        private bool _playPlateNo;
        private bool _oneCard;
        private bool _ledPlaySound;
        private bool _doubleColor;
        private int _allInOneTypeB;
        private bool _readIC;
        private string _vipCustomPlay;
        private string _vipCustomDisplay1;
        private string _vipCustomDisplay2;

        private bool _lcdCash;


        private bool _line3To2;

        private bool _lcdTypeB;


        private bool _lcdSenseCoil;

        private int _lcdSenseCoilDuration;
        private bool _cardNumHEX;
        private bool _antitone;

        private bool _lcdOpenGate;

        /// <summary>
        /// Color channels and size are stored as given, with nothing clamping them to 0-255 or any
        /// other range, and AllInOneFontColor16 is held separately, so changing one form does not
        /// update the other.
        /// </summary>
        private int _allInOneFontColorR;
        private int _allInOneFontColorG;
        private int _allInOneFontColorB;
        private int _allInOneFontSize;
        private string _allInOneFontColor16;
        #endregion

        #endregion
        #endregion


        #region 构造函数
        /// <summary>
        /// Leaves every field at its default (0, false, null), so callers can fill the properties
        /// directly.
        /// </summary>
        public Park_AllInOne()
        {

        }
        /// <summary>
        /// 构造函数-Hashtable 
        /// </summary>
        public Park_AllInOne(Hashtable dr)
        {
            // Keys must match the column names used in ConvertEntity exactly; a Hashtable with the
            // default comparer matches strings case-sensitively, so a key "controllerno" would not
            // match "ControllerNo".
            ConvertEntity(dr);
        }
        /// <summary>
        /// 构造函数-DataReader
        /// </summary>
        /// <param name="dr"></param>
        public Park_AllInOne(IDataReader dr)
        {
            // Copies only the reader's current row, so the caller must already have called Read
            // and be positioned on a row; the reader is neither advanced nor closed here.
            Hashtable dtab = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a repeated key, so a result set with
                // two columns of the same name fails here before ConvertEntity runs.
                dtab.Add(dr.GetName(i), dr[i]);
            }             
            // ConvertEntity runs only after every column is in the table; lookups of keys that are
            // not there return null rather than throwing.
            ConvertEntity(dtab);
        }
        /// <summary>
        /// 构造函数-从数据库中获取LIST
        /// </summary>
        public static IList<Park_AllInOne> GetList(DataTable dt)
        {
            // Returns an empty list for a table with no rows; each row gets its own Hashtable and
            // its own entity, so the entities share no state.
            IList<Park_AllInOne> li = new List<Park_AllInOne>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable dtab = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // DataTable does not allow two columns with the same name, so Add cannot meet
                    // a duplicate key here.
                    dtab.Add(dc.ColumnName, dt.Rows[j][dc.ColumnName]);

                }

                // Goes through the Hashtable constructor, so an exception from the DBNull-checked
                // block of ConvertEntity stops the whole list build.
                li.Add(new Park_AllInOne(dtab));

            }
            return li;

        }

        //类转换，把散列转成类数据
        public void ConvertEntity(Hashtable dr)
        {

            // Each try/catch swallows every exception and leaves the field as it was. For example,
            // a DBNull ID makes Convert.ToInt32 throw InvalidCastException, so _id keeps 0 on a
            // new instance, or its earlier value when ConvertEntity is called again on an existing
            // one.
            try
            {
                _id = Convert.ToInt32(dr["ID"]);
            }
            catch
            {
                 
            }
            try
            {
                // A direct cast: a missing key gives null, but DBNull or a non-string value such
                // as a number throws, the exception is swallowed, and the field keeps its old
                // value.
                _controllerno = (string)dr["ControllerNo"];
            }
            catch
            {
                 
            }
            try
            {
                _ledaddress = Convert.ToInt32(dr["LedAddress"]);
            }
            catch
            {
                 
            }

            try
            {
                _platedevip = (string)dr["PlateDevIp"];
            }
            catch
            {
                 
            }
            try
            {
                _fixinfo1 = (string)dr["FixInfo1"];
            }
            catch
            {
                 
            }
            try
            {
                _fixinfo2 = (string)dr["FixInfo2"];
            }
            catch
            {
                 
            }

            try
            {
                _fixInfo3 = (string)dr["FixInfo3"];
            }
            catch
            {
                 
            }
            try
            {
                _fixInfo4 = (string)dr["FixInfo4"];
            }
            catch
            {
                 
            }

            try
            {
                _ControllerName = (string)dr["ControllerName"];
            }
            catch
            {
                 
            }
            try
            {
                // Convert.ToBoolean accepts bool values, numbers (non-zero is true) and the
                // strings "True"/"False"; a missing key gives false, and DBNull throws and is
                // swallowed.
                _useLCD = Convert.ToBoolean(dr["UseLCD"]);
            }
            catch
            {
                 
            }
            try
            {
                _lcdIP = (string)dr["LCDIp"];
            }
            catch
            {
                 
            }
            try
            {
                _showTime = Convert.ToBoolean(dr["ShowTime"]);
            }
            catch
            {
                 
            }


            // From here on, columns are read without try/catch and skipped only when they hold
            // DBNull. A missing key returns null, which passes the check and becomes 0, false or
            // an empty string. A value that cannot be converted throws out of ConvertEntity and
            // out of the constructor that called it.
            if (dr["AllInOne4"] != DBNull.Value)
            {
                AllInOne4 = Convert.ToBoolean(dr["AllInOne4"]);
            }
            if (dr["ShowParkingSpace"] != DBNull.Value)
            {
                ShowParkingSpace = Convert.ToBoolean(dr["ShowParkingSpace"]);
            }

            if (dr["Line3To2"] != DBNull.Value)
            {
                Line3To2 = Convert.ToBoolean(dr["Line3To2"]);
            }


            if (dr["OnlyShowTime1"] != DBNull.Value)
            {
                OnlyShowTime1 = Convert.ToBoolean(dr["OnlyShowTime1"]);
            }
            if (dr["DelaySecond"] != DBNull.Value)
            {
                DelaySecond = Convert.ToInt32(dr["DelaySecond"]);
            }
            if (dr["FrontStatic1"] != DBNull.Value)
            {
                FrontStatic1 = Convert.ToString(dr["FrontStatic1"]);
            }

            if (dr["FrontAreaNo1"] != DBNull.Value)
            {
                FrontAreaNo1 = Convert.ToString(dr["FrontAreaNo1"]);
            }
            if (dr["FrontContent1"] != DBNull.Value)
            {
                // Example: a DBNull FrontContent1 leaves the property null, a stored 3 gives 3,
                // and an absent column gives 0, not null.
                FrontContent1 = Convert.ToInt32(dr["FrontContent1"]);
            }
            if (dr["DisplayType"] != DBNull.Value)
            {
                DisplayType = Convert.ToInt32(dr["DisplayType"]);
            }
            if (dr["BackStatic1"] != DBNull.Value)
            {
                BackStatic1 = Convert.ToString(dr["BackStatic1"]);
            }
            if (dr["BackAreaNo1"] != DBNull.Value)
            {
                BackAreaNo1 = Convert.ToString(dr["BackAreaNo1"]);
            }
            if (dr["BackContent1"] != DBNull.Value)
            {
                BackContent1 = Convert.ToInt32(dr["BackContent1"]);
            }

            if (dr["FrontStatic2"] != DBNull.Value)
            {
                FrontStatic2 = Convert.ToString(dr["FrontStatic2"]);
            }
            if (dr["FrontContent2"] != DBNull.Value)
            {
                FrontContent2 = Convert.ToInt32(dr["FrontContent2"]);
            }
            if (dr["BackStatic2"] != DBNull.Value)
            {
                BackStatic2 = Convert.ToString(dr["BackStatic2"]);
            }

            if (dr["FrontAreaNo2"] != DBNull.Value)
            {
                FrontAreaNo2 = Convert.ToString(dr["FrontAreaNo2"]);
            }

            if (dr["BackAreaNo2"] != DBNull.Value)
            {
                BackAreaNo2 = Convert.ToString(dr["BackAreaNo2"]);
            }
            if (dr["BackContent2"] != DBNull.Value)
            {
                BackContent2 = Convert.ToInt32(dr["BackContent2"]);
            }

            if (dr["TempcarHint1"] != DBNull.Value)
            {
                TempcarHint1 = Convert.ToString(dr["TempcarHint1"]);
            }
            if (dr["TempcarHint2"] != DBNull.Value)
            {
                TempcarHint2 = Convert.ToString(dr["TempcarHint2"]);
            }
            if (dr["MonthcarHint1"] != DBNull.Value)
            {
                MonthcarHint1 = Convert.ToString(dr["MonthcarHint1"]);
            }
            if (dr["MonthcarHint2"] != DBNull.Value)
            {
                MonthcarHint2 = Convert.ToString(dr["MonthcarHint2"]);
            }

            if (dr["PlayPlateNo"] != DBNull.Value)
            {
                PlayPlateNo = Convert.ToBoolean(dr["PlayPlateNo"]);
            }

            // UseLCD, LCDIp and ShowTime were already read in the try/catch group. When the value
            // is not DBNull, these later assignments are the ones that stand; when it is DBNull,
            // both reads leave the field unchanged.
            if (dr["UseLCD"] != DBNull.Value)
            {
                UseLCD = Convert.ToBoolean(dr["UseLCD"]);
            }
            if (dr["LCDIp"] != DBNull.Value)
            {
                LCDIp = Convert.ToString(dr["LCDIp"]);
            }
            if (dr["ShowTime"] != DBNull.Value)
            {
                ShowTime = Convert.ToBoolean(dr["ShowTime"]);
            }
            if (dr["OneCard"] != DBNull.Value)
            {
                OneCard = Convert.ToBoolean(dr["OneCard"]);
            }

            if (dr["LedPlaySound"] != DBNull.Value)
            {
                LedPlaySound = Convert.ToBoolean(dr["LedPlaySound"]);
            }

            if (dr["DoubleColor"] != DBNull.Value)
            {
                DoubleColor = Convert.ToBoolean(dr["DoubleColor"]);
            }

            if (dr["AllInOneTypeB"] != DBNull.Value)
            {
                AllInOneTypeB = Convert.ToInt32(dr["AllInOneTypeB"]);
            }
            if (dr["ReadIC"] != DBNull.Value)
            {
                ReadIC = Convert.ToBoolean(dr["ReadIC"]);
            }

            if (dr["VIPCustomPlay"] != DBNull.Value)
            {
                VIPCustomPlay = Convert.ToString(dr["VIPCustomPlay"]);
            }
            if (dr["VIPCustomDisplay1"] != DBNull.Value)
            {
                VIPCustomDisplay1 = Convert.ToString(dr["VIPCustomDisplay1"]);
            }
            if (dr["VIPCustomDisplay2"] != DBNull.Value)
            {
                VIPCustomDisplay2 = Convert.ToString(dr["VIPCustomDisplay2"]);
            }


            if (dr["LCDCash"] != DBNull.Value)
            {
                LCDCash = Convert.ToBoolean(dr["LCDCash"]);
            }

            if (dr["LCDOpenGate"] != DBNull.Value)
            {
                LCDOpenGate = Convert.ToBoolean(dr["LCDOpenGate"]);
            }


            if (dr["LCDTypeB"] != DBNull.Value)
            {
                LCDTypeB = Convert.ToBoolean(dr["LCDTypeB"]);
            }

             
            if (dr["LCDSenseCoil"] != DBNull.Value)
            {
                LCDSenseCoil = Convert.ToBoolean(dr["LCDSenseCoil"]);
            }
            if (dr["LCDSenseCoilDuration"] != DBNull.Value)
            {
                LCDSenseCoilDuration = Convert.ToInt32(dr["LCDSenseCoilDuration"]);
            }
            if (dr["CardNumHEX"] != DBNull.Value)
            {
                CardNumHEX = Convert.ToBoolean(dr["CardNumHEX"]);
            }
            if (dr["Antitone"] != DBNull.Value)
            {
                Antitone = Convert.ToBoolean(dr["Antitone"]);
            }

            // Read independently of LCDIp; nothing here copies one address into the other.
            if (dr["LCDIp2"] != DBNull.Value)
            {
                LCDIp2 = Convert.ToString(dr["LCDIp2"]);
            }


            // The three channels are read separately, so a row with only some of them non-null
            // sets just those channels and leaves the others at their current values.
            if (dr["AllInOneFontColorR"] != DBNull.Value)
            {
                AllInOneFontColorR = Convert.ToInt32(dr["AllInOneFontColorR"]);
            }
            if (dr["AllInOneFontColorG"] != DBNull.Value)
            {
                AllInOneFontColorG = Convert.ToInt32(dr["AllInOneFontColorG"]);
            }

            if (dr["AllInOneFontColorB"] != DBNull.Value)
            {
                AllInOneFontColorB = Convert.ToInt32(dr["AllInOneFontColorB"]);
            }
            if (dr["AllInOneFontSize"] != DBNull.Value)
            {
                AllInOneFontSize = Convert.ToInt32(dr["AllInOneFontSize"]);
            }
            if (dr["AllInOneFontColor16"] != DBNull.Value)
            {
                AllInOneFontColor16 = Convert.ToString(dr["AllInOneFontColor16"]);
            }



            // The remaining fields go back to the try/catch style, so these columns may be missing
            // or hold DBNull without stopping the load; because they come after the DBNull-checked
            // block, an exception thrown there skips them entirely.
            try
            {
                _systemType = Convert.ToInt32(dr["SystemType"]);
            }
            catch { }

            try
            {
                _lcdSize = Convert.ToInt32(dr["LCDSize"]);
            }
            catch
            {

            }
            try
            {
                _useCom1 = Convert.ToBoolean(dr["UseCom1"]);
            }
            catch
            {

            }

            try
            {
                // Unlike the other string reads, this calls ToString on the value. A missing key
                // gives null, and the resulting NullReferenceException is swallowed. DBNull
                // becomes an empty string rather than being skipped.
                _comName1 = dr["ComName1"].ToString();
            }
            catch
            {

            }

            try
            {
                // Convert.ToInt32 also parses numeric text, so a stored "9600" converts; text such
                // as "9600bps" throws, and the field keeps its previous value.
                _baudRate1 = Convert.ToInt32(dr["BaudRate1"]);
            }
            catch
            {

            }


            try
            {
                _lcdSpeak = Convert.ToBoolean(dr["LCDSpeak"]);
            }
            catch
            {

            }

            try
            {
                _payType = Convert.ToInt32(dr["PayType"]);
            }
            catch {
            }
            try
            {
                // Convert.ToString turns both DBNull and a missing key into an empty string, so
                // once this line runs _upgradePath is never null, unlike the cast-based string
                // fields.
                _upgradePath = Convert.ToString(dr["UpgradePath"]);
            }
            catch { }
            try
            {
                _volume = Convert.ToInt32(dr["Volume"]);
            }
            catch { }
            try
            {
                _speechRate = Convert.ToInt32(dr["SpeechRate"]);
            }
            catch { }
            try
            {
                _inOutMessage = Convert.ToString(dr["InOutMessage"]);
            }
            catch { }
            try
            {
                // Accepted as whatever integer the column holds, with no range check.
                _inOutFlag = Convert.ToInt32(dr["InOutFlag"]);
            }
            catch { }


        }
        #endregion

        #region 公共属性

        /// <summary>
        /// Like every property in this class, a plain pass-through to its backing field with no
        /// validation or change notification; ConvertEntity writes this first group's fields
        /// directly, so these setters do not run during loading.
        /// </summary>
        public int SystemType
        {
            get { return _systemType; }
            set { _systemType = value; }
        }

        public int LCDSize
        {
            get { return _lcdSize; }
            set { _lcdSize = value; }
        }

        public bool UseCom1
        {
            get { return _useCom1; }
            set { _useCom1 = value; }
        }

        public string ComName1
        {
            get { return _comName1; }
            set { _comName1 = value; }
        }

        public int BaudRate1
        {
            get { return _baudRate1; }
            set { _baudRate1 = value; }
        }

        public bool LCDSpeak
        {
            get { return _lcdSpeak; }
            set { _lcdSpeak = value; }
        }

        public int PayType
        {
            get { return _payType; }
            set { _payType = value; }
        }

        public string UpgradePath
        {
            get { return _upgradePath; }
            set { _upgradePath = value; }
        }

        public bool ShowTime
        {
            get { return _showTime; }
            set { _showTime = value; }
        }
        /// <summary>
        /// A DBNull or non-numeric ID leaves this at 0 on a fresh instance, so 0 cannot be told
        /// apart from a column that never loaded.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        public string ControllerNo
        {
            get { return _controllerno; }
            set
            {
                _controllerno = value;
            }
        }

        public string ControllerName
        {
            get { return _ControllerName; }
            set
            {
                _ControllerName = value;
            }
        }
        public int LedAddress
        {
            get { return _ledaddress; }
            set { _ledaddress = value; }
        }

        public string PlateDevIp
        {
            get { return _platedevip; }
            set { _platedevip = value; }
        }

        public string FixInfo1
        {
            get { return _fixinfo1; }
            set { _fixinfo1 = value; }
        }

        public string FixInfo2
        {
            get { return _fixinfo2; }
            set { _fixinfo2 = value; }
        }
        public string FixInfo3
        {
            get { return _fixInfo3; }
            set { _fixInfo3 = value; }
        }

        public string FixInfo4
        {
            get { return _fixInfo4; }
            set { _fixInfo4 = value; }
        }



        public bool UseLCD
        {
            get { return _useLCD; }
            set { _useLCD = value; }
        }

        public string LCDIp
        {
            get { return  _lcdIP; }
            set { _lcdIP = value; }
        }
         
        #region 公共属性

        /// <summary>
        /// ConvertEntity assigns the properties from here on, so any logic added to these setters
        /// would run during loading, which is not true for the earlier properties apart from
        /// UseLCD, LCDIp and ShowTime.
        /// </summary>
        public string LCDIp2
        {
            get { return _lcdIp2; }
            set { _lcdIp2 = value; }
        }

        public bool AllInOne4
        {
            get { return _allInOne4; }
            set { _allInOne4 = value; }
        }
        public bool ShowParkingSpace
        {
            get { return _showParkingSpace; }
            set { _showParkingSpace = value; }
        }
        public bool OnlyShowTime1
        {
            get { return _onlyShowTime1; }
            set { _onlyShowTime1 = value; }
        }

        public int DelaySecond
        {
            get { return _delaySecond; }
            set { _delaySecond = value; }
        }

        public string FrontStatic1
        {
            get { return _frontStatic1; }
            set { _frontStatic1 = value; }
        }

        public string FrontAreaNo1
        {
            get { return _frontAreaNo1; }
            set { _frontAreaNo1 = value; }
        }

        /// <summary>
        /// Null only when the column held DBNull or the instance was never loaded; an absent column
        /// loads as 0.
        /// </summary>
        public int? FrontContent1
        {
            get { return _frontContent1; }
            set { _frontContent1 = value; }
        }
        public int? DisplayType
        {
            get { return _displayType; }
            set { _displayType = value; }
        }
        public string BackStatic1
        {
            get { return _backStatic1; }
            set { _backStatic1 = value; }
        }

        public string BackAreaNo1
        {
            get { return _backAreaNo1; }
            set { _backAreaNo1 = value; }
        }

        public int? BackContent1
        {
            get { return _backContent1; }
            set { _backContent1 = value; }
        }
        public string FrontStatic2
        {
            get { return _frontStatic2; }
            set { _frontStatic2 = value; }
        }


        public int? FrontContent2
        {
            get { return _frontContent2; }
            set { _frontContent2 = value; }
        }
       public string BackStatic2
        {
            get { return _backStatic2; }
            set { _backStatic2 = value; }
        }

       public string FrontAreaNo2
       {
           get { return _frontAreaNo2; }
           set { _frontAreaNo2 = value; }
       }

       public string BackAreaNo2
        {
            get { return _backAreaNo2; }
            set { _backAreaNo2 = value; }
        }

       public int? BackContent2
        {
            get { return _backContent2; }
            set { _backContent2 = value; }
        }

       public string TempcarHint1
       {
           get { return _tempcarHint1; }
           set { _tempcarHint1 = value; }
       }

       public string TempcarHint2
        {
            get { return _tempcarHint2; }
            set { _tempcarHint2 = value; }
        }
       public string MonthcarHint1
        {
            get { return _monthcarHint1; }
            set { _monthcarHint1 = value; }
        }
       public string MonthcarHint2
        {
            get { return _monthcarHint2; }
            set { _monthcarHint2 = value; }
        }
       public bool PlayPlateNo
       {
           get { return _playPlateNo; }
           set { _playPlateNo = value; }
       }
        #endregion

        #region 公共属性

       public bool OneCard
       {
           get { return _oneCard; }
           set { _oneCard = value; }
       }

       public bool LedPlaySound
       {
           get { return _ledPlaySound; }
           set { _ledPlaySound = value; }
       }

       public bool DoubleColor
       {
           get { return _doubleColor; }
           set { _doubleColor = value; }
       }
       public int AllInOneTypeB
       {
           get { return _allInOneTypeB; }
           set { _allInOneTypeB = value; }
       }

       public bool ReadIC
       {
           get { return _readIC; }
           set { _readIC = value; }
       }


       public string VIPCustomPlay
       {
           get { return _vipCustomPlay; }
           set { _vipCustomPlay = value; }
       }

        public string VIPCustomDisplay1
        {
            get { return _vipCustomDisplay1; }
            set { _vipCustomDisplay1 = value; }
        }

       public string VIPCustomDisplay2
        {
            get { return _vipCustomDisplay2; }
            set { _vipCustomDisplay2 = value; }
        }

        /// <summary>
        /// Taken as-is from the Volume column with no range check; a value that fails to convert
        /// leaves the previous one in place.
        /// </summary>
        public int Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        public int SpeechRate
        {
            get { return _speechRate; }
            set { _speechRate = value; }
        }

        public int InOutFlag
        {
            get { return _inOutFlag; }
            set { _inOutFlag = value; }
        }

        public string InOutMessage
        {
            get { return _inOutMessage; }
            set { _inOutMessage = value; }
        }

        #endregion

        #region 公共属性 

        public bool LCDCash
        {
            get { return _lcdCash; }
            set { _lcdCash = value; }
        }


       public bool Line3To2
       {
           get { return _line3To2; }
           set { _line3To2 = value; }
       }

       public bool LCDTypeB
       {
           get { return _lcdTypeB; }
           set { _lcdTypeB = value; }
       }

        public bool LCDSenseCoil
        {
            get { return _lcdSenseCoil; }
            set { _lcdSenseCoil = value; }
        }

        /// <summary>
        /// No unit or range is enforced, so a negative number passes through unchanged.
        /// </summary>
        public int LCDSenseCoilDuration
        {
            get { return _lcdSenseCoilDuration; }
            set { _lcdSenseCoilDuration = value; }
        }

        public bool CardNumHEX
        {
            get { return _cardNumHEX; }
            set { _cardNumHEX = value; }
        }


        public bool Antitone
        {
            get { return _antitone; }
            set { _antitone = value; }
        }

        public bool LCDOpenGate
        {
            get { return _lcdOpenGate; }
            set { _lcdOpenGate = value; }
        }

        public int AllInOneFontColorR
        {
            get { return _allInOneFontColorR; }
            set { _allInOneFontColorR = value; }
        }

        public int AllInOneFontColorG
        {
            get { return _allInOneFontColorG; }
            set { _allInOneFontColorG = value; }
        }

        public int AllInOneFontColorB
        {
            get { return _allInOneFontColorB; }
            set { _allInOneFontColorB = value; }
        }

        public int AllInOneFontSize
        {
            get { return _allInOneFontSize; }
            set { _allInOneFontSize = value; }
        } 

        /// <summary>
        /// Stored as the raw column string; nothing here parses it or checks it against the three
        /// RGB properties.
        /// </summary>
        public string AllInOneFontColor16
        {
            get { return _allInOneFontColor16; }
            set { _allInOneFontColor16 = value; }
        }
        #endregion
        #endregion
          
    }
}
