/*
 * Holds one access-control controller's settings, placement and last-known live state as a flat
 * set of auto-properties, with no logic, defaults or validation of its own. Callers fill it and
 * read it only through the property setters and getters, and any value passes straight through.
 * Many integer members hold coded values whose meanings appear in their summaries, but nothing
 * here checks that an assigned number falls within those sets. It derives from
 * tordenia.os.Util.ResultData, so an instance can be passed anywhere that base type is expected.
 * All members except AutoID, AreaIDSName, ControllerLastRecordIndex and FireAlert are virtual, so
 * a derived class can override those and not the four.
 */
using System;


namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// With DataContract, the data contract serializer writes only the members marked DataMember.
    /// FCStTime and FCEndTime lack that mark, so they are dropped on serialization and come back
    /// null after a round trip. No member sets a Name, so each property's own name is its
    /// serialized name, and renaming a property changes the serialized form.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class ControllerModel : tordenia.os.Util.ResultData
    {
        #region 属性

        /// <summary>
        /// 自动编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public long AutoID { get; set; }

        /// <summary>
        /// 控制器号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string ControllerNo { get; set; }

        /// <summary>
        /// 工作站号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string WorkStationNo { get; set; }

        /// <summary>
        /// 设备ID(10207DC,26090,30006)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int DeviceID { get; set; }

        /// <summary>
        /// 通讯方式(Do:0,TCP:1,RS232:2,RS485:3,TCPIP:4,COM:5)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CommType { get; set; }

        /// <summary>
        /// 通道(口1:1,口2:2,口3:3,口4:4,...)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string Channel { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int Address { get; set; }

        /// <summary>
        /// 逻辑地址
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int LogicAddr { get; set; }

        /// <summary>
        /// 控制器位置(区外:0,区内:1)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int Location { get; set; }

        /// <summary>
        /// 区域编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string AreaNo { get; set; }

        /// <summary>
        /// 控制器组号：本控制器联动的控制器组
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CtrlGroupID { get; set; }

        /// <summary>
        /// 控制器类型(1000,2000,3000,5000,6000,7000)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CtrlType { get; set; }

        /// <summary>
        /// 多门数：门号为1，3，5，7的控制器为0，门号为2，4，6，8的控制器为1，
        ///     6000排列设备为2，6000并列设备为3，7000为4，1000为5
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int MultiCount { get; set; }

        /// <summary>
        /// 门类型(门为0，抽屉为1)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int DoorType { get; set; }

        /// <summary>
        /// 防尾随(普通模式为0，防尾随模式为1)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual bool AntiFollow { get; set; }

        /// <summary>
        /// 梯控：出入标志(出为0，入为1)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int IOFlag { get; set; }

        /// <summary>
        /// 开门模式：(1.进1出1,2.进1出0,3.进0出1)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int OpenMode { get; set; }

        /// <summary>
        /// 开门延时(s)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int OpenDelay { get; set; }

        /// <summary>
        /// 刷卡间隔(s)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CardInterval { get; set; }

        /// <summary>
        /// 胁迫码
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string MenaceSignal { get; set; }

        /// <summary>
        /// 首卡开门标志(0为不开启,1为开启)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual bool FirstCard { get; set; }

        /// <summary>
        /// 首卡刷卡开始时间
        /// </summary>
        public virtual System.Nullable<System.DateTime> FCStTime { get; set; }

        /// <summary>
        /// 首卡刷卡结束时间
        /// </summary>
        public virtual System.Nullable<System.DateTime> FCEndTime { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string CompanyName { get; set; }

        /// <summary>
        /// LOGO链接地址
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string Logo { get; set; }

        /// <summary>
        /// 备注说明
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string Remark { get; set; }

        /// <summary>
        /// 创建人员ID
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int COperID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual DateTime CDateTime { get; set; }

        /// <summary>
        /// 修改人员ID
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int LMOperID { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual Nullable<System.DateTime> LMDateTime { get; set; }

        /// <summary>
        /// 是否使用锁磁
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual bool HasMagnet { get; set; }

        /// <summary>
        /// 磁力锁延时时间(秒)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int MagnetTime { get; set; }

        /// <summary>
        /// 刷卡间隔(s)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CardInterval2 { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string MACAddr { get; set; }

        /// <summary>
        /// 楼栋编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CellID { get; set; }

        /// <summary>
        /// 所在楼层编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int FloorNo { get; set; }

        /// <summary>
        /// 房间号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int RoomID { get; set; }

        /// <summary>
        /// 房间控制器网内对应的上级控制器
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string MainCtrlNo { get; set; }

        /// <summary>
        /// 门磁状态0正常1断线
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int RealStatus { get; set; }

        /// <summary>
        /// 门禁状态0正常1门打开
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int DoorState { get; set; }

        /// <summary>
        /// 控制器状态(0关闭1正常2超时)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CtrlState { get; set; }

        /// <summary>
        /// 门报警信号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int AlarmSign { get; set; }

        /// <summary>
        /// 门号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int DoorNo { get; set; }

        /// <summary>
        /// 卡材质:1是IC卡;2是门卡;3是指纹;4是掌纹;5是虹膜6是视频头;7是人脸
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CardMaterial { get; set; }

        /// <summary>
        /// 当前卡号(兼带指纹和人头像)
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string CardID { get; set; }

        /// <summary>
        /// 出入时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual Nullable<System.DateTime> IODateTime { get; set; }

        /// <summary>
        /// 控制器版本
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int CtrlVersion { get; set; }

        /// <summary>
        /// 节点编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string NodeNo { get; set; }

        /// <summary>
        /// 读头类型
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual int KeyboardType { get; set; }
        /// <summary>
        /// 多区域编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string AreaIDS { get; set; }
        /// <summary>
        /// 多区域名称
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string AreaIDSName { get; set; }
        /// <summary>
        /// 读头组名称
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual string FullName { get; set; }

        /// <summary>
        /// 控制器开始日志下传位置
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public long ControllerLastRecordIndex { get; set; }

        /// <summary>
        /// 第二响应报警
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool FireAlert { get; set; }

        #endregion
    }
}
