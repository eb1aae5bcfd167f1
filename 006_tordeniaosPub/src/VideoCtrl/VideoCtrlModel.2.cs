using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// 录像机实体类
    /// 表名:Pub_VideoCtrl
    /// </summary>
    [DataContract]
    public class VideoCtrlModel : ResultData, ClientSyncCommunicatorRequest
    {
        #region "字段成员"

            /// <summary>
            /// Each field below backs exactly one property and is serialized through that
            /// property's DataMember attribute, not directly.
            /// </summary>
            private int autoID;

            private string fullName;

            private string controllerNo;

            private string vendor;

            private string otherID;

            private string deviceID;

            private string address;

            private string netmask;

            private string gateway;

            private int portNo;

            private string location;

            private string installAddress;

            private string password;

            private bool isEnroll;

            private bool isBind;

            private string serialNo;

            private string mac;

            private string otherKey;

            private int ioFlag;

            /// <summary>
            /// Longitude and latitude are decimal so coordinates keep their exact digits when
            /// serialized and stored.
            /// </summary>
            private decimal longitude;

            private decimal latitude;

            private string remark;

            /// <summary>
            /// Creator, modifier and their times are nullable so a record not yet saved can carry
            /// no audit values.
            /// </summary>
            private int? cOperID;

            private DateTime? cDateTime;

            private int? lmOperID;

            private DateTime? lmDateTime;

            /// <summary>
            /// The three sync times are null until the first transfer or deletion has been recorded
            /// for this recorder.
            /// </summary>
            private DateTime? lrFaceDateTime;

            private DateTime? lrIORecordDateTime;

            private DateTime? ldFaceDateTime;

            private string moduleType;

        #endregion
        #region "属性"
            /// <summary>
            /// 自动ID
            /// </summary>
            [DataMember]
            public int AutoID
            {
              set
              { 
                autoID = value;
              }
              get
              {
                return autoID;
              }
            }
            
            /// <summary>
            /// 录像机名称
            /// </summary>
            [DataMember]
            public string FullName
            {
              set
              { 
                fullName = value;
              }
              get
              {
                return fullName;
              }
            }
            
            /// <summary>
            /// 控制器号
            /// </summary>
            [DataMember]
            public string ControllerNo
            {
              set
              { 
                controllerNo = value;
              }
              get
              {
                return controllerNo;
              }
            }
            
            /// <summary>
            /// 厂商 1：海康威视 2：大华
            /// </summary>
            [DataMember]
            public string Vendor
            {
              set
              { 
                vendor = value;
              }
              get
              {
                return vendor;
              }
            }
            
            /// <summary>
            /// 编码
            /// </summary>
            [DataMember]
            public string OtherID
            {
              set
              { 
                otherID = value;
              }
              get
              {
                return otherID;
              }
            }
            
            /// <summary>
            /// 海康的录像机仅有nickname有效,大华的序列号有效(2014-05-29)
            /// </summary>
            [DataMember]
            public string DeviceID
            {
              set
              { 
                deviceID = value;
              }
              get
              {
                return deviceID;
              }
            }
            
            /// <summary>
            /// IP地址
            /// </summary>
            [DataMember]
            public string Address
            {
              set
              { 
                address = value;
              }
              get
              {
                return address;
              }
            }
            
            /// <summary>
            /// 子网掩码
            /// </summary>
            [DataMember]
            public string Netmask
            {
              set
              { 
                netmask = value;
              }
              get
              {
                return netmask;
              }
            }
            
            /// <summary>
            /// 网关
            /// </summary>
            [DataMember]
            public string Gateway
            {
              set
              { 
                gateway = value;
              }
              get
              {
                return gateway;
              }
            }
            
            /// <summary>
            /// 端口号
            /// </summary>
            [DataMember]
            public int PortNo
            {
              set
              { 
                portNo = value;
              }
              get
              {
                return portNo;
              }
            }
            
            /// <summary>
            /// 安装部位
            /// </summary>
            [DataMember]
            public string Location
            {
              set
              { 
                location = value;
              }
              get
              {
                return location;
              }
            }
            
            /// <summary>
            /// 用途
            /// </summary>
            [DataMember]
            public string InstallAddress
            {
              set
              { 
                installAddress = value;
              }
              get
              {
                return installAddress;
              }
            }
            
            /// <summary>
            /// 配件 服务器密码   其他配置信息
            /// </summary>
            [DataMember]
            public string Password
            {
              set
              { 
                password = value;
              }
              get
              {
                return password;
              }
            }
            
            /// <summary>
            /// 1：登记  外部设备也登记 0：不登记  外部设备不登记
            /// </summary>
            [DataMember]
            public bool IsEnroll
            {
              set
              { 
                isEnroll = value;
              }
              get
              {
                return isEnroll;
              }
            }
            
            /// <summary>
            /// 1：绑定 需要绑定和人管理绑定 0：没有绑定  
            /// </summary>
            [DataMember]
            public bool IsBind
            {
              set
              { 
                isBind = value;
              }
              get
              {
                return isBind;
              }
            }
            
            /// <summary>
            /// 序列号,Mac ID号或内部系统设备ID号
            /// </summary>
            [DataMember]
            public string SerialNo
            {
              set
              { 
                serialNo = value;
              }
              get
              {
                return serialNo;
              }
            }
            
            /// <summary>
            /// MAC地址
            /// </summary>
            [DataMember]
            public string Mac
            {
              set
              { 
                mac = value;
              }
              get
              {
                return mac;
              }
            }
            
            /// <summary>
            /// 其他关键字
            /// </summary>
            [DataMember]
            public string OtherKey
            {
              set
              { 
                otherKey = value;
              }
              get
              {
                return otherKey;
              }
            }
            
            /// <summary>
            /// 进出口标识 1：出 2：进
            /// </summary>
            [DataMember]
            public int IOFlag
            {
              set
              { 
                ioFlag = value;
              }
              get
              {
                return ioFlag;
              }
            }

            /// <summary>
            /// 经度
            /// </summary>
            [DataMember]
            public virtual decimal Longitude
            {
              set
              { 
                longitude = value;
              }
              get
              {
                return longitude;
              }
            }
            
            /// <summary>
            /// 纬度
            /// </summary>
            [DataMember]
            public virtual decimal Latitude
            {
              set
              { 
                latitude = value;
              }
              get
              {
                return latitude;
              }
            }
            
            /// <summary>
            /// 备注
            /// </summary>
            [DataMember]
            public string Remark
            {
              set
              { 
                remark = value;
              }
              get
              {
                return remark;
              }
            }
            
            /// <summary>
            /// 创建人员
            /// </summary>
            [DataMember]
            public int? COperID
            {
              set
              { 
                cOperID = value;
              }
              get
              {
                return cOperID;
              }
            }
            
            /// <summary>
            /// 创建时间
            /// </summary>
            [DataMember]
            public DateTime? CDateTime
            {
              set
              { 
                cDateTime = value;
              }
              get
              {
                return cDateTime;
              }
            }
            
            /// <summary>
            /// 修改人员
            /// </summary>
            [DataMember]
            public int? LMOperID
            {
              set
              { 
                lmOperID = value;
              }
              get
              {
                return lmOperID;
              }
            }
            
            /// <summary>
            /// 修改时间
            /// </summary>
            [DataMember]
            public DateTime? LMDateTime
            {
              set
              { 
                lmDateTime = value;
              }
              get
              {
                return lmDateTime;
              }
            }
            
            /// <summary>
            /// 最后下传人脸记录时间
            /// </summary>
            [DataMember]
            public DateTime? LRFaceDateTime
            {
              set
              { 
                lrFaceDateTime = value;
              }
              get
              {
                return lrFaceDateTime;
              }
            }

            /// <summary>
            /// 最后下传启用进出记录时间
            /// </summary>
            [DataMember]
            public DateTime? LRIORecordDateTime
            {
                set
                {
                    lrIORecordDateTime = value;
                }
                get
                {
                    return lrIORecordDateTime;
                }
            }

            /// <summary>
            /// 最后删除人脸记录时间
            /// </summary>
            [DataMember]
            public DateTime? LDFaceDateTime
            {
                set
                { 
                    ldFaceDateTime = value;
                }
                get
                {
                    return ldFaceDateTime;
                }
            }

            /// <summary>
            /// 模块类型 (0:全部 1:采集 ......)
            /// </summary>
            [DataMember]
            public string ModuleType
            {
                set
                {
                    moduleType = value;
                }
                get
                {
                    return moduleType;
                }
            }
       #endregion

            /// <summary>
            /// 用于监控更新的设备号
            /// </summary>
            public virtual string MonDeviceNo
            {
                // Virtual so a derived record can monitor under a different number; here the
                // controller number doubles as the device number.
                get { return this.ControllerNo; }
            }
    }
}
