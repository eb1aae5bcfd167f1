using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 门禁数据包基类
	/// </summary>
	[Serializable]
	[DataContract]
	public class YFPackage : Package
	{
		public YFPackage() : base()
		{
			Data = new byte[0];
		}

		/// <summary>
		/// 创建Package对象副本
		/// </summary>
		/// <typeparam name="T">要拷贝的数据包类型</typeparam>
		public override T Create<T>()
		{
			// Copying goes through a JSON round trip, so only members the serializer writes
			// survive in the copy.
			string str = JsonUtil.JsonSerializeWithFormat(this);
			return JsonUtil.JsonDeserializeWithFormat<T>(str);
		}

		/// <summary>
		/// 字符串化
		/// </summary>
		/// <returns>数据包字符串</returns>
		public override string ToString()
		{
			// Used as the Post body and for logging, so any change to serialization changes what
			// is sent to the terminal.
			return JsonUtil.JsonSerializeNoFormat(this);
		}

		/// <summary>
		/// 获取数据包描述
		/// </summary>
		public virtual string ToDesc()
		{
			return ToString();
		}
	}
}
