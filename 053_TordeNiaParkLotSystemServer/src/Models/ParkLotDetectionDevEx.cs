/*
 * Extends the detection device entity with state the server keeps while working with the device:
 * SDK login and analyzer handles, reconnect and snapshot flags, idle time and a plate whitelist.
 * Both constructors set FreeTime far into the future, and the second also copies the entity's
 * stored fields.
 */
using TordeNia.ParkLotSystem.Server.Services;
using NetSDKCS;
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Common;

#region 临时直接调用223SDK需要的命名空间
using TordeNia.ParkLotSystem.Server.SDK;

#endregion


namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 探测端扩展
    /// </summary>
    public class ParkLotDetectionDevEx : Entity.PLS_ParkLotDetectionDev
    {

        #region 将给Vxxx使用的
        /// <summary>
        /// 登录句柄
        /// </summary>
        public int LoginID { get; set; }

        /// <summary>
        /// 普通车位探测句柄(由SDK使用)
        /// </summary>
        public int lAnalyzerHandle { get; set; }

        /// <summary>
        /// 设备地磁非占位占位成功后，截拍识别车牌时使用(由SDK使用)
        /// </summary>
        public int lAnalyzerHandle1 { get; set; }

        /// <summary>
        /// 旋转车位探测句柄(由SDK使用)
        /// </summary>
        public int[] lAnalyzerHandle2 { get; set; }

        /// <summary>
        /// 最后一次连接视频项目的时间，用于自动连接功能
        /// </summary>
        public DateTime AutoConnectTime { get; set; }

        /// <summary>
        /// 空白时间，
        /// </summary>
        public DateTime FreeTime { get; set; }

        /// <summary>
        /// 是否需要重新连接，
        /// </summary>
        public bool NeedReconnect { get; set; } = false;

        /// <summary>
        /// 设备地磁非占位占位成功后，截拍识别车牌时使用(标识占位开始后是否截到图，如果截到则等该工作结束后在截拍，如果没截到则占位结束后立即截拍)
        /// </summary>
        public bool IsSnapFinally = false;

        /// <summary>
        /// 设备是否执行截拍中，
        /// </summary>
        public bool Doing { get; set; } = false;

        /// <summary>
        /// 头车牌上传的白名单列表
        /// </summary>
        public List<WhiteListInfo> WhiteListInfos { get; set; }

        /// <summary>
        /// Stays IntPtr.Zero, and Handle stays 0, until something assigns them.
        /// </summary>
        public IntPtr m_LoginHandle = IntPtr.Zero;
        public int Handle = 0;

        #endregion

        #region 构造
        public ParkLotDetectionDevEx()
        {
            // Set 99 years ahead, so FreeTime stays in the future until a real time is assigned.
            FreeTime = DateTime.Now.AddYears(99);
        }

        /// <summary>
        /// Copies only the listed entity fields; every runtime member keeps its default, such as
        /// null for WhiteListInfos and lAnalyzerHandle2.
        /// </summary>
        public ParkLotDetectionDevEx(Entity.PLS_ParkLotDetectionDev entity)
        {
            this.DevNo = entity.DevNo;
            this.FullName = entity.FullName;
            this.IP = entity.IP;
            this.MapNo = entity.MapNo;
            this.ParkLotNo1 = entity.ParkLotNo1;
            this.ParkLotNo2 = entity.ParkLotNo2;
            this.Port = entity.Port;
            this.PW = entity.PW;
            this.UserName = entity.UserName;
            this.GroupNo = entity.GroupNo;
            this.AreaNo = entity.AreaNo;
            this.IsGroupDev = entity.IsGroupDev;
            this.From = entity.From;
            this.To = entity.To;
            this.EnablePlaneParkingGuidance = entity.EnablePlaneParkingGuidance;
            // Set here too because this constructor does not chain to the parameterless one.
            FreeTime = DateTime.Now.AddYears(99);
        }

        #endregion

        public bool BTransComChannel = false; //是否正在透明通道中
    }
}
