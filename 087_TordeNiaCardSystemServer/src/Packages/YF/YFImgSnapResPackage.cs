/*
 * Reply to a snapshot request: Data2 holds the picture as a base64 string read from the "base64"
 * key, and the shared status fields come from YFResPackage.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 抓拍图片结果包
	/// </summary>
	public class YFImgSnapResPackage : YFResPackage<YFImgSnapResPackageData>
	{
		public YFImgSnapResPackage() : base() { }

		public override string GetPackageName()
		{
			return "抓拍图片";
		}
	}

	/// <summary>
	/// 抓拍图片数据
	/// </summary>
	[DataContract]
	[Serializable]
	public class YFImgSnapResPackageData
	{
		public YFImgSnapResPackageData()
			: base()
		{ }

		/// <summary>
		/// 图片base64字符串
		/// </summary>
		[DataMember(Name = "base64")]
		public string ImgData { get; set; }
	}
}
