/*
 * Builds access-control peripherals and door units from dynamic database rows. Each peripheral is
 * added to the company in _cs with the same name, and each unit is added to _us and then bound to
 * its peripheral. CreateUnits calls EnsureInit before returning _us. Init runs two state-reset SQL
 * statements, and CreateVideoDevices maps each camera row to a video device.
 */
using System;
using System.Collections.Generic;
using ALROREN.Monitor.Models;
using TordeNia.Common.Data;
using ALROREN.Monitor.Models.Acss;
using System.Linq;


using ALROREN.Monitor.Devices;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService : DataServiceBase
    {
        private AcssPeripheral BuildPeripheral(dynamic item)
        {

            var companyName = (string)item.CompanyName;
            // Single throws unless exactly one entry in _cs has this CompanyName, so a missing or
            // duplicated company name stops the build.
            var c = _cs.Single(x => x.CompanyName == companyName);
            var p = new AcssPeripheral()
            {
                Addr = (ushort)item.PartAddress,
                HasMagnet = item.HasMagnet,
                VideoNo = item.VideoNo,
                AutoId = item.DoorAutoID,
                IOFlag = item.IOFlag
            };
            c.AddPeripherals(p);
            return p;
        }

        void BuildUnit(dynamic item, AcssPeripheral p)
        {
            var u = new AcssDoorUnit()
            {
                Name = (string)item.DoorName,
                IOFlag = item.IOFlag
            };
            // The position is copied from the door name, so the two match.
            u.Position = u.Name;
            u.ControllerNo = item.ControllerNo;
            u.DoorNo = item.DoorNo;
            u.RoomID = item.RoomID;

            u.FaceSerialNo = item.FaceSerialNo;
            u.FaceVendor = item.FaceVendor;
            u.FaceControllerNo = item.FaceControllerNo;

            _us.Add(u);
            u.BindPeripheral(p);
        }
        public override IEnumerable<Unit> CreateUnits()
        {
            // EnsureInit runs first; the same _us list is then returned, not a copy.
            this.EnsureInit();
            return _us;
        }

        public override void Init(IEnumerable<Unit> us)
        {
            using (var ctx = new DbContext(Conn))
            {
                // Door state is reset before common state, and both statements share one context.
                ctx.Excute(SQL_INIT_DOOR_STATE);
                ctx.Excute(SQL_INIT_COMMON_STATE);
            }
        }
        public IEnumerable<VideoDeviceBase> CreateVideoDevices()
        {
            var ress = new List<VideoDeviceBase>();

            const string sql =
            @"
                SELECT [No]
                      ,[Name]
                      ,[IP]
                      ,[UserName]
                      ,[Password]
                      ,[Port]      
                  FROM Acss_CameraSet";

            IEnumerable<dynamic> res = null;
            using (var ctx = new DbContext(Conn))
            {
                res = ctx.Query(sql);
            }

            // Each camera row becomes one device, in query order, so an empty table gives an empty
            // list.
            foreach (var i in res)
            {
                var v = ParseDaHuaVideo(i);
                ress.Add(v);
            }
            return ress;
        }
    }
}
