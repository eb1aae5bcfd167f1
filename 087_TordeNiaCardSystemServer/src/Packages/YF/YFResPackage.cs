using System.Runtime.Serialization;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 门禁终端返回的应答包泛类
	/// </summary>
	public class YFResPackage<TData> : YFPackage
	{
		/// <summary>
		/// All replies are parsed from this shape: msg, result, success, code, and data of the
		/// given type.
		/// </summary>
		public override bool IsRequest
		{
			get { return false; }
		}

		/// <summary>
		/// 消息
		/// </summary>
		[DataMember(Name = "msg")]
		public virtual string Message { get; set; }

		/// <summary>
		/// 结果
		/// </summary>
		[DataMember(Name = "result")]
		public virtual int Result { get; set; }

		/// <summary>
		/// 是否成功
		/// </summary>
		[DataMember(Name = "success")]
		public virtual bool Success { get; set; }

		/// <summary>
		/// 结果代码
		/// </summary>
		[DataMember(Name = "code")]
		public virtual string Code { get; set; }

		/// <summary>
		/// 返回数据
		/// </summary>
		[DataMember(Name = "data", IsRequired = false, EmitDefaultValue = false)]
		public TData Data2 { get; set; }
	}
}
