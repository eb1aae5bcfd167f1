/*
 * Reply to a record query: Data2 splits the data object into pageInfo and the records list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 根据记录的时间段分页查询识别记录
	/// </summary>
	public class YFGetRecordResPackage : YFResPackage<YFGetRecordResPackageData>
	{
		public YFGetRecordResPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "识别记录查询";
		}
	}

	/// <summary>
	/// A member whose key is missing from the reply keeps its default of null.
	/// </summary>
	[DataContract]
	[Serializable]
	public class YFGetRecordResPackageData
	{
		public YFGetRecordResPackageData()
			: base()
		{ }

		[DataMember(Name = "pageInfo")]
		public YFPageInfo PageInfo { get; set; }

		[DataMember(Name = "records")]
		public List<YFRecord> Records { get; set; }
	}
}
