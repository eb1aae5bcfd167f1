// Console start of the guidance engine (written for this build; the original host program is not in the sources):
// reads the dongle (its stand-in refuses, so the start stops there), links the devices, picks the bootstrapper by the WorkMode setting,
// runs it and stops it on Enter. The changes the engine reports are written to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Models;

namespace TordeNia.ParkLotSystem.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                Dog.Dog.Create();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            Bootstrapper bootstrapper = CreateBootstrapper(Settings.WorkMode, new ConsoleAccept());
            bootstrapper.Run();
            Console.WriteLine(bootstrapper.GetType().Name + " running; Enter stops it.");
            Console.ReadLine();
            (bootstrapper as MonitorBootstrapper)?.Stop();
            return 0;
        }

        /// <summary>
        /// Links the devices read from the tables (DependencyBuilder), then makes the bootstrapper:
        /// WorkMode 0 Monitor (probes), 1 Client, 2 Video, 3 Composite, 4 Group; any other value Empty.
        /// </summary>
        public static Bootstrapper CreateBootstrapper(int workMode, IAcceptChange accept)
        {
            var dependency = new Services.DependencyBuilder();
            dependency.CreateDependency();
            if (Settings.ControlDeviceByPartner)
                dependency.CreateDependency2();
            switch (workMode)
            {
                case 0: return new MonitorBootstrapper(accept);
                case 1: return new ClientBootstrapper(accept);
                case 2: return new VideoBootstrapper(accept);
                case 3: return new CompositeBootstrapper(accept);
                case 4: return new GroupBootstrapper(accept);
                default: return new EmptyBootStrapper();
            }
        }

        class ConsoleAccept : IAcceptChange
        {
            public void AcceptChanges(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights)
            {
                foreach (var l in lots ?? Enumerable.Empty<ParkLot>())
                    Console.WriteLine("lot " + l.No + " " + l.Name + " status " + l.Status);
                foreach (var l in leds ?? Enumerable.Empty<LedBase>())
                    Console.WriteLine("led " + l.No + " " + l.Name);
            }
        }
    }
}
