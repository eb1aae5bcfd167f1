/*
 * Room node of the residential structure tree: it extends UptownStructModel with the IDs, names
 * and codes of its owning uptown, building, floor and cell, so a room can be sent with its full
 * location. A new instance marks itself as a room through CID. The second constructor copies a
 * generic structure node into a RoomModel and leaves the location fields at their defaults for the
 * caller to fill.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.Room
{
    /// <summary>
    /// 房间的Model
    /// </summary>
    [DataContract]
    public class RoomModel : UptownStructModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RoomModel()
        {
            // 自己，用做默认的情况
            CID = (int)UptownStructEnum.Room;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uptownStruct">小区结构体</param>
        public RoomModel(UptownStructModel uptownStruct)
        {
            // Only ten base members are copied; SyncType, PIDS, ModuleID and anything inherited
            // from ResultData keep their defaults. CID comes from the source, not from the Room
            // value, because this constructor does not chain to the parameterless one. A null
            // argument throws NullReferenceException at this first access.
            this.AutoID = uptownStruct.AutoID;
            this.FullName = uptownStruct.FullName;
            this.PID = uptownStruct.PID;
            this.CID = uptownStruct.CID;
            this.Code = uptownStruct.Code;
            this.ObjectID = uptownStruct.ObjectID;
            this.Longitude = uptownStruct.Longitude;
            this.Latitude = uptownStruct.Latitude;
            this.StructType = uptownStruct.StructType;
            this.Remark = uptownStruct.Remark;
        }
        /// <summary>
        /// 生活情形类型,对外使用这个，这样对以前的接口兼容，不推荐使用 StructType
        /// 用于传入本地时，判断民警身份判别权限
        /// </summary>
        [DataMember]
        public virtual int LivingSituationType
        {
            // Alias for StructType with no storage of its own: writing either property changes
            // both. Both carry DataMember, so the same value is serialized under two names.
            get { return this.StructType; }
            set { this.StructType = value; }
        }
       

        #region 数据使用
        
        /// <summary>
        /// The int IDs in this region stay 0 until they are assigned, and the string names and
        /// codes stay null.
        /// </summary>
        private int _uptownID;
        /// <summary>
        /// 所属小区ID
        /// </summary>
        [DataMember]
        public virtual int UptownID
        {
            get { return _uptownID; }
            set { _uptownID = value; }
        }

        private string _uptown;
        /// <summary>
        /// 所属小区名称
        /// </summary>
        [DataMember]
        public virtual string Uptown
        {
            get { return _uptown; }
            set { _uptown = value; }
        }

        private string _uptownCode;
        /// <summary>
        /// 所属小区编码
        /// </summary>
        [DataMember]
        public virtual string UptownCode
        {
            get { return _uptownCode; }
            set { _uptownCode = value; }
        }

        private int _buildID;
        /// <summary>
        /// 所属楼栋ID
        /// </summary>
        [DataMember]
        public virtual int BuildID
        {
            get { return _buildID; }
            set { _buildID = value; }
        }

        private string _building;
        /// <summary>
        /// 所属楼栋名称
        /// </summary>
        [DataMember]
        public virtual string Building
        {
            get { return _building; }
            set { _building = value; }
        }

        private string _buildingCode;
        /// <summary>
        /// 所属楼栋编码
        /// </summary>
        [DataMember]
        public virtual string BuildingCode
        {
            get { return _buildingCode; }
            set { _buildingCode = value; }
        }

        private int _floorID;
        /// <summary>
        /// 所属楼层ID
        /// </summary>
        [DataMember]
        public virtual int FloorID
        {
            get { return _floorID; }
            set { _floorID = value; }
        }

        private string _floorNo;
        /// <summary>
        /// 所属楼层名称
        /// </summary>
        [DataMember]
        public virtual string FloorNo
        {
            get { return _floorNo; }
            set { _floorNo = value; }
        }

        private string _floorCode;
        /// <summary>
        /// 所属楼层编码
        /// </summary>
        [DataMember]
        public virtual string FloorCode
        {
            get { return _floorCode; }
            set { _floorCode = value; }
        }

        /// <summary>
        /// Integer sequence number, kept separate from the floor's ID, name and code.
        /// </summary>
        private int _floorSeqNo;
        /// <summary>
        /// 所属楼层序号
        /// </summary>
        [DataMember]
        public virtual int FloorSeqNo
        {
            get { return _floorSeqNo; }
            set { _floorSeqNo = value; }
        }

        /// <summary>
        /// The unit fields follow the same ID, name and code pattern as the uptown, building and
        /// floor fields above.
        /// </summary>
        private int _cellID;
        /// <summary>
        /// 所属单元ID
        /// </summary>
        [DataMember]
        public virtual int CellID
        {
            get { return _cellID; }
            set { _cellID = value; }
        }

        private string _cells;
        /// <summary>
        /// 所属单元
        /// </summary>
        [DataMember]
        public virtual string Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }
        
        private string _cellCode;
        /// <summary>
        /// 所属单元编码
        /// </summary>
        [DataMember]
        public virtual string CellCode
        {
            get { return _cellCode; }
            set { _cellCode = value; }
        }

        
        #endregion 数据使用
    }
}
