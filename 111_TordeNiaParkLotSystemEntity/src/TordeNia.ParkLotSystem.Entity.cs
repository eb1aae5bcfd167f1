/*
 * Maps database rows onto parking-lot entity objects, and also holds a few view containers and an
 * IP range checker. Most Hashtable-based entities share one path: the IDataReader constructor
 * copies the reader's current row into a Hashtable keyed by column name, and GetList does the same
 * for every DataTable row. Both paths end in ConvertEntity, which reads each column in its own try
 * block, so a missing or unparsable column leaves that field unchanged. The entities without a
 * Hashtable path read IDataReader or DataRow columns directly, so a missing column throws; most of
 * them cast, so a null or a different stored type also throws. IPEntity validates its two dotted
 * addresses with one regular expression and compares an address against them part by part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// Each instance starts with default values (0, null, false, DateTime.MinValue), and only the
    /// columns that ConvertEntity can read replace them.
    /// </summary>
    [Serializable]
    public class Sys_TypeList
    {
        private int _langid;
        private string _systype;
        private int _itemid;
        private string _itemname;
        private string _itemvalue;
        private long _autoid;
        private int _categoryid;
        private string _pingying;
        private string _wubi;
        private string _inputcode;
        private string _remark;
        private int _ordernum;
        private bool _isenable;
        private DateTime _createtime;
        private int _operid;

        public Sys_TypeList() { }

        /// <summary>
        /// Only the keys ConvertEntity looks up are read and other keys are ignored. Key lookup is
        /// case-sensitive, so a column named langid would not fill LangID.
        /// </summary>
        public Sys_TypeList(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the reader's current row, so the caller must already have called Read.
        /// Hashtable.Add throws ArgumentException if the result set has two columns with the same
        /// name.
        /// </summary>
        public Sys_TypeList(IDataReader dr)
        {
            Hashtable hs = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hs.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hs);
        }

        /// <summary>
        /// 通过datatable转成List
        /// </summary>
        public static IList<Sys_TypeList> GetList(DataTable dt)
        {
            // Builds one entity per row, in row order; an empty table gives an empty list, not
            // null. Column names are copied exactly, so the same case-sensitive matching as in the
            // Hashtable constructor applies.
            IList<Sys_TypeList> list = new List<Sys_TypeList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new Sys_TypeList(dr));
            }
            return list;
        }

        /// <summary>
        /// 把IDataReader中的数据填充到对应的实体中来
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key gives null, whose ToString throws, and a database null gives an empty
            // string, which Parse rejects. In both cases the field keeps its current value, so
            // calling this on a filled instance overwrites only the columns that convert. String
            // columns receive a database null as an empty string rather than null.
            try { _langid = int.Parse(dr["LangID"].ToString()); }
            catch { }
            try { _systype = dr["SysType"].ToString(); }
            catch { }
            try { _itemid = int.Parse(dr["ItemID"].ToString()); }
            catch { }
            try { _itemname = dr["ItemName"].ToString(); }
            catch { }
            try { _itemvalue = dr["ItemValue"].ToString(); }
            catch { }
            // AutoID is parsed as long, so identifiers beyond the int range are kept; the other
            // IDs here are int, and a value above 2147483647 fails Parse and is left unchanged.
            try { _autoid = long.Parse(dr["AutoID"].ToString()); }
            catch { }
            try { _categoryid = int.Parse(dr["CategoryID"].ToString()); }
            catch { }
            try { _pingying = dr["PingYing"].ToString(); }
            catch { }
            try { _wubi = dr["WuBi"].ToString(); }
            catch { }
            try { _inputcode = dr["InputCode"].ToString(); }
            catch { }
            try { _remark = dr["Remark"].ToString(); }
            catch { }
            try { _ordernum = int.Parse(dr["OrderNum"].ToString()); }
            catch { }
            // bool.Parse accepts only true or false text, ignoring case. A bit column read as a
            // boxed bool gives True and parses, but a column stored as the integer 1 gives "1",
            // fails, and leaves IsEnable false on a new instance.
            try { _isenable = bool.Parse(dr["IsEnable"].ToString()); }
            catch { }
            // DateTime.Parse uses the current culture, so text values must be in that culture's
            // format. A boxed DateTime passes through ToString, which drops fractional seconds, so
            // 12:00:00.750 comes back as 12:00:00.
            try { _createtime = DateTime.Parse(dr["CreateTime"].ToString()); }
            catch { }
            try { _operid = int.Parse(dr["OperID"].ToString()); }
            catch { }
        }

        /// <summary>
        /// 语言ID
        /// </summary>
        public virtual int LangID
        {
            get { return _langid; }
            set { _langid = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string SysType
        {
            get { return _systype; }
            set { _systype = value; }
        }

        /// <summary>
        /// 唯一ID，显示用
        /// </summary>
        public virtual int ItemID
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// 分类名称
        /// </summary>
        public virtual string ItemName
        {
            get { return _itemname; }
            set { _itemname = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public virtual string ItemValue
        {
            get { return _itemvalue; }
            set { _itemvalue = value; }
        }

        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 分类ID
        /// </summary>
        public virtual int CategoryID
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }

        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string PingYing
        {
            get { return _pingying; }
            set { _pingying = value; }
        }

        /// <summary>
        /// 五笔
        /// </summary>
        public virtual string WuBi
        {
            get { return _wubi; }
            set { _wubi = value; }
        }

        /// <summary>
        /// 查找编码
        /// </summary>
        public virtual string InputCode
        {
            get { return _inputcode; }
            set { _inputcode = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public virtual int OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public virtual bool IsEnable
        {
            get { return _isenable; }
            set { _isenable = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }
    }

    /// <summary>
    /// 
    /// 视图用
    /// 
    /// </summary>
    public class PLS_ViewNode
    {
        /// <summary>
        /// Every member starts null and is filled by whoever builds the view, so readers must check
        /// for null.
        /// </summary>
        public PLS_NodeInfo NodeInfo = null;
        public IList<PLS_ProbeInfo> ProbeList = null;
        public IList<PLS_LedInfo> LedList = null;
        //已分配端口
        public List<int> Port = null;
        //真正使用的端口
        public List<int> UsePort = null;
    }

    /// <summary>
    /// 节点备份还原表
    /// </summary>
    [Serializable]
    public class PLS_NodeDownStatus
    {
        #region Model
        private int _autoid;
        private int _nodeid;
        private int _status;
        private DateTime _lastupdatedate;
        private int _operator;

        /// <summary>
        /// A new record gets the current local time as its update time and zero in every numeric
        /// field.
        /// </summary>
        public PLS_NodeDownStatus()
        {
            _autoid = 0;
            _nodeid = 0;
            _status = 0;
            _lastupdatedate = DateTime.Now;
            _operator = 0;
        }

        /// <summary>
        /// Columns are unboxed directly, so each must exist, be non-null and hold exactly an int or
        /// a DateTime. Status alone goes through text, so it also accepts a smaller integer type,
        /// such as a tinyint read as a byte.
        /// </summary>
        public PLS_NodeDownStatus(IDataReader dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._nodeid = (int)dr["NodeID"];
            this._status = int.Parse(dr["Status"].ToString());
            this._lastupdatedate = (DateTime)dr["LastUpdateDate"];
            this._operator = (int)dr["Operator"];
        }

        public PLS_NodeDownStatus(DataRow dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._nodeid = (int)dr["NodeID"];
            // Unlike the reader constructor, Status is unboxed here, so the DataRow column must
            // hold an int; a byte column throws InvalidCastException.
            this._status = (int)dr["Status"];
            this._lastupdatedate = (DateTime)dr["LastUpdateDate"];
            this._operator = (int)dr["Operator"];
        }

        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public int NodeID
        {
            set { _nodeid = value; }
            get { return _nodeid; }
        }

        public int Status
        {
            set { _status = value; }
            get { return _status; }
        }

        public DateTime LastUpdateDate
        {
            set { _lastupdatedate = value; }
            get { return _lastupdatedate; }
        }

        public int Operator
        {
            set { _operator = value; }
            get { return _operator; }
        }

        #endregion Model
    }

    [Serializable]
    public class PLS_InterfaceElType
    {
        #region Model
        private int _autoid;
        private string _interfaceeltype;
        private string _remark;

        public PLS_InterfaceElType()
        {
        }

        /// <summary>
        /// Both string columns are cast, so a database null in Remark throws InvalidCastException
        /// rather than giving null or an empty string.
        /// </summary>
        public PLS_InterfaceElType(IDataReader dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._interfaceeltype = (string)dr["InterfaceElType"];
            this._remark = (string)dr["Remark"];
        }

        /// <summary>
        /// Uses the same casts on a DataRow; a missing column throws ArgumentException from the
        /// DataRow indexer.
        /// </summary>
        public PLS_InterfaceElType(DataRow dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._interfaceeltype = (string)dr["InterfaceElType"];
            this._remark = (string)dr["Remark"];
        }

        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        /// <summary>
        /// 
        /// 类型：
        ///     1 地图指向箭头
        ///     2 区域分割线
        ///     3 出入口地图箭头
        ///     4 线型标志图
        ///     5 标志图
        /// </summary>
        public string InterfaceElType
        {
            set { _interfaceeltype = value; }
            get { return _interfaceeltype; }
        }

        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        #endregion Model
    }

    [Serializable]
    public class PLS_InterfaceElInfo
    {
        #region Model
        private int _autoid;
        private string _interfaceelno;
        private string _interfaceeltype;
        private int _height;
        private int _width;
        private int _x;
        private int _y;
        private int _angle;
        private string _interfaceelname;

        public PLS_InterfaceElInfo()
        {
        }

        /// <summary>
        /// Every column must be present and non-null. The five numeric columns must be stored as
        /// int, because unboxing a long or a short to int throws InvalidCastException.
        /// </summary>
        public PLS_InterfaceElInfo(IDataReader dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._interfaceelno = (string)dr["InterfaceElNo"];
            this._interfaceeltype = (string)dr["InterfaceElType"];
            this._height = (int)dr["Height"];
            this._width = (int)dr["Width"];
            this._x = (int)dr["X"];
            this._y = (int)dr["Y"];
            this._angle = (int)dr["Angle"];
            this._interfaceelname = (string)dr["InterfaceElName"];
        }

        /// <summary>
        /// Reads the same nine columns with the same casts, so the two constructors give equal
        /// objects for the same data.
        /// </summary>
        public PLS_InterfaceElInfo(DataRow dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._interfaceelno = (string)dr["InterfaceElNo"];
            this._interfaceeltype = (string)dr["InterfaceElType"];
            this._height = (int)dr["Height"];
            this._width = (int)dr["Width"];
            this._x = (int)dr["X"];
            this._y = (int)dr["Y"];
            this._angle = (int)dr["Angle"];
            this._interfaceelname = (string)dr["InterfaceElName"];
        }

        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public string InterfaceElNo
        {
            set { _interfaceelno = value; }
            get { return _interfaceelno; }
        }
        /// <summary>
        /// 
        /// 类型：
        ///     1 地图指向箭头
        ///     2 区域分割线
        ///     3 出入口地图箭头
        ///     4 线型标志图
        ///     5 标志图
        /// </summary>
        public string InterfaceElType
        {
            set { _interfaceeltype = value; }
            get { return _interfaceeltype; }
        }

        public int Height
        {
            set { _height = value; }
            get { return _height; }
        }

        public int Width
        {
            set { _width = value; }
            get { return _width; }
        }

        public int X
        {
            set { _x = value; }
            get { return _x; }
        }

        public int Y
        {
            set { _y = value; }
            get { return _y; }
        }

        public int Angle
        {
            set { _angle = value; }
            get { return _angle; }
        }

        public string InterfaceElName
        {
            set { _interfaceelname = value; }
            get { return _interfaceelname; }
        }

        #endregion Model
    }

    /// <summary>
    /// 管理员密码
    /// </summary>
    [Serializable]
    public class PLS_AdminPassword
    {
        #region Model
        private string _password;

        public PLS_AdminPassword()
        {
        }

        /// <summary>
        /// ToString accepts any column type and turns a database null into an empty string instead
        /// of null; a missing column still throws.
        /// </summary>
        public PLS_AdminPassword(IDataReader dr)
        {
            this._password = dr["Password"].ToString();
        }

        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }

        #endregion Model
    }

    class NetModel
    {
        public NetModel() { }
    }
    /// <summary>
    /// IP段实体
    /// </summary>
    [Serializable]
    public class IPEntity
    {
        /// <summary>
        /// IsValid 的结果:0 均非法,1 仅结束合法,16 仅开始合法,17 合法
        /// </summary>
        public enum IPRangeState
        {
            /// <summary>
            /// Full is Start | End, so both (IPRangeState)IsValid() and a bit test such as (state
            /// &amp; Start) != 0 work on IsValid's result.
            /// </summary>
            None = 0,
            End = 1,
            Start = 16,
            Full = 17
        }

        /// <summary>
        /// IP段实体
        /// </summary>
        public IPEntity()
        {
            // The defaults cover every IPv4 address, so a fresh instance reports 17 from IsValid
            // and Contains accepts any four-part address inside them.
            start = "0.0.0.0";
            end = "255.255.255.255";
        }

        private string _start;
        /// <summary>
        /// 起始 默认"0.0.0.0"
        /// </summary>
        public string start { get => _start; set => _start = value; }

        private string _end;
        /// <summary>
        /// 结束 默认"255.255.255.255"
        /// </summary>
        public string end { get => _end; set => _end = value; }

        /// <summary>
        /// 合法性验证
        /// </summary>
        /// <returns>
        /// 0:设置为空或开始、结束均非法
        /// 1:仅结束IP格式正确
        /// 16:仅开始IP格式正确
        /// 17:合法
        /// </returns>
        public int IsValid()
        {
            // Either side being null gives 0, even when the other side is well formed.
            if (start is null || end is null)
                return 0;

            bool validStart = Regex.IsMatch(start, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
            bool validEnd = Regex.IsMatch(end, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
            int r = 0;
            if (validStart)
            {
                r |= 16;
            }
            if (validEnd)
            { r |= 1; }

            return r;
        }

        /// <summary>
        /// 某个ip是否包含于此段
        /// </summary>
        /// <param name="ipStr"></param>
        public bool Contains(string ipStr)
        {
            // A null, empty or blank address is outside every range.
            if (string.IsNullOrWhiteSpace(ipStr))
            {
                return false;
            }

            bool validStart = Regex.IsMatch(start, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
            if (!validStart)
            {
                return false;
            }
            // Only a fully valid range is searched. From here on, start and end are known to split
            // into four numeric parts, so Convert.ToInt32 on them cannot fail.
            if (IsValid() != 17)
            {
                return false;
            }

            char[] dot = { '.' };
            string[] startSplit = start.Split(dot);
            string[] endSplit = end.Split(dot);
            // The address itself is not matched against the pattern. Empty parts are dropped, so
            // only the number of parts and their numeric values matter, and a non-numeric part
            // ends the call with a FormatException from Convert.ToInt32.
            string[] ipSplit = ipStr.Split(dot, StringSplitOptions.RemoveEmptyEntries);

            // An address with more or fewer than four parts, such as 10.0.1, is never contained.
            if (ipSplit.Length != 4)
            {
                return false;
            }

            // onStart (or onEnd) stays true while every earlier part equals the start's (or end's)
            // part; only while it is true must the current part still be checked against that
            // bound.
            bool onStart = true;
            bool onEnd = true;
            for (int i = 0; i < 4; i++)
            {
                int startI = Convert.ToInt32(startSplit[i]);
                int endI = Convert.ToInt32(endSplit[i]);
                int ipI = Convert.ToInt32(ipSplit[i]);

                //前面各位与开始（结束）相同时，IP这一位比开始小或比结束大
                if ((onStart && ipI < startI) || (onEnd && ipI > endI))
                {
                    return false;
                }

                onStart = onStart && ipI == startI;
                onEnd = onEnd && ipI == endI;

                //IP某一位已确定比开始大，比结束小，可以提前判定包含此IP，直接退出;比如开始为1.0.0.0，结束为9.0.0.0
                //只要ip的第一位为2~8之间，那么就可以提前退出，判定为包含此IP。（后面的数是不做比较的）
                if (!onStart && !onEnd)
                {
                    return true;
                }
            }
            return true;
        }

    }


    /// <summary>
    /// 车场和地灯关系实体
    /// </summary>
    [Serializable]
    public class PLS_ParkLotLight
    {
        /// <summary>
        /// 车场和地灯关系实体
        /// </summary>
        public PLS_ParkLotLight() { }

        public PLS_ParkLotLight(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public PLS_ParkLotLight(IDataReader dr)
        {
            Hashtable hs = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hs.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hs);
        }

        /// <summary>
        /// 通过datatable转成List
        /// </summary>
        public static IList<PLS_ParkLotLight> GetList(DataTable dt)
        {
            IList<PLS_ParkLotLight> list = new List<PLS_ParkLotLight>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new PLS_ParkLotLight(dr));
            }
            return list;
        }

        /// <summary>
        /// 把IDataReader中的数据填充到对应的实体中来
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // These assignments go through the virtual property setters rather than the fields, so
            // a derived class that overrides a setter sees these values, even during construction.
            // A missing or null AutoID stays zero, and a database null in the two text columns
            // becomes an empty string.
            try { AutoID = int.Parse(dr["AutoID"].ToString()); }
            catch { }
            try { ParkLotNo = dr["ParkLotNo"].ToString(); }
            catch { }
            try { ParkingLightNo = dr["ParkingLightNo"].ToString(); }
            catch { }
        }

        private int _autoid;
        private string _parklotno;
        private string _parkinglightno;

        public virtual int AutoID { get => _autoid; set => _autoid = value; }
        public virtual string ParkLotNo { get => _parklotno; set => _parklotno = value; }
        public virtual string ParkingLightNo { get => _parkinglightno; set => _parkinglightno = value; }
    }


    /// <summary>
    /// The base ConvertEntity runs first, and this override then fills the elevator-specific
    /// columns on top of it.
    /// </summary>
    [Serializable]
    public class PLS_Elevator : PLS_NetMapObject
    {
        private string _StartOpenTime;
        public string StartOpenTime
        {
            get { return _StartOpenTime; }
            set { _StartOpenTime = value; }
        }

        private string _EndOpenTime;
        public string EndOpenTime
        {
            get { return _EndOpenTime; }
            set { _EndOpenTime = value; }
        }

        private string _ValidFloors;
        public string ValidFloors
        {
            get { return _ValidFloors; }
            set { _ValidFloors = value; }
        }

        private string _ValidFloorNames;
        public string ValidFloorNames
        {
            get { return _ValidFloorNames; }
            set { _ValidFloorNames = value; }
        }

        private string _ButtonName;
        public string ButtonName
        {
            get { return _ButtonName; }
            set { _ButtonName = value; }
        }
        /// <summary>
        /// Builds one elevator per row through the Hashtable constructor; an empty table gives an
        /// empty list.
        /// </summary>
        public static IList<PLS_Elevator> GetList(DataTable dt)
        {
            IList<PLS_Elevator> list = new List<PLS_Elevator>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new PLS_Elevator(dr));
            }
            return list;
        }

        /// <summary>
        /// NetMapObjectType is set in each constructor body, which runs after the base constructor,
        /// so 2 replaces whatever value the base assigned.
        /// </summary>
        public PLS_Elevator()
        {
            this.NetMapObjectType = 2;
        }

        public PLS_Elevator(Hashtable dr) : base(dr)
        {
            this.NetMapObjectType = 2;
        }
        public PLS_Elevator(IDataReader dr) : base(dr)
        {
            this.NetMapObjectType = 2;
        }

        public override void ConvertEntity(Hashtable dr)
        {
            // Base columns are read first, so the assignments below win. ElevatorNo overwrites
            // NetMapObjectNo, and FullName overwrites whatever the base set, whenever those
            // columns hold a value.
            base.ConvertEntity(dr);

            // The Hashtable indexer gives null for a missing key, so absent columns and database
            // nulls are skipped; a present column must hold a string, since these casts are not guarded.
            if (dr["ElevatorNo"] != null && dr["ElevatorNo"] != DBNull.Value)
                this.NetMapObjectNo = (string)dr["ElevatorNo"];

            if (dr["StartOpenTime"] != null && dr["StartOpenTime"] != DBNull.Value)
                this.StartOpenTime = (string)dr["StartOpenTime"];

            if (dr["EndOpenTime"] != null && dr["EndOpenTime"] != DBNull.Value)
                this.EndOpenTime = (string)dr["EndOpenTime"];

            if (dr["ValidFloors"] != null && dr["ValidFloors"] != DBNull.Value)
                this.ValidFloors = (string)dr["ValidFloors"];

            if (dr["FullName"] != null && dr["FullName"] != DBNull.Value)
                this.FullName = (string)dr["FullName"];

            // Only null is checked here, so a database null becomes an empty string through
            // ToString, and a non-string column such as a number is accepted as its text.
            if (dr["ButtonName"] != null)
                this.ButtonName = dr["ButtonName"].ToString();
        }
    }

    /// <summary>
    /// 视图总实体
    /// </summary>
    public class ViewMap
    {
        /// <summary>
        /// Every member starts null until the view is assembled, so readers must check before use.
        /// </summary>
        public MapInfo MapEntity = null;
        public IList<CarportInfo> CarportInfoList = null;
        public IList<ViewArea> AreaInfoList = null;
        public IList<PLS_ViewNode> NodeInfoList = null;
    }
    /// <summary>
    /// 车场基础类型分类实体
    /// </summary>
    [Serializable]
    public class VW_ListCategory
    {

        private string _code;
        private string _fullname;
        private string _imgpath;
        private byte[] _imgdata;
        private string _sidcode;
        private long _ordernum;
        private long _autoid;
        private long _sid;
        private long _cid;
        private long _pid;
        private string _alias;
        private int _operid;

        public VW_ListCategory() { }

        public VW_ListCategory(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public VW_ListCategory(IDataReader dr)
        {
            Hashtable hs = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hs.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hs);
        }

        /// <summary>
        /// 通过datatable转成List
        /// </summary>
        public static IList<VW_ListCategory> GetList(DataTable dt)
        {
            IList<VW_ListCategory> list = new List<VW_ListCategory>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new VW_ListCategory(dr));
            }
            return list;
        }

        /// <summary>
        /// 把IDataReader中的数据填充到对应的实体中来
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Unlike Sys_TypeList, most columns here are cast rather than parsed. A missing key
            // gives null, which casts to a null string without error but throws when unboxed to
            // long. A database null throws InvalidCastException for every cast, and in each
            // failing case the field keeps its current value.
            try { _code = (String)dr["Code"]; }
            catch { }
            try { _fullname = (String)dr["FullName"]; }
            catch { }
            try { _imgpath = (String)dr["ImgPath"]; }
            catch { }
            try { _imgdata = (Byte[])dr["ImgData"]; }
            catch { }
            try { _sidcode = (String)dr["SIDCode"]; }
            catch { }
            // Unboxing to long needs the column boxed as exactly Int64. An int column holding 5
            // throws InvalidCastException here, and OrderNum stays 0 on a new instance; the same
            // holds for AutoID, SID, CID and PID.
            try { _ordernum = (long)dr["OrderNum"]; }
            catch { }
            try { _autoid = (long)dr["AutoID"]; }
            catch { }
            try { _sid = (long)dr["SID"]; }
            catch { }
            try { _cid = (long)dr["CID"]; }
            catch { }
            try { _pid = (long)dr["PID"]; }
            catch { }
            try { _alias = (String)dr["Alias"]; }
            catch { }
            // OperID goes through text instead, so any integer column type works.
            try { _operid = int.Parse(dr["OperID"].ToString()); }
            catch { }
        }


        public virtual String Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public virtual String FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        public virtual String ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }
        public virtual Byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }
        public virtual String SIDCode
        {
            get { return _sidcode; }
            set { _sidcode = value; }
        }
        public virtual long OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual long SID
        {
            get { return _sid; }
            set { _sid = value; }
        }
        public virtual long CID
        {
            get { return _cid; }
            set { _cid = value; }
        }
        public virtual long PID
        {
            get { return _pid; }
            set { _pid = value; }
        }
        public virtual String Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }
        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }
    }

    /// <summary>
    /// 车场信息实体
    /// </summary>
    [Serializable]
    public class PLS_ParkInfo
    {
        private int _autoid;
        private string _code;
        private string _fullname;
        private string _remark;
        private DateTime _createtime;
        private string _imgpath;
        private byte[] _imgdata;
        private int _operid;
        private int _carlocalizersect;
        private int _parksect;
        private int _channel;
        private int _readertype;
        private int _baud;


        public PLS_ParkInfo()
        {
            // An empty Hashtable makes every numeric read fail and every cast give null, so a new
            // instance gets zeros and nulls, with CreateTime set to the current time by the catch
            // below.
            ConvertEntity(new Hashtable());
        }

        public PLS_ParkInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public PLS_ParkInfo(IDataReader dr)
        {
            Hashtable hs = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hs.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hs);
        }

        /// <summary>
        /// 通过datatable转成List
        /// </summary>
        public static IList<PLS_ParkInfo> GetList(DataTable dt)
        {
            IList<PLS_ParkInfo> list = new List<PLS_ParkInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new PLS_ParkInfo(dr));
            }
            return list;
        }

        /// <summary>
        /// 把IDataReader中的数据填充到对应的实体中来
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // AutoID and the later numeric columns are parsed through text, so any numeric type is
            // accepted. The string and byte-array columns are cast, so a missing key sets null,
            // while a database null throws and keeps the old value.
            try { _autoid = int.Parse(dr["AutoID"].ToString()); }
            catch { }
            try { _code = (String)dr["Code"]; }
            catch { }
            try { _fullname = (String)dr["FullName"]; }
            catch { }
            try { _remark = (String)dr["Remark"]; }
            catch { }
            // CreateTime is the only field with a fallback. A missing, null or unparsable value
            // sets it to the current local time and replaces any earlier value, while every other
            // failed column keeps what it had.
            try { _createtime = DateTime.Parse(dr["CreateTime"].ToString()); }
            catch { _createtime = DateTime.Now; }
            try { _imgpath = (String)dr["ImgPath"]; }
            catch { }
            try { _imgdata = (Byte[])dr["ImgData"]; }
            catch { }
            try { _operid = int.Parse(dr["OperID"].ToString()); }
            catch { }

            // The last five columns follow the same rule: a missing or database-null value leaves
            // the field unchanged, which is 0 on a new instance.
            try
            {
                _carlocalizersect = int.Parse(dr["CarLocalizerSect"].ToString());
            }
            catch { }

            try
            {
                _parksect = int.Parse(dr["ParkSect"].ToString());
            }
            catch { }

            try
            {
                _channel = int.Parse(dr["Channel"].ToString());
            }
            catch { }

            try
            {
                _readertype = int.Parse(dr["ReaderType"].ToString());
            }
            catch { }

            try
            {
                _baud = int.Parse(dr["Baud"].ToString());
            }
            catch { }
        }


        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual String Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public virtual String FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        public virtual String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public virtual DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public virtual String ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }
        public virtual Byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }
        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }

        public virtual int CarLocalizerSect
        {
            get { return _carlocalizersect; }
            set { _carlocalizersect = value; }
        }

        public virtual int ParkSect
        {
            get { return _parksect; }
            set { _parksect = value; }
        }

        public virtual int Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        public virtual int ReaderType
        {
            get { return _readertype; }
            set { _readertype = value; }
        }

        public virtual int Baud
        {
            get { return _baud; }
            set { _baud = value; }
        }
    }
}
