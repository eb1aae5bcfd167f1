using System.Runtime.Serialization;
using tordenia.os.Util;

namespace  tordenia.os.Pub.Room{

    /// <summary>
    /// RoomModel ，数据传输对象。属性与数据库中表RM_Room的几乎一样。
    /// <remarks>
    /// 功能描述: 房屋信息
    /// </remarks>
    /// </summary>
    [DataContract]
    public class RoomModel : UptownStructModel
    {

        /// <summary>
        /// 构造函数,初始化结构类型
        /// </summary>
        public RoomModel()
        {
            // A new room is tagged with structure type 5 through CID; the copy constructor keeps
            // the source CID instead.
            CID = 5;
        }

        /// <summary>
        /// 构造函数，采古类转换
        /// </summary>
        /// <param name="uptownStruct"></param>
        public RoomModel(UptownStructModel uptownStruct)
        {
            // Copies only the base structure fields; uptown, building, floor, cell and owner
            // fields stay at their defaults.
            AutoID = uptownStruct.AutoID;
            FullName = uptownStruct.FullName;
            PID = uptownStruct.PID;
            CID = uptownStruct.CID;
            Code = uptownStruct.Code;
            ObjectID = uptownStruct.ObjectID;
            Longitude = uptownStruct.Longitude;
            Latitude = uptownStruct.Latitude;
            StructType = uptownStruct.StructType;
            Remark = uptownStruct.Remark;
        }

        /// <summary>
        /// 居住情况类型(1有人居住，2空置，3装修中，4敲门无人)
        /// </summary>
        [DataMember]
        public virtual int LivingSituationType
        {
            // LivingSituationType has no field of its own and reads and writes StructType, so
            // setting either changes both.
            get { return StructType; }
            set { StructType = value; }
        }

        private int _uptownid;
        /// <summary>
        /// 小区ID
        /// </summary>
        [DataMember]
        public virtual int UptownID
        {
            get { return _uptownid; }
            set { _uptownid = value; }
        }

        private string _uptown;
        /// <summary>
        /// /小区
        /// </summary>
        [DataMember]
        public virtual string Uptown
        {
            get { return _uptown; }
            set { _uptown = value; }
        }

        private string _uptowncode;
        /// <summary>
        /// 小区编码
        /// </summary>
        [DataMember]
        public virtual string UptownCode
        {
            get { return _uptowncode; }
            set { _uptowncode = value; }
        }

        private int _buildid;
        /// <summary>
        /// 楼宇ID
        /// </summary>
        [DataMember]
        public virtual int BuildID
        {
            get { return _buildid; }
            set { _buildid = value; }
        }

        private string _building;
        /// <summary>
        /// 楼宇
        /// </summary>
        [DataMember]
        public virtual string Building
        {
            get { return _building; }
            set { _building = value; }
        }

        private string _buildingcode;
        /// <summary>
        /// 楼宇编码
        /// </summary>
        [DataMember]
        public virtual string BuildingCode
        {
            get { return _buildingcode; }
            set { _buildingcode = value; }
        }

        private int _floorid;
        /// <summary>
        /// 楼层ID
        /// </summary>
        [DataMember]
        public virtual int FloorID
        {
            get { return _floorid; }
            set { _floorid = value; }
        }

        private string _floorno;
        /// <summary>
        /// 楼层
        /// </summary>
        [DataMember]
        public virtual string FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }

        private string _floorcode;
        /// <summary>
        /// 楼层编码
        /// </summary>
        [DataMember]
        public virtual string FloorCode
        {
            get { return _floorcode; }
            set { _floorcode = value; }
        }

        private int _floorseqno;
        /// <summary>
        /// 楼层排序
        /// </summary>
        [DataMember]
        public virtual int FloorSeqNo
        {
            get { return _floorseqno; }
            set { _floorseqno = value; }
        }

        private int _cellid;
        /// <summary>
        /// 单元ID
        /// </summary>
        [DataMember]
        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }

        /// <summary>
        /// Cells is labelled as a building block although it sits beside the cell ID and code; it
        /// still appears in RoomFullName after Building.
        /// </summary>
        private string _cells;
        /// <summary>
        /// 幢
        /// </summary>
        [DataMember]
        public virtual string Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        private string _cellcode;
        /// <summary>
        /// 单元编码
        /// </summary>
        [DataMember]
        public virtual string CellCode
        {
            get { return _cellcode; }
            set { _cellcode = value; }
        }

        private int _housetype;
        /// <summary>
        /// 房屋类型(1独栋，2双拼，3联排，4多层、5高层)
        /// </summary>
        [DataMember]
        public virtual int HouseType
        {
            get { return _housetype; }
            set { _housetype = value; }
        }

        private int _houseuse;
        /// <summary>
        /// 房屋用途（1住宅，2办公，3仓库，4厂房，5其他）
        /// </summary>
        [DataMember]
        public virtual int HouseUse
        {
            get { return _houseuse; }
            set { _houseuse = value; }
        }

        private int _houserighttype;
        /// <summary>
        /// 产权性质(1商品房，2经济适用房，3小产权房，4安置房，5廉租房，6公租房，7自购房，8租赁，9其他)
        /// </summary>
        [DataMember]
        public virtual int HouseRightType
        {
            get { return _houserighttype; }
            set { _houserighttype = value; }
        }

        private string _ownername;
        /// <summary>
        /// 业主姓名
        /// </summary>
        [DataMember]
        public virtual string OwnerName
        {
            get { return _ownername; }
            set { _ownername = value; }
        }

        /// <summary>
        /// OwnerCountry values run from 1 to 5, with 5 covering every foreign nationality.
        /// </summary>
        private int _ownercountry;
        /// <summary>
        /// 国籍地区（1：中国，2：中国香港，3：中国澳门，4：中国台湾，5：外国）
        /// </summary>
        [DataMember]
        public virtual int OwnerCountry
        {
            get { return _ownercountry; }
            set { _ownercountry = value; }
        }

        private int _owneridentitytype;
        /// <summary>
        /// 证件类型(1身份证，2护照，3军人证，4港澳通行证，5港澳居住证，6台湾通行证，7特别行政区护照，8外国人永久居留证，9外国人居留证)
        /// </summary>
        [DataMember]
        public virtual int OwnerIdentityType
        {
            get { return _owneridentitytype; }
            set { _owneridentitytype = value; }
        }

        private string _owneridentityno;
        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember]
        public virtual string OwnerIdentityNo
        {
            get { return _owneridentityno; }
            set { _owneridentityno = value; }
        }

        private string _ownerphone;
        /// <summary>
        /// 业主手机
        /// </summary>
        [DataMember]
        public virtual string OwnerPhone
        {
            get { return _ownerphone; }
            set { _ownerphone = value; }
        }

        /// <summary>
        /// 全称
        /// </summary>
        public virtual string RoomFullName
        {
            // Builds the display path from uptown down to room, leaving out empty parts. Example:
            // Uptown "A", Building "3", Cells empty, FloorNo "2", FullName "201" gives
            // "A->3->2->201".
            get
            {
                // When Uptown is null and a later part is present, the result starts with "->".
                var name = Uptown;
                if (!string.IsNullOrEmpty(Building))
                    name = name + "->" + Building;
                if (!string.IsNullOrEmpty(Cells))
                    name = name + "->" + Cells;
                if (!string.IsNullOrEmpty(FloorNo))
                    name = name + "->" + FloorNo;
                if (!string.IsNullOrEmpty(FullName))
                    name = name + "->" + FullName;
                return name;
            }
        }
    }
}
