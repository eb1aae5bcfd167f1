/// <summary>
/// 默认启动器的设置。
/// </summary>

using System;
using System.Configuration;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using TordeNia.CardSystem.Server.Communicate;
using ALROREN.AC.Monitor.Services;
using ALROREN.Monitor;
using ALROREN.Monitor.Models;
using ALROREN.Monitor.Models.Acss;
using ALROREN.Monitor.Services;
using TordeNia.CardSystem.Server.Packages.Acss;
using AcssDataService = ALROREN.Monitor.Services.AcssDataService;

namespace ALROREN.AC.Monitor
{
	/// <summary>
	/// DefaultBootstrapper ties one AcssDataService, one ICommunicate and one ControllerManager
	/// together. The constructor builds them, Init registers controllers, units and works and
	/// starts the status poller, Run starts the works, and Dispose stops the poller and the
	/// manager.
	/// </summary>
	public class DefaultBootstrapper : Bootstrapper, IDisposable
	{
		/// <summary>
		/// Reads the IsOnlineMode app setting and caches the converted value in _isOnlineMode. It
		/// returns true only when the value is 1. If the key is missing or not a number, the
		/// exception is swallowed and the field stays -1, so the setting is read again on the next
		/// call and false is returned each time.
		/// </summary>
		public static bool IsOnlineMode
		{
			get
			{
				if (_isOnlineMode == -1)
				{
					try
					{
						_isOnlineMode = Convert.ToInt32(ConfigurationManager.AppSettings["IsOnlineMode"].ToString());
					}
					catch { }
				}
				return _isOnlineMode == 1;
			}
		}

		private AcssDataService _service;
		private ControllerManager _cm;
		private ICommunicate _comm;
		private Thread _commThread;
		/// <summary>
		/// Starts at -3 so that the first Status value read by the poller normally differs from it
		/// and raises CommStateChanged.
		/// </summary>
		private int _commState = -3;
		private ushort _localPort;
		private string _serverIP;
		private ushort _serverPort;
		/// <summary>
		/// -1 means the setting has not been read yet, or the last read failed.
		/// </summary>
		private static int _isOnlineMode = -1;
		private static readonly object _lock = new object();

		public DefaultBootstrapper()
		{
			_service = new AcssDataService();
			// The local port is fixed at 4567, and only the server address and port come from
			// configuration. ushort.Parse throws if ServerPort is missing or outside 0 to 65535.
			_localPort = 4567;
			_serverIP = ConfigurationManager.AppSettings["ServerIP"];
			_serverPort = ushort.Parse(ConfigurationManager.AppSettings["ServerPort"]);
			// The communicator is created before the ControllerManager because the manager is
			// given this same instance, and the poller later reads Status from _comm.
			_comm = CreateComm();
			_cm = new ControllerManager(_comm);
		}

	    private ICommunicate _comm1;
		/// <summary>
		/// Double-checked locking makes _comm1 be created once per bootstrapper, and every later
		/// call returns the same object. The lock object is static, so it is shared by all
		/// instances.
		/// </summary>
		protected override ICommunicate CreateComm()
		{
			if (_comm1 == null)
			{
                lock (_lock)
                {
                    if(_comm1 == null)       _comm1 = CommunicateFactory.Create(_serverIP, _serverPort, _localPort);
                }
			}

			return _comm1;
		}

		public int CommState
		{
			get { return _commState; }
			// CommStateChanged is raised only on a real change, with the old and new values.
			// Assigning the current value does nothing.
			set
			{
				if (value == _commState) return;
				var oldState = _commState;
				_commState = value;
				OnCommStateChange(oldState, _commState);
			}
		}

		public int LocalPort
		{
			get
			{
				return _localPort;
			}
		}

		public event StateChangedEventHandler CommStateChanged;

		/// <summary>
		/// Handlers run synchronously on whichever thread set CommState. When CommStatusWork sets
		/// it, that is the background poller thread.
		/// </summary>
		protected void OnCommStateChange(int oldState, int newState)
		{
			if (CommStateChanged != null)
			{
				CommStateChanged(this, new StateChangedEventArgs(oldState, newState));
			}
		}

		/// <summary>
		/// Reads _comm.Status every 5 seconds in an endless loop, so the first reading comes 5
		/// seconds after Init. The loop stops only when Dispose aborts the thread or the process
		/// exits.
		/// </summary>
		private void CommStatusWork(object status)
		{
			while (true)
			{
				Thread.Sleep(5000);
				CommState = _comm.Status;
			}
		}

