/*
 * Handles X2081 response packages by finding the loaded controller whose address equals the
 * packet's source address, then writing each of its parking-lot detectors' reported states into
 * the matching ParkLot.Status. An IsErrorAsUsed setting lets the readings -1, 2 and 3 count as
 * occupied. Lots whose status actually changed are handed to AddChangedParklot from the base
 * class.
 */
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    public class X2081Process : LotProcessBase
    {
        private IEnumerable<Controller> _cs;
        /// <summary>
        /// Cached setting, where -1 means not read yet. A missing or non-numeric IsErrorAsUsed
        /// value leaves it at -1, so the read is retried on every access and the property returns
        /// false.
        /// </summary>
        private static int _isErrorAsUsed = -1;
        public static bool CheckErrorAsUsed
        {
            get
            {
                if (_isErrorAsUsed < 0)
                {
                    try
                    {
                        _isErrorAsUsed = Convert.ToInt32(ConfigurationManager.AppSettings["IsErrorAsUsed"].ToString());
                    }
                    catch
                    {

                    }
                }
                return _isErrorAsUsed == 1;
            }
        }

        public int MinInterval { get; set; }

        /// <summary>
        /// Chooses the partner data service when Settings.ControlDeviceByPartner is set, and loads
        /// the controller list once; every later Process call searches that list.
        /// </summary>
        public X2081Process()
        {
            var sf = new ServiceFactory();
            if (Settings.ControlDeviceByPartner)
            {
                base.DataService = sf.CreateDataService2();
            }
            else
            {
                base.DataService = sf.CreateDataService();
            }

            _cs = DataService.CreateControllers();
        }

        /// <summary>
        /// Does nothing for a package that is not an X2081ResPackage, or whose source address
        /// matches no loaded controller.
        /// </summary>
        public override void Process(TordeNia.CardSystem.Server.Packages.Package package)
        {
            if (!(package is X2081ResPackage)) return;

            var p = package as X2081ResPackage;

            var c = _cs.FirstOrDefault(i => i.Address == p.SrcAddr);
            if (c == null) return;

            var pls = c.PartDevices.OfType<ParkLot>();
            foreach (var pl in pls)
            {
                // The raw state is looked up by the detector's sub-address. With IsErrorAsUsed set
                // to 1, the values -1, 2 and 3 become 1 before the Status setter applies its own
                // remapping.
                var state = p[pl.SubAddress];
                if (CheckErrorAsUsed && (state == -1 || state == 2 || state == 3))
                {
                    pl.Status = 1;
                }
                else
                {
                    pl.Status = state;
                }
                // Logs the raw state from the packet, not the remapped value that was stored.
                Common.Log.Debug(string.Format("主动检测到车位【{0}，地址{2}，探头{3}】状态为：{1}。", pl.Name, state, pl.Address, pl.SubAddress));
                if (pl.StateChanged)
                {
                    this.AddChangedParklot(pl);
                }
            }
        }
    }
}
