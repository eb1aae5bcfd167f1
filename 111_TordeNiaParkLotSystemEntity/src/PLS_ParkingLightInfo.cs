/*
 * Builds a parking-light record from either an IDataReader row or a DataRow. The record holds the
 * light's size and position, its map, area and probe links, a system-control flag, a space count,
 * the light status, and the node and switch it is wired to. Both constructors apply the same
 * column-by-column mapping. Identity columns are required and cast directly. Optional columns are
 * checked against DBNull and keep their defaults when NULL. The two IP columns are converted
 * without a check. Every stored property is a DataMember, so the object can go through a
 * DataContractSerializer.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 车位灯
    /// </summary>
     [Serializable]
     [DataContract]
    public class PLS_ParkingLightInfo  
    {
        public PLS_ParkingLightInfo()
        { }
        public PLS_ParkingLightInfo(IDataReader dr)
        {
            // AutoID, ParkingLightNo, ParkingLightName, MapNo, AreaNo and ProbeNo are cast with no
            // DBNull check. A NULL in any of them throws InvalidCastException and aborts
            // construction, and the (int) cast also needs AutoID to come back as an exact Int32.
            AutoID = (int)dr["AutoID"];
            ParkingLightNo = (string)dr["ParkingLightNo"];
            ParkingLightName = (string)dr["ParkingLightName"];
            // Size and position columns are optional, and DBNull leaves them at 0. A non-null
            // value is unboxed directly, though, so a smallint or bigint column throws instead of
            // converting.
            if (DBNull.Value != dr["ParkingLightHeight"])
            {
                ParkingLightHeight = (int)dr["ParkingLightHeight"];
            }
            if (DBNull.Value != dr["ParkingLightWidth"])
            {
                ParkingLightWidth = (int)dr["ParkingLightWidth"];
            }
            if (DBNull.Value != dr["ParkingLightX"])
            {
                ParkingLightX = (int)dr["ParkingLightX"];
            }
            if (DBNull.Value != dr["ParkingLightY"])
            {
                ParkingLightY = (int)dr["ParkingLightY"];
            }
            MapNo = (string)dr["MapNo"];
            AreaNo = (string)dr["AreaNo"];
            ProbeNo = (string)dr["ProbeNo"];
            // The remaining optional columns go through Convert, which accepts compatible types: a
            // bit 1 or an integer 1 both give true for ControlBySystem. On DBNull each keeps its
            // default of false, 0, DateTime.MinValue or null.
            if (DBNull.Value != dr["ControlBySystem"])
            {
                this.ControlBySystem = Convert.ToBoolean(dr["ControlBySystem"]);
            }

            if (DBNull.Value != dr["MaxParkLotNum"])
            {
                MaxParkLotNum = Convert.ToInt32(dr["MaxParkLotNum"]);
            }
            if (DBNull.Value != dr["LightStatus"])
            {
                this.LightStatus = Convert.ToInt32(dr["LightStatus"]);
            }

            if (DBNull.Value != dr["LightStatusUpdateTime"])
            {
                this.LightStatusUpdateTime = Convert.ToDateTime(dr["LightStatusUpdateTime"]);
            }

            if (DBNull.Value != dr["NodeName"])
            {
                this.NodeName = Convert.ToString(dr["NodeName"]);
            }
            if (DBNull.Value != dr["NodePlace"])
            {
                this.NodePlace = Convert.ToInt32(dr["NodePlace"]);
            }

            if (DBNull.Value != dr["SwitchName"])
            {
                this.SwitchName = Convert.ToString(dr["SwitchName"]);
            }
            // These two have no DBNull check. Convert.ToString turns DBNull into an empty string,
            // so a NULL column yields empty rather than null, while a missing column still throws.
            this.NodeIP = Convert.ToString(dr["NodeIP"]);
            this.SwitchIP = Convert.ToString(dr["SwitchIP"]);

        }
        /// <summary>
        /// Same mapping as the IDataReader constructor, kept as a separate copy, so a new column
        /// must be added to both. Here a missing column name throws ArgumentException from the
        /// DataRow indexer.
        /// </summary>
        public PLS_ParkingLightInfo(DataRow dr)
        {
            AutoID = (int)dr["AutoID"];
            ParkingLightNo = (string)dr["ParkingLightNo"];
            ParkingLightName = (string)dr["ParkingLightName"];
            if (DBNull.Value != dr["ParkingLightHeight"])
            {
                ParkingLightHeight = (int)dr["ParkingLightHeight"];
            }
            if (DBNull.Value != dr["ParkingLightWidth"])
            {
                ParkingLightWidth = (int)dr["ParkingLightWidth"];
            }
            if (DBNull.Value != dr["ParkingLightX"])
            {
                ParkingLightX = (int)dr["ParkingLightX"];
            }
            if (DBNull.Value != dr["ParkingLightY"])
            {
                ParkingLightY = (int)dr["ParkingLightY"];
            }
            MapNo = (string)dr["MapNo"];
            AreaNo = (string)dr["AreaNo"];
            ProbeNo = (string)dr["ProbeNo"];
            if (DBNull.Value != dr["ControlBySystem"])
            {
                this.ControlBySystem = Convert.ToBoolean(dr["ControlBySystem"]);
            }

            if (DBNull.Value != dr["MaxParkLotNum"])
            {
                MaxParkLotNum = Convert.ToInt32(dr["MaxParkLotNum"]);
            }
            if (DBNull.Value != dr["LightStatus"])
            {
                this.LightStatus = Convert.ToInt32(dr["LightStatus"]);
            }
            if (DBNull.Value != dr["LightStatusUpdateTime"])
            {
                this.LightStatusUpdateTime = Convert.ToDateTime(dr["LightStatusUpdateTime"]);
            }
            if (DBNull.Value != dr["NodeName"])
            {
                this.NodeName = Convert.ToString(dr["NodeName"]);
            }
            if (DBNull.Value != dr["NodePlace"])
            {
                this.NodePlace = Convert.ToInt32(dr["NodePlace"]);
            }
            if (DBNull.Value != dr["SwitchName"])
            {
                this.SwitchName = Convert.ToString(dr["SwitchName"]);
            }        
            this.NodeIP = Convert.ToString(dr["NodeIP"]);
            this.SwitchIP = Convert.ToString(dr["SwitchIP"]);
        }



        #region Model
        private int _autoid;
        private string _parkinglightno; 
        private int _parkinglightheight;
        private int _parkinglightwidth;
        private int _parkinglightx;
        private int _parkinglighty;
        private string _parkinglightname;
        private string _mapno;
        private string _areano;
        private string _probeno;
        private bool _controlbysystem;
        private int _maxparklotnum;
        /// <summary>
        /// Stored as read from the LightStatus column. Nothing limits it to the listed states, so
        /// any integer is kept.
        /// </summary>
        private int _lightstatus;
        /// <summary>
        /// Stays DateTime.MinValue when the column was NULL, since both constructors skip DBNull.
        /// </summary>
        private DateTime _lightstatusupdatetime;
        private string _nodename;
        private int _nodeplace;
        private string _nodeip;
        private string _switchname;
        private string _switchip;

        /// <summary>
        /// Shows the value "0" as an empty string and passes every other value through unchanged,
        /// including null. It has no DataMember, so DataContract serialization leaves it out and it
        /// is always derived from SwitchName.
        /// </summary>
        public string SwitchNameNoZero {
            get
            {
                return this.SwitchName == "0" ? "" : this.SwitchName;
            }
        }

        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 车位灯编号
        /// </summary>
        [DataMember]
        public string ParkingLightNo
        {
            set { _parkinglightno = value; }
            get { return _parkinglightno; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        [DataMember]
        public int ParkingLightHeight
        {
            set { _parkinglightheight = value; }
            get { return _parkinglightheight; }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        [DataMember]
        public int ParkingLightWidth
        {
            set { _parkinglightwidth = value; }
            get { return _parkinglightwidth; }
        }
        /// <summary>
        /// X坐标
        /// </summary>
        [DataMember]
        public int ParkingLightX
        {
            set { _parkinglightx = value; }
            get { return _parkinglightx; }
        }
        /// <summary>
        /// Y坐标
        /// </summary>
        [DataMember]
        public int ParkingLightY
        {
            set { _parkinglighty = value; }
            get { return _parkinglighty; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public string ParkingLightName
        {
            set { _parkinglightname = value; }
            get { return _parkinglightname; }
        }
        /// <summary>
        /// 关联地图ID
        /// </summary>
        [DataMember]
        public string MapNo
        {
            set { _mapno = value; }
            get { return _mapno; }
        }
        /// <summary>
        /// 关联分区ID
        /// </summary>
        [DataMember]
        public string AreaNo
        {
            set { _areano = value; }
            get { return _areano; }
        }
        /// <summary>
        /// 关联探头ID
        /// </summary>
        [DataMember]
        public string ProbeNo
        {
            set { _probeno = value; }
            get { return _probeno; }
        }
        /// <summary>
        /// 是否系统控制
        /// </summary>
        [DataMember]
        public bool ControlBySystem
        {
            set { _controlbysystem = value; }
            get { return _controlbysystem; }
        }
        /// <summary>
        /// 车位数量
        /// </summary>
        [DataMember]
        public int MaxParkLotNum
        {
            set { _maxparklotnum = value; }
            get { return _maxparklotnum; }
        }
        /// <summary>
        /// 车位灯状态（0停车，1空闲，2故障）
        /// </summary>
        [DataMember]
        public int LightStatus
        {
            set { _lightstatus = value; }
            get { return _lightstatus; }
        }
        /// <summary>
        /// 状态更新时间
        /// </summary>
        [DataMember]
        public DateTime LightStatusUpdateTime
        {
            set { _lightstatusupdatetime = value; }
            get { return _lightstatusupdatetime; }
        }
        /// <summary>
        /// 节点名称
        /// </summary>
        [DataMember]
        public string NodeName
        {
            set { _nodename = value; }
            get { return _nodename; }
        }
        /// <summary>
        /// 节点端口
        /// </summary>
        [DataMember]
        public int NodePlace
        {
            set { _nodeplace = value; }
            get { return _nodeplace; }
        }

  
        /// <summary>
        /// 节点IP
        /// </summary>
        [DataMember]
        public string NodeIP
        {
            set { _nodeip = value; }
            get { return _nodeip; }
        }
        /// <summary>
        /// 节点名称
        /// </summary>
        [DataMember]
        public string SwitchName
        {
            set { _switchname = value; }
            get { return _switchname; }
        }
        /// <summary>
        /// 节点IP
        /// </summary>
        [DataMember]
        public string SwitchIP
        {
            set { _switchip = value; }
            get { return _switchip; }
        }
        #endregion Model
    }
}