		public override void Init()
		{
			BuildAcssModels();

			//启动通讯状态监控线程
			_commThread = new Thread(CommStatusWork);
			// As a background thread, the poller does not keep the process alive at exit.
			_commThread.IsBackground = true;
			_commThread.Start();

			// Init subscribes this handler and Dispose unsubscribes it.
			_cm.PackageAccepted += _cm_PackageAccepted;
			var detectWork = new AcssDetectConnectStateWork();
			_cm.RegistWork(detectWork);

			#region 构建安防服务相关模型

			_cm.RegistWork(new AcssCloseDoorWork());
			_cm.RegistWork(new AcssActiveWork());

			#endregion
		}

		private void _cm_PackageAccepted(object sender, PackageAcceptedEventArgs e)
		{
			// Only packages from an AcssController whose data length is 18 are read as
			// X2282ResPackage and logged, and all others are ignored. The returned id and
			// realCardId are not used further.
			if (e.Controller is AcssController && e.Package.DataLength == 18)
			{
				var controller = (AcssController)e.Controller;
				var message = e.Package.Create<X2282ResPackage>();

				string realCardId = null;
				var id = _service.Log(controller, message, ref realCardId);
			}
		}

		/// <summary>
		/// Run relies on Init having already registered the controllers, units and works.
		/// </summary>
		public override void Run()
		{
			this._cm.StartWorks();
		}

		/// <summary>
		/// Calling this after Init repeats the controller and unit registration that Init already
		/// did.
		/// </summary>
		protected void BuildModels()
		{
			BuildAcssModels();
		}

		private void BuildAcssModels()
		{
			var controllers = _service.CreateControllers();

			//构建工作集
			foreach (var controller in controllers)
			{
				_cm.RegistController(controller);
			}

			// OfType keeps only AcssDoorUnit, so other unit types returned by CreateUnits are
			// neither initialised nor registered.
			var units = _service.CreateUnits().OfType<AcssDoorUnit>();

			_service.Init(units);

			//根据数据库中配置的内容，构建分机、探测器、报警通道、输出控制接口等
			foreach (var unit in units)
			{
				unit.GroupStateChanged += (object sender, StateChangedEventArgs e) =>
				{
					_service.UpdateCommonState((AcssDoorUnit)sender);
				};
				unit.MagnetStateChanged += (object sender, StateChangedEventArgs e) =>
				  {
					  // Worked example: NewState 1 gives (1 << 4) + 0x0E = 0x1E, and NewState 0
					  // gives 0x0E.
					  var state = (e.NewState << 4) + 0x0E;
					  _service.Log((AcssDoorUnit)sender, state);
				  };
				unit.BrokenStateChanged += (object sender, StateChangedEventArgs e) =>
				  {
					  var door = sender as AcssDoorUnit;
					  if (door != null)
					  {
						  // NewState 1 logs 0x0D and any other value logs 0x1D.
						  var state = e.NewState == 1 ? 0x0D : 0x1D; //门的光感状态
						  _service.Log((AcssDoorUnit)sender, state);
					  }
				  };
				unit.ConnectStateChanged += (object sender, StateChangedEventArgs e) =>
				  {
					  var door = (sender as AcssDoorUnit);
					  if (door == null) return;
					  // NewState 1 logs 0xFE and any other value logs 0xEE. Senders that are not
					  // an AcssDoorUnit are skipped.
					  var state = e.NewState == 1 ? 0xFE : 0xEE;
					  _service.Log(door, state);
				  };
				unit.CompositeStateChanged += (object sender, CompositeStateChangedEventArgs e) =>
				   {
					   _service.LogStateChange(e.StateType, (AcssDoorUnit)sender);
				   };

				_cm.RegistUnit(unit);
			}
		}

		#region IDisposable 成员

		/// <summary>
		/// Errors from aborting the status thread are ignored. The manager is unsubscribed before
		/// it is disposed.
		/// </summary>
		public void Dispose()
		{
			if (_commThread != null)
			{
				try
				{
					_commThread.Abort();
				}
				catch
				{
				}
				_commThread = null;
			}
			if (_cm != null)
			{
				_cm.PackageAccepted -= _cm_PackageAccepted;
				_cm.Dispose();
			}
		}

		#endregion

	}
}
