/*
 * Asks the device to score how alike two portrait photos are, using a POST to /photoComparison
 * whose body is the serialized package with pass, img1 and img2. YFPhotoComparisonReqPackageBody
 * wraps one YFPhotoComparisonReqPackageBodyImg under bmp_img1, and its constructor passes all six
 * layout values on to the image constructor.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 人像照片相似性比对
	/// </summary>
	public class YFPhotoComparisonReqPackage : YFPostReqPackage
	{
		public YFPhotoComparisonReqPackage() : base() { }

		/// <summary>
		/// This constructor does not chain to this(), but the implicit base() call still runs the
		/// base setup. Pass stays null until a caller sets it.
		/// </summary>
		public YFPhotoComparisonReqPackage(string img1, string img2)
		{
			Img1 = img1;
			Img2 = img2;
		}

		public override string GetPackageName()
		{
			return "人像照片相似性比对";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/photoComparison", ip, PORT);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 比对照片1,img1和img2不能同时传空,如果img1为空,则使用 人像库中人员的抓拍/人像作为照片1和照片2比对
		/// </summary>
		[DataMember(Name = "img1")]
		public string Img1 { get; set; }

		/// <summary>
		/// 比对照片2
		/// </summary>
		[DataMember(Name = "img2")]
		public string Img2 { get; set; }
	}

	[DataContract]
	[Serializable]
	public class YFPhotoComparisonReqPackageBody
	{
		public YFPhotoComparisonReqPackageBody() : base() { }

		public YFPhotoComparisonReqPackageBody(int px, int py, int picHeight, int picWith, string imgData, int showTime)
		{
			BmpImg1 = new YFPhotoComparisonReqPackageBodyImg(px, py, picHeight, picWith, imgData, showTime);
		}

		[DataMember(Name = "bmp_img1")]
		public YFPhotoComparisonReqPackageBodyImg BmpImg1 { get; set; }
	}

	[DataContract]
	[Serializable]
	public class YFPhotoComparisonReqPackageBodyImg
	{
		public YFPhotoComparisonReqPackageBodyImg() : base() { }

		/// <summary>
		/// XAlign and YAlign are not parameters here, so they stay 0 unless set afterwards.
		/// </summary>
		public YFPhotoComparisonReqPackageBodyImg(int px, int py, int picHeight, int picWith, string imgData, int showTime)
		{
			PX = px;
			PY = py;
			PicHeight = picHeight;
			PicWith = picWith;
			ImgData = imgData;
			ShowTime = showTime;
		}

		/// <summary>
		/// 图像显示位置X坐标
		/// </summary>
		[DataMember(Name = "px")]
		public int PX { get; set; }

		/// <summary>
		/// 图像显示位置Y坐标
		/// </summary>
		[DataMember(Name = "py")]
		public int PY { get; set; }

		/// <summary>
		/// 图像高度
		/// </summary>
		[DataMember(Name = "pich")]
		public int PicHeight { get; set; }

		/// <summary>
		/// 图像宽度 
		/// </summary>
		[DataMember(Name = "picw")]
		public int PicWith { get; set; }

		/// <summary>
		/// 百分之X排列
		/// </summary>
		[DataMember(Name = "xalign")]
		public int XAlign { get; set; }

		/// <summary>
		/// 百分之X排列
		/// </summary>
		[DataMember(Name = "yalign")]
		public int YAlign { get; set; }

		/// <summary>
		/// img图片Base64
		/// </summary>
		[DataMember(Name = "img_data")]
		public string ImgData { get; set; }

		/// <summary>
		/// 图像停留时长
		/// </summary>
		[DataMember(Name = "time")]
		public int ShowTime { get; set; }
	}
}
