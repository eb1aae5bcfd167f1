/*
 * Handles an X2282ResPackage for a resolved device. It logs the package through the shared data
 * service and replies to the sender with an X2282ReqPackage that echoes the card ID and material.
 * It also writes an abnormal notice for a fixed set of open modes. Packages of length 24 are
 * logged but get no reply and no notice.
 */
using System;
using MELTERIA.Unity.Common;
using ALROREN.AC.Monitor.Interface;
using ALROREN.AC.Monitor.Models;
using ALROREN.AC.Monitor.Services;
using ALROREN.AC.Services.Packages;
using ALROREN.AM.Monitor.Services;
using TordeNia.CardSystem.Server.Communicate;
using ServiceFactory = ALROREN.AC.Monitor.Services.ServiceFactory;

namespace ALROREN.AC.Monitor.Handlers
{
	public class X2282ElevLogProcess : I2282ElevProcess
	{
		private ICommunicate _comm;

		public X2282ElevLogProcess(ICommunicate comm)
		{
			_comm = comm;
		}

		public void Process(ElevDevice device, X2282ResPackage package)
		{
			try
			{
				var service = ServiceFactory.Instance.CreateDataService();
				service.Log(device, package);

				//对于主动发送的0x2282报文不进行回复
				if (package.Length == 24)
					return;

				_comm.Send(new X2282ReqPackage
				{
					DestAddr = package.SrcAddr,
					CardID = package.CardID,
					CardMaterial = package.CardMaterial
				});

				// If the open mode has no entry, TryGetValue sets desc to null, and the notice
				// text ends right after the colon.
				string desc = string.Empty;
				device.OpenModes.TryGetValue(package.OpenMode, out desc);

				// Only these nine open-mode codes produce a notice. The set differs from the one
				// checked in ElevDevice.Process.
				if (package.OpenMode == 0x05
					|| package.OpenMode == 0x06
					|| package.OpenMode == 0x14
					|| package.OpenMode == 0x16
					|| package.OpenMode == 0x19
					|| package.OpenMode == 0x1f
					|| package.OpenMode == 0x20
					|| package.OpenMode == 0x21
					|| package.OpenMode == 0x22
				)
				{
					var msg = string.Format("{0}:{1}", device.Location + " " + device.ControllerNo + "-" + device.RelayNo, desc);
					service.WriteNotice(string.Empty, msg, NoticeType.Abnormal);					
				}
	
			}
			catch(Exception ex)
			{
				// Any failure, including one while sending, is logged and swallowed, so the
				// dispatcher goes on to its next handler.
				Logger.Error(string.Format("0x2282报文数据处理时出现错误：{0}。", package), ex);
			}
		}
	}
}
