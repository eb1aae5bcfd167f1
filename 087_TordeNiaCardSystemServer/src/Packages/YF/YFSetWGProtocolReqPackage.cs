/*
 * Sets the Wiegand output type with a POST whose JSON body holds pass, per_id, and a body object
 * carrying the numeric type. The type codes are the ones that YFPackageUtility.GetWGProtocolName
 * turns into names, from 1 to 14.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置韦根协议
	/// </summary>
	public class YFSetWGProtocolReqPackage : YFPostReqPackage
	{
		public YFSetWGProtocolReqPackage()
			: base()
		{ }

		public YFSetWGProtocolReqPackage(int wgType)
			: this()
		{
			// Only this constructor creates Body; the parameterless constructor leaves it null.
			Body = new YFWGProtocolPackageBody(wgType);
		}

		public override string GetPackageName()
		{
			return "设置韦根协议类型";
		}

		[DataMember(Name = "body")]
		public YFWGProtocolPackageBody Body { get; set; }

		/// <summary>
		/// 请求地址
		/// </summary>
		/// <param name="ip">目标IP</param>
		/// <returns>请求地址</returns>
		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/person/create", ip, PORT);
		}

		/// <summary>
		/// 密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 人员ID
		/// </summary>
		[DataMember(Name = "per_id")]
		public string PerId { get; set; }
	}

	[DataContract]
	[Serializable]
	public class YFWGProtocolPackageBody
	{
		/// <summary>
		/// The only constructor takes the type as an argument, so this class has no parameterless
		/// constructor.
		/// </summary>
		public YFWGProtocolPackageBody(int wgType)
		{
			WGType = wgType;
		}

		[DataMember(Name = "type")]
		public int WGType { get; set; }
	}
}
