using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    /// <summary>
    /// 事件处理类 引导屏处理事件参数类
    /// </summary>
    public class ProcessEventArgs : EventArgs
    {
        /// <summary>
        /// Defines the lots
        /// </summary>
        private IEnumerable<ParkLot> lots;

        /// <summary>
        /// Defines the leds
        /// </summary>
        private IEnumerable<LedBase> leds;

        /// <summary>
        /// Defines the parkingLights
        /// </summary>
        private IEnumerable<ParkingLight> parkingLights;

        /// <summary>
        /// 车场集合
        /// </summary>
        public IEnumerable<ParkLot> Lots
        {
            get { return this.lots; }
            private set { this.lots = value; }
        }
        /// <summary>
        /// 引导屏设备集合
        /// </summary>
        public IEnumerable<LedBase> Leds
        {
            get { return this.leds; }
            private set { this.leds = value; }
        }

        /// <summary>
        /// 相关的所有用到的车位灯，用于通知车位灯服务
        /// </summary>
        public IEnumerable<ParkingLight> ParkingLights
        {
            get { return this.parkingLights; }
            private set { this.parkingLights = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessEventArgs"/> class.
        /// </summary>
        /// <param name="lots">The lots<see cref="IEnumerable{ParkLot}"/></param>
        /// <param name="leds">The leds<see cref="IEnumerable{LedBase}"/></param>
        /// <param name="parkingLights">The parkingLights<see cref="IEnumerable{ParkingLight}"/></param>
        public ProcessEventArgs(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights)
        {
            this.Lots = lots;
            this.Leds = leds;
            this.ParkingLights = parkingLights;
        }
    }
}
