using tordenia.os.Util;
using System.Collections.Generic;
using tordenia.os.CATone.User;

namespace tordenia.os.CATone.Push
{
	/// <summary>
	/// 推送报表抽象类
	/// </summary>
	public abstract class PushReportBuilder
	{
		/// <summary>
		/// 收件地址
		/// </summary>
		protected List<string> ReceiverAddres;

		/// <summary>
		/// 获取报表数据的抽象方法
		/// </summary>
		public abstract ResResult GetReportData();
		/// <summary>
		/// 生成报表文件的抽象方法
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public abstract string CreateReportFile(ResResult data);
		/// <summary>
		/// 推送报表的抽象方法
		/// </summary>
		public abstract bool PushReport(IPusher pusher);

		/// <summary>
		/// Holds the recipient list; subclasses pass it to IPusher.Push.
		/// </summary>
		public PushReportBuilder(List<string> receiverAddres)
		{
			ReceiverAddres = receiverAddres;
		}
	}
}
