/*
 * Passes each X2282ResPackage, in registration order, to every registered I2282ElevProcess once
 * ElevManager resolves a device for it. Other package types, and packages with no device, are
 * dropped.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Unity.Common;
using ALROREN.AC.Monitor.Interface;
using ALROREN.AC.Monitor.Services;
using ALROREN.AC.Services.Packages;
using ALROREN.AM.Monitor.Handlers;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Monitor.Handlers
{
	public class DefaultX2282ElevProcess : IProcess
	{
		private List<I2282ElevProcess> _list;

		public DefaultX2282ElevProcess()
		{
			_list = new List<I2282ElevProcess>();
		}

		/// <summary>
		/// An exception from any handler stops the remaining handlers for that package, and only
		/// its stack trace is logged, at Info level.
		/// </summary>
		public void Process(Package package)
		{
			try
			{
				if (package is X2282ResPackage)
				{
					var pkg = package as X2282ResPackage;
					var device = ElevManager.Instance.GetDevice(pkg);
					if (device != null)
					{
						foreach(var item in _list)
							item.Process(device, pkg);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Info(ex.StackTrace);
			}
		}

		/// <summary>
		/// Adds to a plain list without locking. Duplicates are kept, so a handler registered twice
		/// runs twice.
		/// </summary>
		public void RegistProcess(I2282ElevProcess process)
		{
			_list.Add(process);
		}
	}
}
