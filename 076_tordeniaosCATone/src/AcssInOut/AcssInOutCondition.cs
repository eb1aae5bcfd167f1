using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Area;
using tordenia.os.Pub;
namespace tordenia.os.CATone.AcssInOut
{
	//出入场查询条件模型类(仅用于WCF)
	[DataContract]
	public partial class AcssInOutCondition
	{
		//AreaId
		[DataMember]
		public int AreaId { get; set; }

		//卡号
		[DataMember]
		public string CardNo { get; set; }

		//开始日期
		[DataMember]
		public DateTime? BeginIODate { get; set; }

		//结束日期
		[DataMember]
		public DateTime? EndIODate { get; set; }

		//出入标识
		[DataMember]
		public int? IOFlag { get; set; }

		//操作员ID
		[DataMember]
		public int UserID { get; set; }
			
		//操作员
		[DataMember(IsRequired = false)]
		public string UserName { get; set; }
			
		//手机号
		[DataMember]
		public string Mobile { get; set; }
			
		//出入口名称
		[DataMember]
		public string GateName { get; set; }
	}
}
