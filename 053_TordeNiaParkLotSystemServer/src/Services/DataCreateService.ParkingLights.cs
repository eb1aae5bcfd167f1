/*
 * Reads rows from the SQL_SELECT query and turns each one into a new ParkingLight, returning them
 * in query order.
 */
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.Server.Models;
using System.Collections.Generic;
using System.Net.Http;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {
        public IEnumerable<ParkingLight> CreateParkingLights()
        {
            var list = new List<ParkingLight>();
            // Declared outside the using block so the rows stay reachable after the context is
            // disposed and the mapping loop can use them.
            IEnumerable<dynamic> vms = null;
            using (var db = new DbContext(_conn))
            {
                vms = db.Query(SQL_SELECT);
            }
            foreach (var vm in vms)
            {
                // The row is dynamic, so each column is resolved at runtime; a missing column or
                // an unconvertible value throws here, not at compile time.
                var m = new ParkingLight
                {
                    AutoID = vm.AutoID,
                    No = vm.ParkingLightNo,
                    Name = vm.ParkingLightName,
                    Height = vm.ParkingLightHeight,
                    Width = vm.ParkingLightWidth,
                    X = vm.ParkingLightX,
                    Y = vm.ParkingLightY,
                    MapNo = vm.MapNo,
                    AreaNo = vm.AreaNo,
                    ProbeNo = vm.ProbeNo,
                    ControlBySystem = vm.ControlBySystem,
                    MaxParkLotNum = vm.MaxParkLotNum,
                    LightStatus = vm.LightStatus,
                    LightStatusUpdateTime = vm.LightStatusUpdateTime,
                    SubAddress = vm.SubAddress,
                    SwitchName = vm.SwitchName,
                    NodeName = vm.NodeName,
                    ControllerNo = vm.ControllerNo
                };
                list.Add(m);
            }
            // If the query returns no rows, the result is an empty list, not null.
            return list;
        }
    }
}
