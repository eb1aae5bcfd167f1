using System.Runtime.Serialization;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// Serialisable device tree node. Parent is not a DataMember, so it is dropped on serialisation
    /// and only Children are carried.
    /// </summary>
    [DataContract]
    public class DeviceModel : DeviceBase
    {
        private string _DeviceType;
        private int _Status;
        private DateTime _StartDate;
        private string _Remark;
        private DeviceModel _Parent;
        private List<DeviceModel> _Children;

        /// <summary>
        /// 设备类型 路障控制器(BarrierCtrl) 车检器(CarIns) 通道控制器(ChannelCtrl) 监控摄像头(Monitor) 保障网关(NetGuard)
        /// </summary>
        [DataMember]
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        /// <summary>
        /// 设备状态 
        /// 0-设备初始状态 不开放使用 1-正常使用中 2-临时停用 3-与设备连接测试中 4-等待第一次插入 5-应用程序退出待覆盖
        /// 6-数据签到处理中 7-远程升级处理中 8-停车计费处理中 9-临时充值退款
        /// </summary> 
        [DataMember]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// 启用日期
        /// </summary>
        [DataMember]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        public DeviceModel Parent
        {
            // This back-reference is excluded from the contract, which keeps serialisation from
            // following the cycle between parent and children.
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// 子节点
        /// </summary>
        [DataMember]
        public List<DeviceModel> Children
        {
            get { return _Children; }
            set { _Children = value; }
        }
    }
}
