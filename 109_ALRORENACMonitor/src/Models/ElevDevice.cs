/*
 * Models one device, identified by controller number and relay number, together with the data
 * services it writes notices and logs through. Process accepts an X2282ResPackage only when its
 * Floor equals RelayNo. It then writes an abnormal notice for certain open modes, logs the package
 * and returns one X2282ReqPackage reply addressed to the sender. Open-mode descriptions are loaded
 * from the data service on first use.
 */
using System.Collections.Generic;
using MELTERIA.Unity.Common;
using ALROREN.AC.Monitor.Interface;
using ALROREN.AC.Services.Packages;
using ALROREN.AM.Monitor.Services;
using TordeNia.CardSystem.Server.Packages;
using ServiceFactory = ALROREN.AC.Monitor.Services.ServiceFactory;

namespace ALROREN.AC.Monitor.Models
{
	public class ElevDevice
	{
		private ALROREN.AM.Monitor.Services.IDataService _noticeService;
		private ALROREN.AC.Monitor.Interface.IDataService _logService;
		private IDictionary<int, string> _openModes;

		public string ControllerNo { get; set; }
		public short RelayNo { get; set; }
		public int Addr { get; set; }
		public int AreaID { get; set; }
		public string AreaNo { get; set; }
		public int[] AlarmAreaIDs { get; set; }
		public int CellID { get; set; }
		public string Location { get; set; }

		public ElevDevice()
		{
			// Notices go through the AM ServiceFactory and logs through the AC ServiceFactory,
			// which are two separate factory types.
			_noticeService = ALROREN.AM.Monitor.Services.ServiceFactory.Instance.CreateDataService();
			_logService = ServiceFactory.Instance.CreateDataService();
		}

		public IDictionary<int, string> OpenModes
		{
			get
			{
				if (_openModes == null)
				{
					// Loaded once per device and then cached. If GetOpenModes returns null, it is
					// fetched again on every access.
					_openModes = ServiceFactory.Instance.CreateDataService().GetOpenModes();
				}
				return _openModes;
			}
		}

		public IEnumerable<ReqPackage> Process(X2282ResPackage package)
		{
			var list = new List<ReqPackage>();

			var pkg = package as X2282ResPackage;
			// On a floor mismatch an empty list is returned, and nothing is logged or noticed.
			if (pkg.Floor != this.RelayNo) return list;

			string desc = string.Empty;
			OpenModes.TryGetValue(pkg.OpenMode, out desc);

			// Only 0x05, 0x06, 0x09, 0x0A and 0x0D raise a notice. A missing description leaves
			// desc null, so the text ends after the colon.
			switch (pkg.OpenMode)
			{
				case 0x05:
				case 0x06:
				case 0x09:
				case 0x0A:
				case 0x0D:
					var msg = string.Format("{0}:{1}", this.Location + " " + this.ControllerNo + "-" + this.RelayNo, desc);
					_noticeService.WriteNotice(string.Empty, msg, NoticeType.Abnormal);
					break;
			}

			_logService.Log(this, package);
			// The reply goes back to the package's source address and echoes its card ID and card
			// material.
			list.Add(new X2282ReqPackage { DestAddr = package.SrcAddr, CardID = pkg.CardID, CardMaterial = pkg.CardMaterial });

			return list;
		}
	}
}
