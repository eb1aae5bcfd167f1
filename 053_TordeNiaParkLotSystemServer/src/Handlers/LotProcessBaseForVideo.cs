/*
 * Base for handlers of video analyzer callbacks. Subclasses implement Process for each alarm
 * callback and publish updated lots, LEDs and parking lights through the Changed event via
 * OnChanged. They can check IsClose to see whether the system status says it is closing or
 * exiting. The IsNoCarWirte switch is read once from app settings and shared by all instances.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    /// <summary>
    /// 在处理回调事件中用
    /// </summary>
    public abstract class LotProcessBaseForVideo : IProcessForVideo
    {
        public abstract int Process(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, uint dwUser, int nSequence, IntPtr reserved);

        #region 变量属性
        /// <summary>
        /// The value -1 marks the setting as not yet loaded, and the static value is shared by
        /// every subclass.
        /// </summary>
        static int _IsNoCarWirte = -1;
        public static int IsNoCarWirte
        {
            get
            {
                if (_IsNoCarWirte == -1)
                {
                    try
                    {
                        // A missing key throws on ToString and a non-numeric value throws in
                        // Convert, and both fall into the catch and become 0. A configured value
                        // of -1 leaves the field unloaded, so it is read again on every access.
                        _IsNoCarWirte = Convert.ToInt32(ConfigurationManager.AppSettings["IsNoCarWirte"].ToString());
                    }
                    catch
                    {
                        _IsNoCarWirte = 0;
                    }
                }
                return _IsNoCarWirte;
            }
        }
        #endregion

        #region 事件
        event EventHandler<ProcessEventArgs> changed;
        public event EventHandler<ProcessEventArgs> Changed
        {
            add
            {
                EventHandler<ProcessEventArgs> changed;
                EventHandler<ProcessEventArgs> comparand;
                // This is a lock-free subscribe: the combined delegate is stored only if the field
                // still holds the value just read, and otherwise the loop retries, so concurrent
                // add and remove calls do not lose each other.
                do
                {
                    changed = this.changed;
                    comparand = changed;
                    changed = System.Threading.Interlocked.CompareExchange(ref this.changed, comparand + value, comparand);
                }
                while (changed != comparand);
            }
            remove
            {
                EventHandler<ProcessEventArgs> changed;
                EventHandler<ProcessEventArgs> comparand;
                do
                {
                    changed = this.changed;
                    comparand = changed;
                    changed = System.Threading.Interlocked.CompareExchange(ref this.changed, comparand - value, comparand);
                }
                while (changed != comparand);
            }
        }

        public virtual void OnChanged(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights)
        {
            // With no handler attached nothing is raised and no event args are built.
            if (changed != null) changed(this, new ProcessEventArgs(lots, leds, parkingLights));
        }
        #endregion

        #region 系统状态
        SystemStatus status;

        /// <summary>
        /// 系统状态
        /// </summary>
        public virtual SystemStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public virtual bool IsClose
        {
            get
            {
                // Any other status, including the default of the enum, counts as open.
                return Status == SystemStatus.CloseSystem || Status == SystemStatus.Exit;
            }
        }

        #endregion
    }
}
