/*
 * Describes one door-control device record for upload. Each property is mapped by data contract
 * attributes to a wire key, which is either an explicit Name such as MJBM or the property name
 * itself. The static From method builds a record from a DoorModel and an optional RoomModel. It
 * pulls region, network, classification and management values from BravovexConfig, composes the
 * device code and install address, and checks the coordinates. The parameterless constructor sets
 * defaults for JSLX, Status, GLDW and SCLX, and From overwrites each of them. Records of this type
 * are what BravovexBusiness.UploadAcssDeviceInfo posts, one record per request.
 */
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Room;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// 广州市公安局接口服务：门控设备类型结构参数
    /// </summary>
    [DataContract]
    public class BravovexAcssDeviceInfo : tordenia.os.Util.ResultData
    {
        /// <summary>
        /// Backing field for Code, sent under the key MJBM. From composes this value from config
        /// values and the door's AutoID instead of copying an existing code.
        /// </summary>
        private string daq;
        /// <summary>
        /// 设备编码
        /// </summary>
        [DataMember(Name = "MJBM")]
        public string Code
        {
            get { return daq; }
            set { daq = value; }
        }
        /// <summary>
        /// Holds the door's own MonDeviceNo, sent as YMJBM next to the composed Code so that both
        /// identifiers travel together.
        /// </summary>
        private string dar;
        /// <summary>
        /// 原设备编码
        /// </summary>
        [DataMember(Name = "YMJBM")]
        public string OriginalCode
        {
            get { return dar; }
            set { dar = value; }
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        private string das;
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember(Name = "MJMC")]
        public string Name
        {
            get { return das; }
            set { das = value; }
        }
        private string dat;
        /// <summary>
        /// 设备型号，可选
        /// </summary>
        [DataMember(Name = "SBXH")]
        public string Model
        {
            get { return dat; }
            set { dat = value; }
        }
        /// <summary>
        /// Stays null unless BravovexConfig.SecurityZoneEnabled is set. Because EmitDefaultValue is
        /// false, a data contract serializer then leaves the ZGAFQ_ID key out instead of sending
        /// null.
        /// </summary>
        private string dau;
        /// <summary>
        /// 所属安全域
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ZGAFQ_ID
        {
            get { return dau; }
            set { dau = value; }
        }
        private string dav;
        /// <summary>
        /// 行政区划
        /// </summary>
        [DataMember]
        public string XZQH
        {
            get { return dav; }
            set { dav = value; }
        }
        private string daw;
        /// <summary>
        /// 安装地址
        /// </summary>
        [DataMember]
        public string AZDZ
        {
            get { return daw; }
            set { daw = value; }
        }
        private string dax;
        /// <summary>
        /// 所属实有警种
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string SBSZJLX
        {
            get { return dax; }
            set { dax = value; }
        }
        private string day;
        /// <summary>
        /// 所属一级标准分类
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string SBSZSQC
        {
            get { return day; }
            set { day = value; }
        }
        private string daz;
        /// <summary>
        /// 所属二级标准分类
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string SBSZJWQ
        {
            get { return daz; }
            set { daz = value; }
        }
        private string dba;
        /// <summary>
        /// 接口类型
        /// </summary>
        [DataMember]
        public string JSLX
        {
            get { return dba; }
            set { dba = value; }
        }
        /// <summary>
        /// From sets this field and ZXLB to null. Under data contract serialization with
        /// EmitDefaultValue false, neither key then appears in the output.
        /// </summary>
        private string dbb;
        /// <summary>
        /// 最新时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ZXSJ
        {
            get { return dbb; }
            set { dbb = value; }
        }
        private string dbc;
        /// <summary>
        /// 最新类别
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ZXLB
        {
            get { return dbc; }
            set { dbc = value; }
        }

        /// <summary>
        /// Decimal coordinate sent as JD. From copies it from the door and rejects a zero value
        /// unless the status is 4.
        /// </summary>
        private decimal dbd;
        /// <summary>
        /// 经度
        /// </summary>
        [DataMember(Name = "JD")]
        public decimal Longitude
        {
            get { return dbd; }
            set { dbd = value; }
        }
        private decimal dbe;
        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember(Name = "WD")]
        public decimal Latitude
        {
            get { return dbe; }
            set { dbe = value; }
        }
        private string dbf;
        /// <summary>
        /// 生产厂家，可选
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Name = "SBCS")]
        public string Manufacturer
        {
            get { return dbf; }
            set { dbf = value; }
        }
        private string dbg;
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Name = "MJZT")]
        public string Status
        {
            get { return dbg; }
            set { dbg = value; }
        }
        /// <summary>
        /// Picture content copied unchanged from DoorModel.Picture. It is a plain DataMember, so a
        /// null value is still emitted rather than skipped.
        /// </summary>
        private string dbh;
        /// <summary>
        /// 图片
        /// </summary>
        [DataMember]
        public string SJZP_DATA
        {
            get { return dbh; }
            set { dbh = value; }
        }

        private string dbi;
        /// <summary>
        /// 管理单位
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string GLDW
        {
            get { return dbi; }
            set { dbi = value; }
        }
        private string dbj;
        /// <summary>
        /// 生成类型
        /// </summary>
        [DataMember]
        public string SCLX
        {
            get { return dbj; }
            set { dbj = value; }
        }
        /// <summary>
        /// From sets this to the local clock time when the record is built, formatted by
        /// DateUtil.ToLongText. It is not the time of any door event.
        /// </summary>
        private string dbk;
        /// <summary>
        /// 数据采集时间
        /// </summary>
        [DataMember(Name = "CJSJ")]
        public string CollectTime
        {
            get { return dbk; }
            set { dbk = value; }
        }

        /// <summary>
        /// Defaults for a record built directly: JSLX "2", Status "1", GLDW from config and SCLX
        /// "1". From replaces all four, so these literals survive only when the constructor is used
        /// on its own.
        /// </summary>
        public BravovexAcssDeviceInfo()
        {
            JSLX = "2";
            Status = "1";
            GLDW = BravovexConfig.GLDW;
            SCLX = "1";
        }

        /// <summary>
        /// 由已知数据构建对象
        /// </summary>
        /// <param name="uploadData">门控数据模型</param>
        /// <param name="roomInfo">门控所在房间信息，可为NULL</param>
        /// <param name="status">状态：1正常，2故障，3离线，4停用</param>
        public static BravovexAcssDeviceInfo From(DoorModel uploadData, RoomModel roomInfo, string status)
        {
            // A null door yields null rather than an exception, so a caller must check the result
            // before uploading it.
            if (uploadData == null)
            {
                return null;
            }
            else
            {
                BravovexAcssDeviceInfo data = new BravovexAcssDeviceInfo();
                data.XZQH = BravovexConfig.XZQHBM;
                string hybm = BravovexConfig.HYBM;//网元ID编码
                string networkIdentification = BravovexConfig.NetworkIdentification;
                // The code joins, with no separators: region code, HYBM, the fixed digits 195, the
                // network identification, and AutoID left-padded with zeros to six digits. For
                // example, A1, B2, C3 and AutoID 42 give A1B2195C3000042. PadLeft never truncates,
                // so AutoID 1234567 keeps all seven digits.
                data.Code = string.Format("{0}{1}195{2}{3}", data.XZQH, hybm, networkIdentification, uploadData.AutoID.ToString().PadLeft(6, '0'));
                data.OriginalCode = uploadData.MonDeviceNo;
                // Name prefers the room's FullName when a room is given and otherwise falls back
                // to the door name. The same null test chooses the address form below.
                data.Name = roomInfo == null ? uploadData.DoorName : roomInfo.FullName;
                data.Model = uploadData.Model;
                if (BravovexConfig.SecurityZoneEnabled)
                {
                    data.ZGAFQ_ID = BravovexConfig.ZGAFQ_ID;
                }
                data.SBSZJLX = BravovexConfig.SBSZJLX;
                // The address joins its parts without separators. With no room it is SBSZJLX, the
                // community name and the door name. With a room, Building, FloorNo and Cells come
                // before the room's FullName, so X, Y, 1, 2, 3 and 301 give XY123301.
                if (roomInfo == null)
                {
                    data.AZDZ = data.SBSZJLX + BravovexConfig.CommunityName + uploadData.DoorName;
                }
                else
                {
                    data.AZDZ = data.SBSZJLX + BravovexConfig.CommunityName + roomInfo.Building + roomInfo.FloorNo + roomInfo.Cells + roomInfo.FullName;
                }
                data.SBSZSQC = BravovexConfig.SBSZSQC;
                data.SBSZJWQ = BravovexConfig.SBSZJWQ;
                // JSLX, and GLDW and SCLX below, come from BravovexConfig here, replacing the
                // constructor's literals.
                data.JSLX = BravovexConfig.JSLX;
                data.ZXSJ = null;
                data.ZXLB = null;
                // Status "4" skips the coordinate check, so such a record may carry zero
                // coordinates. Any other status, null included, throws when either longitude or
                // latitude is zero, and that aborts the whole build.
                if (status != "4")
                {
                    if (uploadData.Longitude == 0 || uploadData.Latitude == 0)
                    {
                        throw new Exception(string.Format("门点参数[{0}]必须设置经纬度", uploadData.DoorName));
                    }
                }
                data.Longitude = uploadData.Longitude;
                data.Latitude = uploadData.Latitude;
                // The manufacturer value comes from the global MerchantID, not from the door
                // model.
                data.Manufacturer = tordenia.os.Util.Config.MerchantID;
                data.Status = status;
                data.SJZP_DATA = uploadData.Picture;
                data.GLDW = BravovexConfig.GLDW;
                data.SCLX = BravovexConfig.SCLX;
                data.CollectTime = tordenia.os.Util.DateUtil.ToLongText(DateTime.Now);
                return data;
            }
        }
    }
}
