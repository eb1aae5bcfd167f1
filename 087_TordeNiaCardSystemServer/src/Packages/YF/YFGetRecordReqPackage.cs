/*
 * Builds a paged GET query for recognition records at /newFindRecords. The constructors chain so
 * that defaults are set first and then narrowed: the parameterless one sets catch-all values, the
 * date overload formats both ends with DateUtil.Format, and the paging overload then sets length
 * and index.
 */
using System;
using System.Runtime.Serialization;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 根据记录的时间段分页查询识别记录
	/// </summary>
	public class YFGetRecordReqPackage : YFGetReqPackage
	{
		public YFGetRecordReqPackage()
			: base()
		{
			// These are the defaults when no filter is given: personId is -1 and both times are
			// "0"; PageIndex keeps its int default of 0.
			PerId = "-1";
			StartTime = "0";
			EndTime = "0";
			PageSize = 100;
		}

		/// <summary>
		/// 初始化时间范围
		/// </summary>
		public YFGetRecordReqPackage(DateTime startTime, DateTime endTime)
			: this()
		{
			StartTime = DateUtil.Format(startTime);
			EndTime = DateUtil.Format(endTime);
		}

		/// <summary>
		/// 初始化时间范围和分页参数
		/// </summary>
		public YFGetRecordReqPackage(DateTime startTime, DateTime endTime, int pageIndex, int pageSize)
			: this(startTime, endTime)
		{
			PageSize = pageSize;
			PageIndex = pageIndex;
		}

		public override string GetPackageName()
		{
			return "识别记录查询";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/newFindRecords", ip, PORT);
		}

		protected override string GetRequestData()
		{
			// With the defaults and Pass "p", this yields
			// pass=p&personId=-1&length=100&index=0&startTime=0&endTime=0.
			return string.Format("pass={0}&personId={1}&length={2}&index={3}&startTime={4}&endTime={5}", Pass, PerId, PageSize, PageIndex, StartTime, EndTime);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 人员id，-1,代表查询id，0无法人识别记录，1，有人员识别记录
		/// </summary>
		[DataMember(Name = "personId")]
		public string PerId { get; set; }

		/// <summary>
		/// 开始时间，格式：2017-07-04 08:00:00
		/// </summary>
		[DataMember(Name = "startTime")]
		public string StartTime { get; set; }

		/// <summary>
		/// 结束时间，格式：2017-07-04 08:00:00
		/// </summary>
		[DataMember(Name = "endTime")]
		public string EndTime { get; set; }

		/// <summary>
		/// 每页条数
		/// </summary>
		[DataMember(Name = "length")]
		public int PageSize { get; set; }

		/// <summary>
		/// 页数
		/// </summary>
		[DataMember(Name = "index")]
		public int PageIndex { get; set; }
	}
}
