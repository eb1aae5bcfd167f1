/*
 * Tracks the states of four door channels per controller from 0x2282 lite responses and logs each
 * change. A Door pairs a device with the data service and remembers the last state it saw. Process
 * keeps one Door per controller address and channel, created when a device is first found for that
 * pair.
 */
using ALROREN.AM.Monitor.Acss;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using System.Collections.Generic;

namespace ALROREN.AM.Monitor.Handlers
{
    public class MagnetX2282AcssProcess : IProcess
    {
        class Door
        {
            public int Addr { get; set; }
            public int Position { get; set; }
            private DoorDevice _device;
            private IDataService _service;

            public Door(DoorDevice device, IDataService service)
            {
                _device = device;
                _service = service;
            }

            /// <summary>
            /// Starting at -1 makes the first reported state differ, so it is always logged.
            /// </summary>
            private int _state = -1;
            public int State
            {
                get
                {
                    return _state;
                }
                set
                {
                    if (value != _state)
                    {
                        _state = value;
                        // The logged code is state*16+14. Example: state 1 gives 30, state 0 gives
                        // 14.
                        _service.Log(_device, (_state << 4) + 14);
                    }
                }
            }
        }

        private Dictionary<uint, Door> _dics;
        private IDataService _service;

        public MagnetX2282AcssProcess()
        {
            _dics = new Dictionary<uint, Door>();
            _service = ServiceFactory.Instance.CreateDataService();
        }

        public void Process(Package package)
        {
            if(package.Command!=0x2282) return;
            // This is an exact type check, so a subclass of X2282LiteResPackage is skipped.
            if (package.GetType() == typeof(X2282LiteResPackage))
            {
                var x2282Package = package as X2282LiteResPackage;
                for (int i = 0; i < 4; i++)
                {
                    // The key places the channel in the upper 16 bits above the address. Example:
                    // address 5, channel 2 gives 5+131072=131077. Keys stay distinct only while
                    // addresses are below 65536.
                    uint key = (uint)(x2282Package.SrcAddr + (i << 16));
                    if (_dics.ContainsKey(key))
                    {
                        _dics[key].State = x2282Package.DoorStates[i];
                    }
                    else
                    {
                        // A channel with no device gets no entry and is looked up again on every
                        // package.
                        var device = DoorManager.Instance.GetDevice((int)x2282Package.SrcAddr, i);
                        if (device != null)
                        {
                            _dics.Add(key, new Door(device, _service));
                            _dics[key].State = x2282Package.DoorStates[i];
                        }
                    }
                }
            }
        }
    }
}
