/*
 * Sets the device clock with a POST to /setTime; the JSON body holds pass and a timestamp in
 * milliseconds, stored as a string.
 */
using System;
using System.Runtime.Serialization;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置时间
	/// </summary>
	public class YFSetTimeReqPackage : YFPostReqPackage
	{
		public YFSetTimeReqPackage()
			: base()
		{
		}

		public YFSetTimeReqPackage(DateTime time)
			: this()
		{
			// DateUtil.GetTimestampMs converts the time, and the number is sent as text. The
			// parameterless constructor leaves Timestamp null.
			Timestamp = DateUtil.GetTimestampMs(time).ToString();
		}

		public override string GetPackageName()
		{
			return "设置时间";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/setTime", ip, PORT);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 时间戳 (毫秒级)
		/// </summary>
		[DataMember(Name = "timestamp")]
		public string Timestamp { get; set; }
	}
}
