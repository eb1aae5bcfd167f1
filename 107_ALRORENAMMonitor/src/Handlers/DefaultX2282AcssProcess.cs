/*
 * Routes 0x2282 responses to the door handlers registered with it. For an X2282ResPackage it looks
 * up the sending door through DoorManager. If the door is found, it calls each registered
 * I2282AcssProcess in registration order; packages from unknown doors are dropped. Dispose passes
 * disposal on to the handlers in that list that implement IDisposable.
 */
using System;
using System.Collections.Generic;
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Acss.Video;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;

namespace ALROREN.AM.Monitor.Handlers
{
    public class DefaultX2282AcssProcess : IProcess,IDisposable
    {
        private List<I2282AcssProcess> _list;

        private List<I2282AcssLiteProcess> _list1; 

        public DefaultX2282AcssProcess()
        {
            _list=new List<I2282AcssProcess>();
            _list1=new List<I2282AcssLiteProcess>();
        }

        public void Process(Package package)
        {
            if (package.Command != 0x2282) return;

            if (package is X2282ResPackage)
            {
                X2282ResPackage p = package as X2282ResPackage;
                var device = DoorManager.Instance.GetDevice(p);
                if (device != null)
                {
                    foreach (var item in _list)
                    {
                        // An exception from one handler stops the remaining handlers for this
                        // package and propagates to the caller.
                        item.Process(device, p);
                    }
                }
            }

            if (package is X2282LiteResPackage)
            {
                
            }
        }

        public void RegistProcess(I2282AcssProcess process)
        {
            // Registering the same handler twice makes it run twice per package.
            _list.Add(process);
        }

        public void RegistProcess(I2282AcssLiteProcess process)
        {
            _list1.Add(process);
        }

        public void Dispose()
        {
            foreach (var p in _list)
            {
                if (p is IDisposable) ((IDisposable) p).Dispose();
            }
        }
    }
}
