using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// Shared device fields carried by the derived models over data contracts.
    /// </summary>
    [DataContract]
    public class DeviceBase : ResultData
    {
        //具体信息请查看 Sys_Device表
        public DeviceBase()
        {
            // No device uses -1 as a parent, so an unset parent matches nothing when used as a
            // filter.
            PDeviceID = -1;//父编号设为-1 为设置好数据库检索结果为空
        }

        [DataMember]
        public int SyncType { get; set; }//同步类型:1-增加,2-修改、3-删除
        [DataMember]
        public int SyncVersion { get; set; }
        [DataMember]
        public int DeviceID { get; set; }//设备编号(从YYYDDDTTT格式序号开始,如100001001)
        [DataMember]
        public string DeviceName { get; set; }//设备名称
        [DataMember]
        public int DeviceTypeID { get; set; }//设备类别(如电脑、JB300计价器、出口读卡器...)
        [DataMember]
        public int PDeviceID { get; set; }//父设备编号
        [DataMember]
        public int ModuleID { get; set; }//所属模块编号
        [DataMember]
        public int SiteID { get; set; }//站点编号
        [DataMember]
        public string Description { get; set; }//描述
        /// <summary>
        /// Holds the ID of the real device standing behind this one, used for a backup card
        /// machine.
        /// </summary>
        [DataMember]
        public int RealDeviceID { get; set; }//备卡机
    }
}
