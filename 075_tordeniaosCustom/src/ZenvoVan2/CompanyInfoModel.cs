/*
 * Data-contract model of a company record. Every member except AutoID is serialised under its own
 * property name. Only AutoID and RoomID are numeric; registered money, staff count and the
 * remaining fields are held as strings, so their text is carried through without any parsing or
 * validation.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan2
{
	[DataContract]
	public class CompanyInfoModel
	{
		/// <summary>
		/// The wire key is ID, so an incoming ID value lands in AutoID, and AutoID is written back
		/// out as ID.
		/// </summary>
		[DataMember(Name = "ID")]
		public Int32 AutoID { get; set; }
		//公司名称
		[DataMember]
		public string FullName { get; set; }

		[DataMember]
		public Int32 RoomID { get; set; }
		//公司简称
		[DataMember]
		public string AbbrCode { get; set; }
		//联系人
		[DataMember]
		public string ContactPerson { get; set; }
		//联系号码
		[DataMember]
		public string PhoneNo { get; set; }
		//公司类属（机关，公司，合资企业）
		[DataMember]
		public string EcoType { get; set; }
		//注册金额
		[DataMember]
		public string RegisteredMoney { get; set; }
		//注册行政区
		[DataMember]
		public string RegisteredCounty { get; set; }
		//公司法人
		[DataMember]
		public string LegalRepresentative { get; set; }
		//公司负责人（企业新加）
		[DataMember]
		public string CompanyOwner { get; set; }
		//地址
		[DataMember]
		public string Insway { get; set; }
		//主要经营范围
		[DataMember]
		public string TradeType { get; set; }
		//员工数
		[DataMember]
		public string UnitNumber { get; set; }
		//公司证明
		[DataMember]
		public string CompanyLicence { get; set; }

		[DataMember]
		public string OtherID { get; set; }
	}

}
