/*
 * Logs each X24F2ResPackage whose device ElevManager can resolve, using the shared data service.
 * No reply is sent, other package types are ignored, and errors are logged rather than rethrown.
 */
using System;
using MELTERIA.Unity.Common;
using ALROREN.AC.Monitor.Services;
using ALROREN.AC.Services.Packages;
using ALROREN.AM.Monitor.Handlers;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Monitor.Handlers
{
	public class X24F2ElevProcess : IProcess
	{
		public X24F2ElevProcess()
		{
		}

		public void Process(Package package)
		{
			try
			{
				if (package is X24F2ResPackage)
				{
					var pkg = package as X24F2ResPackage;
					var device = ElevManager.Instance.GetDevice(pkg);
					if (device != null)
					{
						var service = ServiceFactory.Instance.CreateDataService();
						service.Log(device, pkg);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(string.Format("0x24F2报文数据处理时出现错误：{0}。", package), ex);
			}
		}
	}
}
