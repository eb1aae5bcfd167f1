/*
 * Holds the park description sent to the SzZhtc platform as a data contract, so only members
 * marked DataMember are serialized, under the lower-camel names given in each attribute. The
 * constructor fills the core fields from the static SzZhtcConfig values, and callers assign the
 * rest before sending. Members with EmitDefaultValue = false are left out of the output while they
 * hold their type default: null for strings and lists, 0 for ints. Members without it are always
 * written, so unassigned ones go out as null or 0.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    /// <summary>
    /// DataContract makes serialization opt-in: a property added here without a DataMember
    /// attribute is never sent.
    /// </summary>
    [DataContract]
    public class SzZhtcParkInfoRequest
    {
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            get;
            set;
        }

        /// <summary>
        /// 停车场平台自编号
        /// </summary>
        [DataMember(Name = "parkNo", EmitDefaultValue = false, IsRequired = false)]
        public string ParkNo
        {
            // The constructor never sets ParkNo, so it stays null and the "parkNo" key is dropped
            // unless a caller assigns it; IsRequired = false also lets incoming data omit it.
            get;
            set;
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get;
            set;
        }

        /// <summary>
        ///  路内停车路段名称；路外填空
        /// </summary>
        [DataMember(Name = "roadName", EmitDefaultValue = false, IsRequired = false)]
        public string RoadName
        {
            // Null and empty behave differently here: null drops the "roadName" key, while "" is
            // written as an empty value, so choose deliberately for off-road parks.
            get;
            set;
        }

        /// <summary>
        /// 停车场类别 1：路内 2：路外
        /// </summary>
        [DataMember(Name = "parkType")]
        public int ParkType
        {
            get;
            set;
        }

        /// <summary>
        /// 是否封闭式停车场1：是 0：否 范围值：0_1 调用停车场状态接口时，如果为封闭式停车场，该字段必输
        /// </summary>
        [DataMember(Name = "isGarage")]
        public int IsGarage
        {
            // Not set by the constructor and always emitted, so a new instance reports 0 unless a
            // caller sets it to 1.
            get;
            set;
        }

        /// <summary>
        /// 地址
        /// </summary>
        [DataMember(Name = "address")]
        public string Address
        {
            get;
            set;
        }

        /// <summary>
        /// 经度
        /// </summary>
        [DataMember(Name = "longitude")]
        public double Longitude
        {
            // Copied from SzZhtcConfig as a double and always written, so an unconfigured value
            // goes out as 0 rather than being omitted.
            get;
            set;
        }

        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember(Name = "latitude")]
        public double Latitude
        {
            get;
            set;
        }

        /// <summary>
        /// 省行政区划代码，例如：广东省440000
        /// </summary>
        [DataMember(Name = "provinceCode")]
        public string ProvinceCode
        {
            get;
            set;
        }

        /// <summary>
        /// 市行政区划代码，例如：深圳市440300；其它地区若无市级可不填；
        /// </summary>
        [DataMember(Name = "cityCode", EmitDefaultValue = false, IsRequired = false)]
        public string CityCode
        {
            // Null omits "cityCode" entirely, which is how a region without a city level can leave
            // it out; an empty string would still be sent.
            get;
            set;
        }

        /// <summary>
        /// 区行政区划代码，例如：南山区440305
        /// </summary>
        [DataMember(Name = "areaCode", EmitDefaultValue = false, IsRequired = false)]
        public string AreaCode
        {
            get;
            set;
        }

        /// <summary>
        /// 总泊位数,大于等于0
        /// </summary>
        [DataMember(Name = "totalSpaces")]
        public int TotalSpaces
        {
            get;
            set;
        }

        /// <summary>
        /// 临时泊位数, 大于等于0
        /// </summary>
        [DataMember(Name = "reservableSpaces")]
        public int ReservableSpaces
        {
            get;
            set;
        }

        /// <summary>
        /// 线下封闭式停车场的充电泊位总数 大于等于0；
        /// </summary>
        [DataMember(Name = "totalCharingSpaces")]
        public int TotalCharingSpaces
        {
            // Filled from SzZhtcConfig.TotalCharingSpaces; the member name keeps the "Charing"
            // spelling, so it must match the platform key exactly.
            get;
            set;
        }

        /// <summary>
        /// 可线上预约充电泊位数 大于等于0；要出独立泊位数，否则可能会导致决策出现问题。
        /// </summary>
        [DataMember(Name = "totalReservableCharingSpaces")]
        public int TotalReservableCharingSpaces
        {
            get;
            set;
        }

        /// <summary>
        /// 综合泊位数必填 大于等于0；要出独立泊位数，否则可能会导致决策出现问题。
        /// </summary>
        [DataMember(Name = "sharedSpaces", EmitDefaultValue = false, IsRequired = false)]
        public int SharedSpaces
        {
            // For an int, EmitDefaultValue = false means the value 0 is never sent: SharedSpaces =
            // 0 writes no "sharedSpaces" key, while 5 writes "sharedSpaces":5. The constructor
            // does not set it, so it is absent by default.
            get;
            set;
        }

        /// <summary>
        /// 业委会信息
        /// </summary>
        [DataMember(Name = "committeeInfo", EmitDefaultValue = false, IsRequired = false)]
        public string CommitteeInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 公示信息
        /// </summary>
        [DataMember(Name = "publicInfos", EmitDefaultValue = false, IsRequired = false)]
        public string PublicInfos
        {
            get;
            set;
        }

        /// <summary>
        /// 服务方式，1 预约和临停共用 2只做预约停车 3 只做临停
        /// </summary>
        [DataMember(Name = "serviceType")]
        public int ServiceType
        {
            get;
            set;
        }

        /// <summary>
        /// 收费描述
        /// </summary>
        [DataMember(Name = "chargeDesc", EmitDefaultValue = false, IsRequired = false)]
        public string ChargeDesc
        {
            get;
            set;
        }

        /// <summary>
        /// 主图片 下发给平台的文件ID， 参见照片上传接口；
        /// </summary>
        [DataMember(Name = "imageId")]
        public string ImageId
        {
            // Unlike the other image IDs, this one has no EmitDefaultValue = false, so it is
            // written even while still null; the constructor does not fill it.
            get;
            set;
        }

        /// <summary>
        /// 地图图片 下发给平台的文件ID， 参见照片上传接口；
        /// </summary>
        [DataMember(Name = "mapImageId", EmitDefaultValue = false, IsRequired = false)]
        public string MapImageId
        {
            get;
            set;
        }

        /// <summary>
        /// 停车场泊位 下发给平台的文件ID， 参见照片上传接口；
        /// </summary>
        [DataMember(Name = "parkingSpaceImageId", EmitDefaultValue = false, IsRequired = false)]
        public string ParkingSpaceImageId
        {
            get;
            set;
        }

        /// <summary>
        /// 停车场管理员联系人多个联系人用英文;分割
        /// </summary>
        [DataMember(Name = "contacts", EmitDefaultValue = false, IsRequired = false)]
        public string Contacts
        {
            // Several contacts travel as one string joined with ';' rather than as a list, and Tel
            // uses the same separator, so the two strings are expected to line up entry by entry.
            get;
            set;
        }

        /// <summary>
        /// 停车场管理员联系人电话，多个电话号码用英文;分割
        /// </summary>
        [DataMember(Name = "tel", EmitDefaultValue = false, IsRequired = false)]
        public string Tel
        {
            get;
            set;
        }

        /// <summary>
        /// 业务状态
        /// 停车场状态200：服务中 201：维护中; 202: 已关闭
        /// 停车收费状态可预约、可充电、可路段停车（300：满 301：闲 302：临时不对外服务; 303 ：已关闭）
        /// 可预约、可充电、可路段停车状态返回多个,状态按位表示：300:转换为二进制000（满）
        /// 301:转换为二进制001（闲）302:转换为二进制010（临时不对外服务） 向上迭代
        /// </summary>
        [DataMember(Name = "bizStatus")]
        public int BizStatus
        {
            // Always emitted; the constructor sets the literal 1 here instead of reading
            // SzZhtcConfig, so any other status must be assigned after construction.
            get;
            set;
        }

        /// <summary>
        /// 停车场所属单位号
        /// </summary>
        [DataMember(Name = "belongUnitCode", EmitDefaultValue = false, IsRequired = false)]
        public string BelongUnitCode
        {
            get;
            set;
        }

        /// <summary>
        /// 实际运营方单位号
        /// </summary>
        [DataMember(Name = "operationUnitCode", EmitDefaultValue = false, IsRequired = false)]
        public string OperationUnitCode
        {
            get;
            set;
        }

        /// <summary>
        /// 智慧停车信息平台方 单位号
        /// </summary>
        [DataMember(Name = "sysServiceProviderCode", EmitDefaultValue = false, IsRequired = false)]
        public string SysServiceProviderCode
        {
            get;
            set;
        }

        /// <summary>
        /// 是否允许预约1: 允许预约0: 不允许预约
        /// </summary>
        [DataMember(Name = "reservable")]
        public int Reservable
        {
            // Copied from SzZhtcConfig.Reservable and always written, so 0 is sent explicitly
            // rather than omitted.
            get;
            set;
        }

        /// <summary>
        /// 停车场性质 0其他 1 路面停车场 2路外停车场
        /// </summary>
        [DataMember(Name = "natureType", EmitDefaultValue = false, IsRequired = false)]
        public int NatureType
        {
            // Because 0 is the int default and EmitDefaultValue is false, the 0 category is never
            // written; only 1 or 2 reach the output.
            get;
            set;
        }

        /// <summary>
        /// 停车场结构类型 0 其他 1 平层露天2 平层封闭 3 立体
        /// </summary>
        [DataMember(Name = "structuralType", EmitDefaultValue = false, IsRequired = false)]
        public int StructuralType
        {
            // Same rule as NatureType: 0 is dropped, so only 1, 2 or 3 appear in the output.
            get;
            set;
        }

        /// <summary>
        /// 停车场结构形态 下发给平台的文件ID， 参见照片上传接口；
        /// </summary>
        [DataMember(Name = "structuralPhotoId", EmitDefaultValue = false, IsRequired = false)]
        public string StructuralPhotoId
        {
            get;
            set;
        }

        /// <summary>
        /// 图像id集合
        /// </summary>
        [DataMember(Name = "photoIds", EmitDefaultValue = false, IsRequired = false)]
        public List<string> PhotoIds
        {
            // A null list omits "photoIds", while an empty list is still written as an empty
            // array.
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark", EmitDefaultValue = false, IsRequired = false)]
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// 预留自定义字段1
        /// </summary>
        [DataMember(Name = "field1", EmitDefaultValue = false, IsRequired = false)]
        public string Field1
        {
            // Field1 through Field5 are never set here and stay null, so none of them appears in
            // the output unless a caller assigns it.
            get;
            set;
        }

        /// <summary>
        /// 预留自定义字段2
        /// </summary>
        [DataMember(Name = "field2", EmitDefaultValue = false, IsRequired = false)]
        public string Field2
        {
            get;
            set;
        }

        /// <summary>
        /// 预留自定义字段3
        /// </summary>
        [DataMember(Name = "field3", EmitDefaultValue = false, IsRequired = false)]
        public string Field3
        {
            get;
            set;
        }

        /// <summary>
        /// 预留自定义字段 4
        /// </summary>
        [DataMember(Name = "field4", EmitDefaultValue = false, IsRequired = false)]
        public string Field4
        {
            get;
            set;
        }

        /// <summary>
        /// 预留自定义字段5
        /// </summary>
        [DataMember(Name = "field5", EmitDefaultValue = false, IsRequired = false)]
        public string Field5
        {
            get;
            set;
        }

        /// <summary>
        /// Takes a snapshot of SzZhtcConfig when the object is built; later changes to the config
        /// do not reach instances that already exist. Members not listed here keep their defaults,
        /// and the EmitDefaultValue rules above decide whether those defaults are sent.
        /// </summary>
        public SzZhtcParkInfoRequest()
        {
            this.ParkCode = SzZhtcConfig.ParkCode;
            this.ParkName = SzZhtcConfig.ParkName;
            this.ParkType = SzZhtcConfig.ParkType;
            this.Address = SzZhtcConfig.Address;
            this.Longitude = SzZhtcConfig.Longitude;
            this.Latitude = SzZhtcConfig.Latitude;
            this.TotalSpaces = SzZhtcConfig.TotalSpaces;
            this.ReservableSpaces = SzZhtcConfig.ReservableSpaces;
            this.TotalCharingSpaces = SzZhtcConfig.TotalCharingSpaces;
            this.TotalReservableCharingSpaces = SzZhtcConfig.TotalReservableCharingSpaces;
            this.BizStatus = 1;
            this.Reservable = SzZhtcConfig.Reservable;
            this.ProvinceCode = SzZhtcConfig.ProvinceCode;
            this.CityCode = SzZhtcConfig.CityCode;
            this.AreaCode = SzZhtcConfig.AreaCode;
            this.ServiceType = SzZhtcConfig.ServiceType;
        }
    }
}
