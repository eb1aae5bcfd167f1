/*
 * Models one parking-space indicator light that owns a list of ParkLot entries and turns their
 * occupancy into a light state. ComputeLightStatus counts lots with Status 1 and reports full (1)
 * or not full (0). SetDisplay pushes a changed state to the owning Controller and then saves it,
 * while Compute only updates the in-memory state. Both methods clear LightStatusChanged before
 * recomputing, and the LightStatus setter raises it again. The static helpers map a state to a
 * configured colour code and a colour name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.BLL;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 车位指示灯
    /// </summary>
    public class ParkingLight : IPartDevice, IDisplay
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoID { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 对应的地图编号
        /// </summary>
        public string MapNo { get; set; }

        /// <summary>
        /// 所在区域编号
        /// </summary>
        public string AreaNo { get; set; }

        /// <summary>
        /// 下属探测器编号
        /// </summary>
        public string ProbeNo { get; set; }

        /// <summary>
        /// 是否系统控制
        /// </summary>
        public bool ControlBySystem { get; set; }

        /// <summary>
        /// 当部分车位为坏位时，设置该指示灯下属正常车位停满多少个车位时指示灯显示满位（0表示所有正常车位均停满时指示灯显示满位）
        /// </summary>
        public int MaxParkLotNum { get; set; }

        /// <summary>
        /// Backing field. Writes go through LightStatus so that LightStatusChanged is raised only
        /// on a real change.
        /// </summary>
        private int _lightStatus = 0;
        /// <summary>
        /// 指示灯状态（0=绿灯/未满，1=红灯/满，2=黄灯）
        /// </summary>
        public int LightStatus
        {
            get { return _lightStatus; }
            set
            {
                // Assigning the current value leaves LightStatusChanged untouched, so the flag
                // records whether a different state was set since the last reset.
                if (value != _lightStatus)
                {
                    _lightStatus = value;
                    LightStatusChanged = true;
                }
            }
        }

        /// <summary>
        /// 指示灯状态是否发生改变
        /// </summary>
        public bool LightStatusChanged { get; private set; }

        /// <summary>
        /// 指示灯状态最后更新时间
        /// </summary>
        public DateTime LightStatusUpdateTime { get; set; }

        /// <summary>
        /// 下属节点名称
        /// </summary>
        public string NodeName { get; set; }

        /// <summary>
        /// 下属开关名称
        /// </summary>
        public string SwitchName { get; set; }

        /// <summary>
        /// Filled only through AddLot and exposed read-only through ParkLots.
        /// </summary>
        private List<ParkLot> _lots = new List<ParkLot>();
        /// <summary>
        /// 包含所有的车位（number的json字符串，如[142303010101049A,142303010101049B,142303010101049C,142303010101049D]）
        /// </summary>
        public IEnumerable<ParkLot> ParkLots
        {
            get { return _lots; }
        }


        /// <summary>
        /// 编号（25）
        /// </summary>
        public int SubAddress { get; set; }

        /// <summary>
        /// 角度（0*浮点数）
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// 宽度（10*浮点数）
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 高度（10*浮点数）
        /// </summary>
        public int Height { get; set; }
        /// <summary>
        /// X坐标（1000*浮点数）
        /// </summary>
        public int X { get; set; }
        /// <summary>
        /// Y坐标（1000*浮点数）
        /// </summary>
        public int Y { get; set; }
        /// <summary>
        /// 隐藏（0-不隐藏，1-隐藏）
        /// </summary>
        public bool IsHidden { get; set; }

        /// <summary>
        /// 下属车位地址
        /// </summary>
        public virtual ushort Address
        {
            // Reads through Controller with no null check, so Controller must be set before use.
            // Map below returns null instead.
            get { return Controller.Address; }
        }

        /// <summary>
        /// 控制器编号（下属探测器编号）
        /// </summary>
        public string ControllerNo { get; set; }

        /// <summary>
        /// 所属控制器
        /// </summary>
        public virtual Controller Controller { get; set; }

        /// <summary>
        /// 所属地图
        /// </summary>
        public Map Map
        {
            get
            {
                if (Controller == null) return null;
                return Controller.Map;
            }
        }

        /// <summary>
        /// 获取指示灯状态字符串（0=绿灯，1=红灯，2=黄灯）
        /// </summary>
        public string LightStatusName
        {
            get
            {
                return GetParkingLightColorName(LightStatus);
            }
        }

        /// <summary>
        /// 获取指定指示灯状态的停车灯的颜色信息（0=绿灯，1=红灯，2=黄灯）
        /// </summary>
        /// <param name="lightStatus"></param>
        /// <returns></returns>
        public static int GetParkingLightColor(int lightStatus)
        {
            // Only state 0 maps to the not-full colour setting. States 1 and 2, and any other
            // value, all map to the full colour setting.
            return lightStatus == 0 ? Settings.ParkingLightColorOnUnfullParking : Settings.ParkingLightColorOnFullParking;
        }

        /// <summary>
        /// 获取指定指示灯状态的停车灯的颜色信息名称（0=绿灯，1=红灯，2=黄灯）
        /// </summary>
        /// <param name="lightStatus"></param>
        /// <returns></returns>
        public static string GetParkingLightColorName(int lightStatus)
        {
            string lightColorName = null;
            // The switch is on the configured colour code, not on the state. Codes 0, 1 and 2 name
            // green, red and yellow, and any other code is named off.
            switch (GetParkingLightColor(lightStatus))
            {
                case 0:
                    lightColorName = "绿色";
                    break;
                case 1:
                    lightColorName = "红色";
                    break;
                case 2:
                    lightColorName = "黄色";
                    break;
                default:
                    lightColorName = "熄灭";
                    break;
            }
            return lightColorName;
        }


        /// <summary>
        /// 添加车位
        /// </summary>
        /// <param name="lot"></param>
        public void AddLot(ParkLot lot)
        {
            // Sets the back-reference before adding. Adding the same lot twice lists it twice, so
            // ComputeLightStatus counts it twice.
            lot.ParkingLight = this;
            _lots.Add(lot);
        }

        /// <summary>
        /// 根据车位状态，设置车位指示灯状态
        /// </summary>
        /// <returns></returns>
        public virtual bool SetDisplay()
        {
            bool isOk = true;
            // Cleared first so that, after the call, LightStatusChanged is true only if this call
            // changed LightStatus.
            LightStatusChanged = false;
            int lightStatus = ComputeLightStatus();
            try
            {
                // An unchanged state, or a missing Controller, returns false without sending, so
                // false does not by itself mean a failure.
                if (lightStatus != LightStatus && Controller != null)
                {
                    string lightColorName = GetParkingLightColorName(lightStatus);
                    // Local state is updated only after the controller accepts the colour. A
                    // failed send keeps the old state, so the next call tries again.
                    if (Controller.SetParkingLightColor(this.SubAddress, GetParkingLightColor(lightStatus)))
                    {
                        LightStatus = lightStatus;//20160531更新本地的车位灯状态是控制成功后操作
                        LightStatusUpdateTime = DateTime.Now;
                        Log.Debug(string.Format("控制车位指示灯[{0}]为{1}。LightStatusChanged={2}", this.Name, lightColorName, LightStatusChanged));
                    }
                    else
                    {
                        isOk = false;
                        Log.Error(string.Format("控制车位指示灯[{0}]为{1}失败。", this.Name, lightColorName));
                    }
                    // The database write is attempted only after a successful send. If the write
                    // fails, the result is false, but the in-memory state has already been
                    // updated.
                    if (isOk && PLS_ParkingLightInfo.Instance().UpdateLightStatus(AutoID, LightStatus, LightStatusUpdateTime))
                        Log.Debug(string.Format("保存车位指示灯[{0}]为{1}。", Name, lightColorName));
                    else
                    {
                        isOk = false;
                        Log.Error(string.Format("保存车位指示灯[{0}]为{1}失败。", Name, lightColorName));
                    }
                }
                else
                {
                    isOk = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the controller or the database becomes false, and the error
                // is logged.
                isOk = false;
                Log.Error(string.Format("更新车位指示灯状态[{0},{1}]时出现错误：", Name, GetParkingLightColorName(lightStatus)), ex);
            }
            return isOk;
        }

        /// <summary>
        /// 计算
        /// </summary>
        public void Compute()
        {
            // Does the same reset and recompute as SetDisplay, with no device or database access.
            LightStatusChanged = false;
            int lightStatus = ComputeLightStatus();
            if (lightStatus != this.LightStatus)
            {
                LightStatus = lightStatus;
                LightStatusUpdateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 计算指示灯状态（0=绿灯/未满，1=红灯/满，2=黄灯）
        /// </summary>
        /// <returns></returns>
        private int ComputeLightStatus()
        {
            int lightStatus = 0;
            int normalLotCount = 0;

            foreach (var lot in this.ParkLots)
            {
                // Only Status 1 is counted; any other lot status counts as free here.
                if (lot.Status == 1)
                {
                    normalLotCount += 1;
                }

                Log.Debug(string.Format("计算车位指示灯[{0}]状态时车位[{1}]的状态为{2}。", Name, lot.Name, lot.StatusName));
            }

            // && binds tighter than ||. With MaxParkLotNum 0 the light is full only when every lot
            // has Status 1; an empty list also gives 0 == 0, so it is full. With MaxParkLotNum 3
            // and five lots, three occupied lots already make it full.
            if (MaxParkLotNum == 0 && normalLotCount == this.ParkLots.Count() || MaxParkLotNum > 0 && normalLotCount >= MaxParkLotNum)
            {
                lightStatus = 1;
            }
            //正常车位已停满时，指示灯亮红灯
            Log.Debug(string.Format("计算车位指示灯[{0}]状态：，满位数={1}，停车数={2}，满位={3}", this.Name, this.MaxParkLotNum,normalLotCount, lightStatus));
            return lightStatus;
        }
    }
}
