/*
 * Heartbeat request whose packed bytes, string form and XML form are all the same fixed frame
 * "<BOF>0004<EOF>", whatever the package state.
 */
using System.Text;
using tordenia.os.Communicator.HealthCheck;

namespace tordenia.os.Custom.ZenvoVan
{
	/// <summary>
	/// 心跳检查请求报文
	/// </summary>
	public class ZenvoVanHealthCheckReqPackage : HealthCheckReqPackage
	{
		#region ReqPackage Members

		public override string GetPackageName()
		{
			return "心跳检查请求";
		}

		public override byte[] Pack()
		{
			return Encoding.UTF8.GetBytes("<BOF>0004<EOF>");
		}

		public override string ToString()
		{
			return "<BOF>0004<EOF>";
		}

		public override string ToXml()
		{
			return "<BOF>0004<EOF>";
		}

		#endregion
	}
}
