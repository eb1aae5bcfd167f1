/*
 * Data contracts for YF device JSON: person records with permission flags, rule references, time
 * rules split into per-day entries, paging info, and two responses with string payloads. Members
 * serialize under their DataMember names. EmitDefaultValue=false leaves out null or zero values.
 * YFRuleContent turns a start and end DateTime into one to three YFRuleContentDay entries. Each
 * entry holds millisecond timestamps from DateUtil.GetTimestampMs and an HH:mm:ss start and end
 * pair.
 */
using System;
using System.Runtime.Serialization;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	[Serializable]
	[DataContract]
	public class YFRuleContent
	{
		public YFRuleContent()
		{
		}

		/// <summary>
		/// 根据开始时间和结束时间新增一个通行规则
		/// </summary>
		public YFRuleContent(DateTime startTime, DateTime endTime)
		{
			// StartAt and EndAt keep the exact times passed in, before the midnight adjustment
			// below.
			StartAt = DateUtil.GetTimestampMs(startTime);
			EndAt = DateUtil.GetTimestampMs(endTime);

			// An end at exactly midnight moves back one second into the previous day, so 10th
			// 08:00 to 11th 00:00 becomes a same-day rule with segment 08:00:00–23:59:59.
			if (endTime.Hour == 0 && endTime.Minute == 0 && endTime.Second == 0)
			{
				endTime = endTime.AddSeconds(-1);
			}

			//只管开始到结束的时间不能超过3天，不考虑开始和结束时分秒的数值
			var diffDays = (endTime.Date - startTime.Date).TotalDays;
			if (diffDays > 2)
			{
				// A span of three or more days, such as 10th 12:30 to 15th 12:30, gives three
				// entries. The first covers the 10th from 12:30:00 to 23:59:59. The second runs
				// from the 11th at 00:00:00 to the 14th at 23:59:59, with segment
				// 00:00:00–23:59:59. The third covers the 15th from 00:00:00 to 12:30:00.
				Day = new[] {
						new YFRuleContentDay(startTime,startTime.Date.AddHours(23).AddMinutes(59).AddSeconds(59)),  //比如从10号12:30开始，到10好24点结束
						new YFRuleContentDay(startTime.Date.AddDays(1),endTime.Date.AddSeconds(-1)),   //比如从 11号00:00:00到 13予字1秒结束
						new YFRuleContentDay(endTime.Date,endTime)   //比如从13号 00:00:00到15号 12:30:00
					};
			}
			else if (diffDays == 2)
			{
				// A two-day span such as 10th 12:30 to 12th 12:30 gives two entries. The first
				// covers the 10th from 12:30:00 to 23:59:59. The second runs from the 11th at
				// 00:00:00 to the end, with segment 00:00:00–12:30:00.
				Day = new[] {
						new YFRuleContentDay(startTime,startTime.Date.AddHours(23).AddMinutes(59).AddSeconds(59)),  //比如从10号12:30开始，到10好24点结束
						new YFRuleContentDay(startTime.Date.AddDays(1),endTime)   //比如从 11号00:00:00到15号 12:30:00
					};
			}
			else
			{
				// An end on the same day, the next day, or before the start gives one entry; 10th
				// 22:00 to 11th 06:00 has segment 22:00:00–06:00:00.
				Day = new[] { new YFRuleContentDay(startTime, endTime) };
			}
		}
		/// <summary>
		/// 规则开始时间
		/// </summary>
		[DataMember(Name = "startAt", IsRequired = false)]
		public long StartAt { get; set; }
		/// <summary>
		/// 规则结束时间
		/// </summary>
		[DataMember(Name = "endAt", IsRequired = false)]
		public long EndAt { get; set; }
		/// <summary>
		/// 规则内容，二轴或三轴的数据（暂时不支持）
		/// </summary>
		[DataMember(Name = "day", IsRequired = false)]
		public YFRuleContentDay[] Day { get; set; }
	}

	[Serializable]
	[DataContract]
	public class YFRuleContentDay
	{
		public YFRuleContentDay()
		{
		}
		public YFRuleContentDay(DateTime startTime, DateTime endTime)
		{
			StartAt = DateUtil.GetTimestampMs(startTime);
			EndAt = DateUtil.GetTimestampMs(endTime);

			// Segment holds only the clock times; the dates are in StartAt and EndAt.
			Segment = new[] { startTime.ToString("HH:mm:ss"), endTime.ToString("HH:mm:ss") };
		}

		/// <summary>
		/// 规则内容开始时间
		/// </summary>
		[DataMember(Name = "startAt", IsRequired = false)]
		public long StartAt { get; set; }
		/// <summary>
		/// 时间规则设置
		/// </summary>
		[DataMember(Name = "segment", IsRequired = false)]
		public string[] Segment { get; set; }
		/// <summary>
		/// 规则内容此属性不作变动
		/// </summary>
		[DataMember(Name = "endAt", IsRequired = false)]
		public long EndAt { get; set; }
	}

	[Serializable]
	[DataContract]
	public class YFPersonInfo
	{
		/// <summary>
		/// Permission flags and other members with EmitDefaultValue=false are left out of the JSON
		/// when zero or null, so a permission of 0 is not sent. Role has no such flag and is always
		/// written. StartTime, ExpireTime and ImgData have no Name, so they keep their property
		/// names in the JSON.
		/// </summary>
		public YFPersonInfo()
		{
		}

		/// <summary>
		/// 人员的编号
		/// </summary>
		[DataMember(Name = "id")]
		public string PerId { get; set; }
		/// <summary>
		/// 人员的姓名
		/// </summary>
		[DataMember(Name = "name")]
		public string PerName { get; set; }
		/// <summary>
		/// 卡号，卡号与二维码号与密码号 三个不可能通知重复，高位补0
		/// </summary>
		[DataMember(Name = "idcardNum", IsRequired = false, EmitDefaultValue = false)]
		public string IdCardNum { get; set; }
		/// <summary>
		/// 身份证号
		/// </summary>
		[DataMember(Name = "iDNumber", IsRequired = false, EmitDefaultValue = false)]
		public string IDCard { get; set; }
		/// <summary>
		/// 人脸权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "facePermission", EmitDefaultValue = false)]
		public int FacePermission { get; set; }
		/// <summary>
		/// 身份证权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "idCardPermission", EmitDefaultValue = false)]
		public int IDCardPermission { get; set; }
		/// <summary>
		/// 身份证号权限，暂时（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "iDNumberPermission", EmitDefaultValue = false)]
		public int IDNumberPermission { get; set; }
		/// <summary>
		/// 密码权限， 暂时（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "passwordPermission", EmitDefaultValue = false)]
		public int PasswordPermission { get; set; }
		/// <summary>
		/// 指纹（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "fingerPermission", EmitDefaultValue = false)]
		public int FingerPermission { get; set; }
		/// <summary>
		/// 二维码权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "qrCodePermission", EmitDefaultValue = false)]
		public int QRCodePermission { get; set; }
		/// <summary>
		/// 人脸加身份证权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "faceAndCardPermission", EmitDefaultValue = false)]
		public int FaceAndCardPermission { get; set; }
		/// <summary>
		/// 身份证加密码权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "cardAndPasswordPermission", EmitDefaultValue = false)]
		public int CardAndPasswordPermission { get; set; }
		/// <summary>
		/// 人脸加二维码权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "faceAndQrCodePermission", EmitDefaultValue = false)]
		public int FaceAndQrCodePermission { get; set; }
		/// <summary>
		/// 钥匙扣权限（1表示有权限。0表示无权限）
		/// </summary>
		[DataMember(Name = "tag", EmitDefaultValue = false)]
		public string Tag { get; set; }
		/// <summary>
		/// QRCode and Password are sent only when they are not null.
		/// </summary>
		[DataMember(Name = "qrCode", EmitDefaultValue = false)]
		public string QRCode { get; set; }
		[DataMember(Name = "password", EmitDefaultValue = false)]
		public string Password { get; set; }
		/// <summary>
		/// 角色 0：表示普通用户  1：应急管理员2: 巡检
		/// </summary>
		[DataMember(Name = "role", IsRequired = false)]
		public int Role { get; set; }
		/// <summary>
		/// 电话
		/// </summary>
		[DataMember(Name = "phone", IsRequired = false, EmitDefaultValue = false)]
		public string Phone { get; set; }
		/// <summary>
		/// 规则
		/// </summary>
		[DataMember(Name = "rule", IsRequired = false, EmitDefaultValue = false)]
		public YFRuleInfo[] Rule { get; set; }

		/// <summary>
		/// 创建时间
		/// </summary>
		[DataMember(Name = "createTime", IsRequired = false, EmitDefaultValue = false)]
		public long CreateTime { get; set; }

		/// <summary>
		/// 开始时间
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public DateTime StartTime { get; set; }

		/// <summary>
		/// 过期时间
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public DateTime ExpireTime { get; set; }

		/// <summary>
		/// 图片数据信息
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string ImgData { get; set; }
	}

	[Serializable]
	[DataContract]
	public class YFRuleInfo
	{
		/// <summary>
		/// Pairs a reader rule and a time-zone rule, each naming a rule by its ID string through
		/// YFRuleItem; both are written even when null.
		/// </summary>
		public YFRuleInfo()
		{
		}

		[DataMember(Name = "readerRule", IsRequired = false)]
		public YFRuleItem ReaderRule { get; set; }
		[DataMember(Name = "timezoneRule", IsRequired = false)]
		public YFRuleItem TimezoneRule { get; set; }
	}

	[Serializable]
	[DataContract]
	public class YFRuleItem
	{
		public YFRuleItem()
		{
		}
		public YFRuleItem(string ruleId)
		{
			RuleID = ruleId;
		}

		/// <summary>
		/// 规则编号
		/// </summary>
		[DataMember(Name = "ruleId", IsRequired = false)]
		public string RuleID { get; set; }
	}

	/// <summary>
	/// Both responses here carry a string payload and differ only in the name GetPackageName
	/// returns.
	/// </summary>
	public class YFPhotoComparisonResPackage : YFResPackage<string>
	{
		public YFPhotoComparisonResPackage() { }
		public override string GetPackageName()
		{
			return "人像照片相似性比对";
		}
	}

	public class YFShowUsrImgResPackage : YFResPackage<string>
	{
		public YFShowUsrImgResPackage() { }
		public override string GetPackageName()
		{
			return "显示用户自定义图片";
		}
	}

	/// <summary>
	/// 分页对象
	/// </summary>
	[Serializable]
	[DataContract]
	public class YFPageInfo
	{
		/// <summary>
		/// PageSize and PageIndex map to the JSON fields length and index; size is a separate
		/// field.
		/// </summary>
		public YFPageInfo() { }

		/// <summary>
		/// 分页请求数据长度
		/// </summary>
		[DataMember(Name = "length")]
		public int PageSize { get; set; }
		/// <summary>
		/// 分页请求数据所在页的索引
		/// </summary>
		[DataMember(Name = "index")]
		public int PageIndex { get; set; }
		/// <summary>
		/// 指定分页数据长度（服务器响应数据中，表示当前请求分页的数据长度）
		/// </summary>
		[DataMember(Name = "size")]
		public int Size { get; set; }
		/// <summary>
		/// 总数据量
		/// </summary>
		[DataMember(Name = "total")]
		public int Total { get; set; }
	}
}
