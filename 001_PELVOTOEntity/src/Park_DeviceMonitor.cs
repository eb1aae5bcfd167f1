using System;
using System.Data;

namespace PELVOTO.Entity
{
    /* Park_DeviceMonitor
     * ID  string  设备Key
     * Name    string  设备名称
     * DeviceType  string  设备类型
     * Status  Integer 设备状态(1:正常，0：异常)
     * StatusMsg   string  设备状态信息
     * OccurTime   DateTime    状态时间
     */
    /// <summary>
    /// 设备监控对象
    /// </summary>
    public class Park_DeviceMonitor
    {
        /// <summary>
        /// Status uses 1 for normal and 0 for abnormal. Because Status is an int, 0 is also its
        /// default, so an instance whose Status was never set reads as abnormal.
        /// </summary>
        public Park_DeviceMonitor(IDataReader dr)
        {

        }
        /// <summary>
        /// 设备类型(Lane:车道，CheckEqp:设备)
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 设备状态【1:正常，0：异常】
        /// </summary>
        public int Status { set; get; }
        /// <summary>
        /// 设备状态信息
        /// </summary>
        public string StatusMsg { get; set; }
        /// <summary>
        /// 发生事件时间
        /// </summary>
        public DateTime OccurTime { get; set; }
    }
}
