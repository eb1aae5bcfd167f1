/*
 * Keeps an in-memory model of door devices and persists their state changes. DeviceManager loads
 * the device list once from the data service and routes 0x2282 status reports and
 * connect/disconnect notices to the AcssDoorDevice entries whose computed address matches. It also
 * runs a background loop that moves stale states to 2. Each AcssDoorDevice turns a report into a
 * numeric State. The State setter stamps UpdatedTime and calls OnStateChanged, which writes the
 * value through the device's own data service, so every effective change reaches storage at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using ALROREN.AM.Monitor.Configuration;
using ALROREN.AM.Monitor.Services;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;

namespace ALROREN.AM.Monitor.Models
{
    public class DeviceManager
    {
        public static readonly DeviceManager Instance=new DeviceManager();

        private IEnumerable<Device> _devices;

        private IDataService _dataService;

        private System.Threading.CancellationTokenSource _tokenSource;

        private System.Threading.Tasks.Task _doorCloseTask;

        /// <summary>
        /// Requires the "monitor" section with its connection element. InitState runs before
        /// CreateDevices, and the close-door loop is then started as a task.
        /// </summary>
        private DeviceManager()
        {
            var section = ConfigurationManager.GetSection("monitor") as
                MonitorSection;

            _dataService = new DefaultDataService(section.Connection.ConnectionString);

            _dataService.InitState();

            _devices = _dataService.CreateDevices();

            _tokenSource=new System.Threading.CancellationTokenSource();

            _doorCloseTask = System.Threading.Tasks.Task.Factory.StartNew(CloseDoorTask, _tokenSource.Token);
        }

        /// <summary>
        /// Only X2282LiteResPackage reports are applied here; other 0x2282 responses return without
        /// effect. Several devices may share one address, and each matching AcssDoorDevice receives
        /// the package and reads its own slot by PartAddress.
        /// </summary>
        public void Process(ResPackage package)
        {
            if (package.Command != 0x2282 )
                return;
            if( package is X2282LiteResPackage) { 

            var addr = package.SrcAddr;
            
            var devs = _devices.Where(i => i.Addr == package.SrcAddr);
            if (devs != null && devs.Count() > 0)
            {
                foreach (var item in devs)
                {
                    if (item is AcssDoorDevice)
                    {
                        item.ChangeState(package);
                    }
                }
            }
            }
        }

        /// <summary>
        /// Setting Connected chains into OnConnectStatusChanged, which sets State to 2 on reconnect
        /// or 3 on loss and so persists it. Repeating the current flag value does nothing, because
        /// the setter ignores unchanged values.
        /// </summary>
        public void Process(int addr, bool connected)
        {
            var devs = _devices.Where(i => i.Addr == addr);
            if (devs != null && devs.Count() > 0)
            {
                foreach (var item in devs)
                {
                    if (item is AcssDoorDevice)
                    {
                        if (!connected)
                        {
                            item.Connected = false;
                        }
                        else
                        {
                            item.Connected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If no AcssDoorDevice exists, the task ends at once. Otherwise, every 3 seconds, a door
        /// is set to 2 if it is connected, has no magnet, is not already 2, and its last State
        /// change is more than 3 seconds old. Example: a change to 1 at 10:00:00 is still 1 at a
        /// 10:00:02 check and becomes 2 at the 10:00:05 check. A door whose State never changed has
        /// a null UpdatedTime, so the lifted comparison is false and the door is left alone.
        /// </summary>
        void CloseDoorTask()
        {
            
            var devices =
                    _devices.OfType<AcssDoorDevice>();

            if (devices == null || devices.Count() == 0)
                return;
            while (true)
            {
                //3秒一次
                System.Threading.Thread.Sleep(3000);

                foreach (var ad in devices)
                {
                    if (ad.Connected && (ad as AcssDoorDevice).HasMagnet == false && ad.State!=2)
                    {

                        //长期不变化
                        if ((DateTime.Now - ad.UpdatedTime) > TimeSpan.FromSeconds(3))
                        {
                            ad.State = 2;
                        }
                    }
                }
            }
        }
    }

    public abstract class Device
    {
        public int ID { get; set; }
        public string No { get; set; }
        public string Name { get; set; }
        public int NodeAddress { get; set; }
        public int Address { get; set; }

        private IDataService _dataService;
        protected IDataService DataService
        {
            get
            {
                // Each device builds its own DefaultDataService on first use, separate from the
                // manager's instance and from the ServiceFactory one.
                if (_dataService == null)
                {
                    var section = ConfigurationManager.GetSection("monitor") as
                        MonitorSection;

                    _dataService = new DefaultDataService(
                        section.Connection.ConnectionString);
                }
                return _dataService;
            }
        }

        /// <summary>
        /// -1 means the address has not been computed yet. The value is fixed at first read, so
        /// later changes to NodeAddress or Address are not reflected.
        /// </summary>
        private int _addr=-1;
        public virtual int Addr
        {
            get
            {
                if (_addr == -1)
                {
                    // With NodeAddress 0 the plain Address is used. Otherwise the low nibble of
                    // Address moves into bits 12-15 and is added: NodeAddress 5 with Address 0x13
                    // gives 5 + 0x30 * 0x100 = 0x3005.
                    _addr = NodeAddress == 0 ? Address : NodeAddress + ((Address & 0x0f) << 4) * 0x100;
                }
                return _addr;
            }
        }

        public DateTime? UpdatedTime { get; protected set; }

        private int _state;
        public int State { get { return _state; }
            set
            {
                // Only a real change stamps UpdatedTime and calls OnStateChanged. Repeated reports
                // of the same state therefore cause no writes and do not restart the close-door
                // timer.
                if (value != _state)
                {
                    _state = value;
                    UpdatedTime = DateTime.Now;
                    OnStateChanged();
                }
            }
        }

        /// <summary>
        /// Starts as true, so a first connected=true notice raises nothing; only a disconnect flips
        /// it and fires OnConnectStatusChanged.
        /// </summary>
        private bool _connected = true;
        
        public bool Connected { get { return _connected; }
            set
            {
                if (value != _connected)
                {
                    _connected = value;
                    OnConnectStatusChanged();
                }
            }
        }


        public abstract void ChangeState(ResPackage package);

        protected virtual void OnStateChanged()
        {

        }

        protected virtual void OnConnectStatusChanged()
        {

        }
    }

    public class AcssDoorDevice : Device
    {
        public int PartAddress { get; set; }
        public bool HasMagnet { get; private set; }

        public override void ChangeState(ResPackage package)
        {
            // The "is" test also accepts types derived from X2282ResPackage, while the second
            // branch needs the exact lite type. Any other package is ignored.
            if (package is X2282ResPackage)
            {
                this.Process(package as X2282ResPackage);
            }
            else if (package.GetType() == (typeof(X2282LiteResPackage)))
            {
                this.Process(package as X2282LiteResPackage);
            }
        }

        private void Process(X2282ResPackage p)
        {
            // PartAddress is 1-based and ChannelNo is 0-based, so a door with PartAddress 2 reacts
            // only to channel 1.
            if (p.ChannelNo != PartAddress - 1)
                return;
            //有门磁 不关心电平了
                if (HasMagnet)
                {
                    this.Process(p as X2282LiteResPackage);
                    // The low nibble of DoorType selects the state: 0x2C masks to 0x0C and gives
                    // 3. Codes outside the four listed here leave State unchanged.
                    switch ((p.DoorType & 0x0f))
                    {
                        //故障状态，也需要检查门磁
                        case 0x09: //门为左右锁状态
                        case 0x0b: //门为锁定状态
                        case 0x0c: //门为全开状态
                        case 0x0d: //门为全关状态
                            State = 3;
                            break;
                    }
                }
                else
                {
                    // Without a magnet, codes 0x01-0x06 and 0x0A give 1 and the four listed codes
                    // give 3. Codes 0x00, 0x07, 0x08, 0x0E and 0x0F leave State unchanged.
                    switch ((p.DoorType & 0x0f))
                    {
                        case 0x01: //门为正常状态
                        case 0x02: //门为开状态
                        case 0x03: //门为关状态
                        case 0x04: //门为停止状态
                        case 0x05: //门为注销状态
                        case 0x06: //门为不存在状态
                        case 0x0a://门为异常开
                            State = 1;
                            break;
                        case 0x09: //门为左右锁状态
                        case 0x0b: //门为锁定状态
                        case 0x0c: //门为全开状态
                        case 0x0d: //门为全关状态
                            State = 3;
                            break;
                    }
                }
        }

        private void Process(X2282LiteResPackage p)
        {
            // This door's slot is DoorStates[PartAddress - 1]. Codes 1 and 2 set HasMagnet, which
            // is never cleared afterwards. From then on the door is skipped by the close-door loop
            // and takes the magnet branch for X2282ResPackage. Unknown codes fall back to 2, like
            // code 0.
            switch (p.DoorStates[PartAddress - 1])
            {
                case 0: //门状态为关 //门磁状态为未开
                    State = 2;
                    break;
                case 1://门状态为开 //门磁状态为已开
                    State = 1;
                    HasMagnet = true;
                    break;
                case 2://门状态为开 //门磁状态为已开
                    State = 3;
                    HasMagnet = true;
                    break;
                default:
                    State = 2;
                    break;
            }
        }

        protected override void OnStateChanged()
        {
            // Runs inside the State setter after the field and UpdatedTime are updated, so storage
            // receives the new value. A failing UpdateState surfaces to whoever assigned State.
            this.DataService.UpdateState(No, State);
        }

        protected override void OnConnectStatusChanged()
        {
                // Reconnect maps to 2 and disconnect to 3. Because this goes through the State
                // setter, the value is also persisted.
                State = Connected ? 2 : 3;
        }

        
    }
    
}
