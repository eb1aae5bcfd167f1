/*
 * Background job that moves connected door units without a magnet from GroupState 1 to GroupState
 * 2. Every 3 seconds it checks each such door whose state has stayed at 1 for more than 3 seconds.
 */
using System;
using System.Linq;
using ALROREN.AM.Unity;
using System.Threading;

namespace ALROREN.Monitor.Models.Acss
{
    public class AcssCloseDoorWork : WorkBase
    {
        public override void Work()
        {
            var query = from i in ControllerManager.Units.OfType<AcssDoorUnit>()
                        where !((AcssPeripheral)i.Peripheral).HasMagnet
                        select i;
            // With no such doors, Work returns at once and never starts the loop.
            if (query == null || query.Count() == 0) return;

            // The loop never exits, so Work occupies its thread permanently. Because the query is
            // deferred, it is re-evaluated on each pass.
            while (true)
            {
                Thread.Sleep(3000);
                try
                {
                    foreach (AcssDoorUnit door in query)
                    {
                        // With a 3-second sleep and a 3-second age check, a door changes state
                        // somewhere between about 3 and 6 seconds after its last change.
                        if (door.Connected && door.GroupState == 1 && DateTime.Now - door.GroupStateChangeTime > TimeSpan.FromSeconds(3))
                        {
                            door.GroupState = 2;
                        }
                    }

                }
                catch (Exception exp)
                {
                    // Errors are logged and the loop continues.
                    Logger.Error("AcssCloseDoorWork:", exp);
                }
            }
        }
    }
}
